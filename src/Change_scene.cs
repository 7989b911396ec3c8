/*
 * Loads another scene when the player touches this trigger, first recording the origin and
 * destination in the persistent MainController for the next scene's spawn logic.
 */
using UnityEngine;

public class Change_scene : MonoBehaviour {
    public string level;
    public string origin;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            change_level();
        }
    }
    private void change_level(){

       MainController.Instance.origin = origin;
       MainController.Instance.destiny = level;

        Application.LoadLevel(level);
    }
}

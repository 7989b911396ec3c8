/*
 * Opening switch for a door. While the player overlaps this trigger, space or enter turns the
 * linked door's BoxCollider2D into a trigger so it stops blocking, and sets the animator's Open
 * flag. Nothing here resets either one, so the door stays open for the rest of the scene.
 */
using UnityEngine;

public class Torch : MonoBehaviour {
    private bool pulsar;
    public Animator animator;
    public AudioSource door_sound;

    public GameObject door;

	// Use this for initialization
	void Start () {
	    
    }
	
	// Update is called once per frame
	void Update () {
        if (pulsar == true)
        {
            if (Input.GetKeyDown("space") || Input.GetKeyDown("enter"))
            {
                door.GetComponent<BoxCollider2D>().isTrigger = true;
                animator.SetBool("Open",true);
            }
        }
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player"){
            pulsar = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            pulsar = false;
        }
    }
}

/*
 * Floor pickup for one item. At Start the object stays active only while its floor_item flag is
 * still true, so an item collected earlier stays gone when the room reloads.
 */
using UnityEngine;

public class Item_show : MonoBehaviour {
    public string floor_item;
    public string recipe_father;
    private bool pulsar;

    // Use this for initialization
    void Start () {
        gameObject.SetActive(MainController.Instance.Inventary[floor_item]);
	}

    // Update is called once per frame
    void Update () {
        if (pulsar)
        {
            if (MainController.Instance.Inventary[recipe_father] && Input.GetKeyDown("space"))
            {
                // Picking up requires the recipe_father flag. It moves the item from its floor key
                // to its "i_" key, for example "key" to "i_key", then destroys this object.
                MainController.Instance.Inventary["i_" + floor_item] = true;
                MainController.Instance.Inventary[floor_item] = false;
                Destroy(gameObject);
            }
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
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

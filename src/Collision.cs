/*
 * When space or enter is pressed inside the player trigger, sets the inventory flag named by text
 * and shows the note object. Leaving the trigger hides the note again. Repeated presses only
 * re-set the same flag.
 */
using UnityEngine;

public class Collision : MonoBehaviour {
    private bool pulsar;
    public GameObject firstPapire;
    public string text;

	// Use this for initialization
	void Start () {
	    
    }
	
	// Update is called once per frame
	void Update () {
        if (pulsar == true)
        {
            if (Input.GetKeyDown("space") || Input.GetKeyDown("enter"))
            {
                MainController.Instance.Inventary[text] = true;
                firstPapire.SetActive(true);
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
            firstPapire.SetActive(false);
        }
    }
}

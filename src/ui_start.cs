using UnityEngine;

public class ui_start : MonoBehaviour {
	public string i_name;
	// SpriteRenderer
	private SpriteRenderer mySpr;
	
	// Use this for initialization
	void Start () {
		mySpr = gameObject.GetComponent<SpriteRenderer>();
		mySpr.enabled = MainController.Instance.Inventary[i_name];
	}
	
	// Update is called once per frame
	void Update () {
        // Only turns the sprite on, never off, so an icon stays shown even after its flag returns
        // to false.
        if (MainController.Instance.Inventary[i_name] == true){
            	mySpr.enabled = MainController.Instance.Inventary[i_name];
        }
	}
}

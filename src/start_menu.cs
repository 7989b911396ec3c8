/*
 * Menu button. Clicking its collider loads Room_1 for "play" or quits for "exit", and Start keeps
 * the music source alive across scenes.
 */
using UnityEngine;

public class start_menu : MonoBehaviour
{

	public string acction;
	public AudioSource audioSource;

	
	void Start() {
		if(audioSource!=null){
			DontDestroyOnLoad(audioSource.gameObject);
		}
	}

	private void Update() {
		
	}

	private void OnMouseDown()
    {
        if (acction.Equals("play")){
			Application.LoadLevel("Room_1");
		}
		else if (acction.Equals("exit")){
			Application.Quit();
		}
    }
}

using UnityEngine;

public class Mover_Mesa : MonoBehaviour
{

	public Mover mov;
	public Movimiento_Player mov_Play;
	public bool comprobar = true;
	void FixedUpdate(){
		// A second space press releases the table and gives control back to the player.
		if(Input.GetKeyDown("space")){
			if(comprobar == false){
				mov_Play.permitir = true;
				comprobar = true;
				mov.mover = false;
				
			}
		}
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "Player"){
			// Grabbing needs the player overlapping the trigger and a space press; player input
			// stops while the table moves.
			if( Input.GetKeyDown("space") && comprobar == true){
				mov_Play.permitir = false;
				comprobar = false;
				mov.mover = true;
			}
		}
	}
	
}

using UnityEngine;

public class Mover_Mesa : MonoBehaviour
{

	public Mover mov;
	public Movimiento_Player mov_Play;
	public bool comprobar = true;
	private bool pulsar;
	void Update(){
		// Keys are read once a frame, here, not in the physics steps. A second space press releases
		// the table and gives control back to the player.
		if(Input.GetKeyDown("space")){
			if(comprobar == false){
				mov_Play.permitir = true;
				comprobar = true;
				mov.mover = false;
				
			}else if(pulsar){
				// Grabbing needs the player overlapping the trigger; player input stops while the
				// table moves.
				mov_Play.permitir = false;
				comprobar = false;
				mov.mover = true;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player"){
			pulsar = true;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player"){
			pulsar = false;
		}
	}
	
}

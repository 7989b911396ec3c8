/*
 * Moves this object with the arrow keys while mover is true; Mover_Mesa sets mover while the
 * player holds a table. Only one direction applies per step, checked in the order left, right, up,
 * down.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{

	public bool mover = false;
	public float speed = 3f;

	void FixedUpdate() {
		if (mover == true){
			if(Input.GetKey(KeyCode.LeftArrow)){
				transform.position += Vector3.left * speed * Time.deltaTime;
			}else if(Input.GetKey(KeyCode.RightArrow)){
				transform.position += Vector3.right * speed * Time.deltaTime;
			}else if(Input.GetKey(KeyCode.UpArrow)){
				transform.position += Vector3.up* speed * Time.deltaTime;
			}else if(Input.GetKey(KeyCode.DownArrow)){
				transform.position += Vector3.down * speed * Time.deltaTime;
			}
		}
	}

}

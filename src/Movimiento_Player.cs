/*
 * Player controller. In Awake it applies persistent MainController flags to tagged scene objects
 * and places the player according to the room pair recorded by Change_scene. In FixedUpdate it
 * moves with the arrow keys and drives the animator's walk integer. Mover_Mesa clears permitir to
 * freeze the player while a table moves.
 */
using UnityEngine;

public class Movimiento_Player : MonoBehaviour
{
    public Animator animator;



    public float speed = 3f;
    /// <summary>
    /// While false, FixedUpdate skips all movement and animator updates.
    /// </summary>
    public bool permitir = true;

    GameObject [] doors;
    GameObject [] lava;
    GameObject [] Final_door;

    void Awake() {

        string orig = MainController.Instance.origin;
        string dest = MainController.Instance.destiny;

        // Doors become passable trigger colliders once recipe_1 is true; each object tagged door
        // needs a BoxCollider2D.
        doors = GameObject.FindGameObjectsWithTag("door");

        for (int i = 0; i < doors.Length; i++)
        {
            doors[i].GetComponent<BoxCollider2D>().isTrigger = MainController.Instance.Inventary["recipe_1"];
        }

        lava = GameObject.FindGameObjectsWithTag("lava");

        for (int i = 0; i < lava.Length; i++)
        {
            // Lava becomes passable the same way once recipe_3 is true.
            lava[i].GetComponent<BoxCollider2D>().isTrigger = MainController.Instance.Inventary["recipe_3"];
        }

        Final_door = GameObject.FindGameObjectsWithTag("final_door");
        for (int i = 0; i < Final_door.Length; i++)
        {
            
            // Final doors are deactivated once recipe_4 is true; otherwise they are left as the
            // scene placed them.
            if(MainController.Instance.Inventary["recipe_4"]){
                Final_door[i].SetActive(false);
            }
        }


        // The spawn point is chosen by destination, then by origin. For example, entering Room_3
        // from Room_4 puts the player at (2, -1, 0). Pairs not listed, such as a first load where
        // both strings are empty, keep the position set in the scene.
        switch (dest)
        {
            case "Room_2":

                if (orig.Equals("Room_1")){ transform.position = new Vector3(0, 3, 0); }
                if (orig.Equals("Room_3")){ transform.position = new Vector3(0, -3, 0); }
                if (orig.Equals("Room_9")){ transform.position = new Vector3(-3, 0, 0); }

                break;
            case "Room_3":
                if (orig.Equals("Room_2")){
												transform.position = new Vector3(0, 1, 0); }
				if (orig.Equals("Room_4")){
												transform.position = new Vector3(2, -1, 0); }
				if (orig.Equals("Room_5")){
												transform.position = new Vector3(-2, -1, 0); }
				if (orig.Equals("Room_6")){
												transform.position = new Vector3(-3, 0, 0); }
				
				break;
			case "Room_6":

                if (orig.Equals("Room_3")){ transform.position = new Vector3(3, 0, 0); }
                if (orig.Equals("Room_14")){ transform.position = new Vector3(-1, -1, 0); }
                if (orig.Equals("Room_7")){ transform.position = new Vector3(-3, 0, 0); }
                
                break;
            case "Room_7":

                if (orig.Equals("Room_6")){ transform.position = new Vector3(3, 0, 0); }
                if (orig.Equals("Room_8")){ transform.position = new Vector3(0, 3, 0); }
                
                break;
            case "Room_9":

                if (orig.Equals("Room_2")){ transform.position = new Vector3(3, 0.55f, 0); }
                if (orig.Equals("Room_10")){ transform.position = new Vector3(0, 2.5f, 0); }
                if (orig.Equals("Room_secret_1")){ transform.position = new Vector3(2.16f, 0.585f, 0); }
                
                break;
            case "Room_10":
                if (orig.Equals("Room_9")){
												transform.position = new Vector3(-1, -1, 0); }
				if (orig.Equals("Room_11")){
												transform.position = new Vector3(-2, 1, 0); }

				break;
			case "Room_11":

                if (orig.Equals("Room_10")){ transform.position = new Vector3(3, -1.24f, 0); }
                if (orig.Equals("Room_12")){ transform.position = new Vector3(-3, -1.24f, 0); }
                if (orig.Equals("Room_13")){ transform.position = new Vector3(0, 1.82f, 0); }

                break;
            case "Room_secret_1":

                if (orig.Equals("Room_9")){ transform.position = new Vector3(1, 0, 0); }
                if (orig.Equals("Room_secret_2")){ transform.position = new Vector3(2, 0, 0); }

                break;
        }

    }
    /// <summary>
    /// mover() ignores all input while walk is 5; resetting walk to 0 here lets movement resume.
    /// </summary>
    void summoningEnd(){
			animator.SetInteger("walk", 0);
	}
    void FixedUpdate()
    {
		
			if(permitir == true){
				mover();
			}
		
	}
	void mover(){
		// A walk value of 5 blocks movement. Otherwise one arrow key is honored per step, and walk
		// becomes 3, 4, 2 or 1 for left, right, up or down, and 0 when idle.
		if (animator.GetInteger("walk")!= 5){
			if(Input.GetKey(KeyCode.LeftArrow)){
				animator.SetInteger("walk", 3);
				// Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in units
				// per second. At a speed of 3 and a 0.02 s step, that is 0.06 units per step.
				transform.position += Vector3.left * speed * Time.deltaTime;
			}else if(Input.GetKey(KeyCode.RightArrow)){
				animator.SetInteger("walk", 4);
				transform.position += Vector3.right * speed * Time.deltaTime;
			}else if(Input.GetKey(KeyCode.UpArrow)){
				animator.SetInteger("walk", 2);
				transform.position += Vector3.up* speed * Time.deltaTime;
			}else if(Input.GetKey(KeyCode.DownArrow)){
				animator.SetInteger("walk", 1);
				transform.position += Vector3.down * speed * Time.deltaTime;
			}else{
				animator.SetInteger("walk", 0);
			}
		}
	}
}

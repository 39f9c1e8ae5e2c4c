/*
 * Moves the parent object 5108 units along z when a Player-tagged collider enters the trigger;
 * solid collisions with the Player only print messages.
 */
using UnityEngine;

public class colission : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj){
		print (".....................");
		if(obj.transform.tag == "Player")
		transform.parent.position += new Vector3 (0, 0, 5108);
	}

	void OnCollisionEnter(Collision other){
		
		if(other.transform.tag == "Player"){
			print ("Object to detect Collision Is working..........");
			}
		// Checked apart from the transform tag, so one contact can print both messages.
		if(other.collider.tag == "Player"){
			print ("AITrafficMoveScript ColliderTag Is working");
			}
	}
}

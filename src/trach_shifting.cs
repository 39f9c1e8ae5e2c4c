using UnityEngine;

public class trach_shifting : MonoBehaviour {

	GameObject player;
	bool once;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("playerFatGuy");
		once = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(player.transform.position,transform.position)<20){
			if(!once){
				once = true;
				transform.parent.position += new Vector3 (0, 0, 2670);
				}
			}else{
				once = false;
				}
	
	}
}

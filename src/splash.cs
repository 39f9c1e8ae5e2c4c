using UnityEngine;

public class splash : MonoBehaviour {

	public float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time +=Time.deltaTime;
		if(time >=5){
			Application.LoadLevel(1);
			}
	}
}

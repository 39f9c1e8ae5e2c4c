/*
 * Spins StoreDack about its y axis at speed degrees per second.
 */
using UnityEngine;

public class RotateBikeShadowStore : MonoBehaviour {
	public GameObject StoreDack;
	public float speed = 5.0f;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		StoreDack.transform.Rotate(0,speed*Time.deltaTime,0); 
	}
}

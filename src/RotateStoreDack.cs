/*
 * Spins StoreDack about its z axis at speed degrees per second.
 */
using UnityEngine;

public class RotateStoreDack : MonoBehaviour {
	public GameObject StoreDack;
	public float speed = 5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		StoreDack.transform.Rotate(0,0,speed*Time.deltaTime);
	}
}

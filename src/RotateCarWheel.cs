/*
 * Spins wheel as if it rolls without slipping at speed, taking the angle as arc length over
 * radius.
 */
using UnityEngine;

public class RotateCarWheel : MonoBehaviour {
	public GameObject wheel;
	public float speed = 5.0f;
	public float wheelRadius = 3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float dist = speed*Time.deltaTime;
		// For example, speed 5 over a 0.02 s frame covers 0.1, which is 0.033 rad (about 1.9°) on
		// a radius 3 wheel.
		float ang = dist/wheelRadius;
		
		float deg = ang * Mathf.Rad2Deg;
		wheel.transform.Rotate(-deg,0,0); 
	}
}

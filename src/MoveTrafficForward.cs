/*
 * Moves the object along its own z axis at speed × 20 units per second, which is 100 with the
 * default of 5.
 */
using UnityEngine;

public class MoveTrafficForward : MonoBehaviour {
	public float speed = 5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0, 0, speed * Time.deltaTime * 20);
	}
}

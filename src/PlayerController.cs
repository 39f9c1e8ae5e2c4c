/*
 * Each physics step, moves a rigidbody on the ground plane from the horizontal and vertical input
 * axes and keeps it inside an x/z rectangle.
 */
using UnityEngine;

[System.Serializable]

	public class Boundary
	{
		public float xMin, xMax, zMin, zMax;
	}

public class PlayerController : MonoBehaviour {
		public float speed;
		public float tilt;
		public Boundary boundary;

		void FixedUpdate ()
		{

			float moveHorizontal = Input.GetAxis ("Horizontal");
			float moveVertical = Input.GetAxis ("Vertical");

			
			Vector3 movement = new Vector3 (moveHorizontal, 0.0f, moveVertical);

			
			rigidbody.velocity = movement * speed;
			
			// Clamping after setting velocity, and forcing y to 0, keeps the body inside the
			// Boundary rectangle and on the ground plane.
			rigidbody.position = new Vector3
				(
					Mathf.Clamp (rigidbody.position.x, boundary.xMin, boundary.xMax), 
					0.0f, 
					Mathf.Clamp (rigidbody.position.z, boundary.zMin, boundary.zMax)
					);


		}
	
}

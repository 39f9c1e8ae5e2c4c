/*
 * Drives the rider forward. Any touch, or a call to check_play_from_btn, plays the padel
 * animation. While that animation plays, each frame pushes a target z one unit further and eases
 * the object toward it at a fixed height of 1.9.
 */
using UnityEngine;



public class tap_movemnt : MonoBehaviour
{
	
	float z;
	public bool istiltReq;
	public float swape_distt;

	public float speed = 5;
	Vector2 start_point,end_point,current_swipe_dir;
	
	bool wait_for_touch_again;
			void Start () {
		istiltReq=false;

		z=transform.position.z;
		
	}
	
	// Update is called once per frame
	void Update () {

	
		 
		if (Input.touches.Length>0) {
			move_fd();
		}
		if(animation.IsPlaying("padel")){
			// z gains 1 per frame, so forward speed depends on frame rate. Lerp by Time.deltaTime
			// closes only part of the gap.
			z+=1f;
			transform.position=new Vector3(transform.position.x,1.9f,Mathf.Lerp(transform.position.z,z,Time.deltaTime));
		}
		
		
		
	}
	public void check_play_from_btn(){
		move_fd();
	}

	void move_fd(){
		
			animation.Play("padel");
	}
	public void tiltScript()
	{
		
		// Plays a side-step animation chosen by the sign of the tilt. It moves sideways only while
		// x is below -35 when tilting right, or above -80 when tilting left.
		if(Input.acceleration.x>0.05f || Input.acceleration.x<-0.05f)
		{
			if(Input.acceleration.x>0.05f)
			{
				animation.Play("leftMove");
				if(transform.position.x<-35 && animation.IsPlaying("leftMove"))
				transform.Translate(Input.acceleration.x * speed * Time.deltaTime,0,0);
			}
			else{
				animation.Play("rightMove");
				if(transform.position.x>-80  && animation.IsPlaying("rightMove"))
				transform.Translate(Input.acceleration.x * speed * Time.deltaTime,0,0);
			}
		}
	}
}

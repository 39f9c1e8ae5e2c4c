/*
 * Steers the bike sideways by keyboard axis or device tilt and leans its parent to match. Update
 * moves this object along its x axis within a fixed lane range. It eases a lean value zRot toward
 * the input and writes zRot into BikeParent's rotation. The accelerometer has a small dead zone,
 * and inside it zRot eases back to 0. Start finds the object tagged playerFatGuy and keeps its
 * MoveForwardBike component. Coroutines and public helpers play turn animations or apply a tilt
 * step on demand.
 */
using UnityEngine;
using System.Collections;

public class TiltScript : MonoBehaviour {
	public GameObject bike;

	public float speed = 5;
	public float tiltSpeed = 50;
	public int tiltAngle = 50;

	public GameObject innerCam;
	public float SpeedInnerCamRotation;
	public GameObject BikeParent;
	public float zRot;

	public GameObject g;
	MoveForwardBike moveforwardbikeScript;

	public int varAnim;
	
	private bool isRunning;

	void Start ()
	{
		varAnim=0;
		g=GameObject.FindWithTag("playerFatGuy");
		moveforwardbikeScript=g.GetComponent<MoveForwardBike>();
	}

	void Update ()
	{

		// h is capped at ±0.5, so a full key press moves at most 0.5 * speed units per second.
		// With speed 5 that is 2.5.
		float h = Mathf.Clamp(Input.GetAxis("Horizontal"), -0.5f , 0.5f ); 
		
		if(Input.GetAxis("Horizontal")>0)
		{
			// The guards -34 and -16 lie just outside the clamp range -33 to -17 below. Movement
			// is therefore allowed at the edges, and the clamp trims any overshoot.
			if(transform.localPosition.x>-34)
			{
			transform.Translate((h * speed * Time.deltaTime),0,0);
				if(zRot>-tiltAngle)
				{
					// Lerp by Time.deltaTime*10 moves zRot part way toward zRot - h*tiltSpeed.
					// Example: h 0.5 and tiltSpeed 50 aim 25 lower. At 60 fps the factor is about
					// 0.17, so zRot drops by about 4 that frame.
					zRot=Mathf.Lerp(zRot,zRot-h*tiltSpeed,Time.deltaTime*10);
				}
			}
		}
		else if (Input.GetAxis("Horizontal")<0){
			if(transform.localPosition.x<-16)
			{
			transform.Translate((h * speed * Time.deltaTime),0,0);
				if(zRot>-tiltAngle)
				{
					zRot=Mathf.Lerp(zRot,zRot-h*tiltSpeed,Time.deltaTime*10);
				}
			}
		}
		transform.localPosition=new Vector3(Mathf.Clamp(transform.localPosition.x,-33,-17),transform.localPosition.y,transform.localPosition.z);
		// Tilts within 0.05 either side of level are ignored. Only then does zRot ease back toward
		// 0.
		if(Input.acceleration.x>0.05f || Input.acceleration.x<-0.05f)
		{
			if(Input.acceleration.x>0.05f)
			{
				if(transform.localPosition.x>-34)
				{
					transform.Translate((Input.acceleration.x * speed * Time.deltaTime),0,0);
					if(zRot>-tiltAngle)
					{
						zRot=Mathf.Lerp(zRot,zRot-Input.acceleration.x*tiltSpeed,Time.deltaTime*10);
					}
				}
			}
			else if (Input.acceleration.x<-0.05f){
				if(transform.localPosition.x<-16)
				{
					transform.Translate((Input.acceleration.x * speed * Time.deltaTime),0,0);
					// This branch checks the upper limit tiltAngle, because a negative
					// acceleration.x raises zRot.
					if(zRot<tiltAngle)
					{
						zRot=Mathf.Lerp(zRot,zRot-Input.acceleration.x*tiltSpeed,Time.deltaTime*10);
					}
				}
			}
		}
		else
		{
			zRot=Mathf.Lerp(zRot,0,Time.deltaTime*10);
		}
		
		
		transform.localPosition=new Vector3(Mathf.Clamp(transform.localPosition.x,-33,-17),transform.localPosition.y,transform.localPosition.z);
		
		// zRot is negated into the parent's z rotation, on top of a fixed 180 degree turn about y.
		BikeParent.transform.localEulerAngles=new Vector3(0,180,-zRot);
		
	}

	IEnumerator leftAnimation()
	{
		isRunning = true;    
		
		// Layer 5 puts the turn clip above lower animation layers. It plays once at double speed
		// with a 0.3 s cross-fade.
		bike.animation["left_turn"].layer=5;
		bike.animation["left_turn"].wrapMode = WrapMode.Once;
		bike.animation["left_turn"].speed=2f;
		bike.animation.CrossFade("left_turn",0.3f);
		
		yield return new WaitForSeconds(bike.animation["left_turn"].clip.length);    

	}
	IEnumerator rightAnimation()
	{
		isRunning = true;    
		
		bike.animation["right_turn"].layer=5;
		bike.animation["right_turn"].wrapMode = WrapMode.Once;
		bike.animation["right_turn"].speed=2f;

		bike.animation.CrossFade("right_turn",0.3f);

			
		yield return new WaitForSeconds(bike.animation["right_turn"].clip.length);    

		// isRunning stays true until the clip's length has passed.
		isRunning = false;

	}
	/// <summary>
	/// Moves and leans by the accelerometer as Update does, but eases zRot at half the rate, with
	/// factor Time.deltaTime*5.
	/// </summary>
	public void TiltLeftSide()
	{

		transform.Translate(Input.acceleration.x * speed * Time.deltaTime,0,0);
	
		if(zRot<tiltAngle)
		{
			zRot=Mathf.Lerp(zRot,zRot-Input.acceleration.x*tiltSpeed,Time.deltaTime*5);
		}
	
	}
	public void TiltRightSide()
	{
		transform.Translate(Input.acceleration.x * speed * Time.deltaTime,0,0);
	
		if(zRot>-tiltAngle)
		{
			zRot=Mathf.Lerp(zRot,zRot-Input.acceleration.x*tiltSpeed,Time.deltaTime*5);
		}
	
	}
	public void moveLeft()
	{
		animation.Play("leftMove");
	}
	public void moveRight()
	{
		animation.Play("rightMove");
	}
	void OnGUI()
	{
		// Draws the current lean, as a whole number, on screen.
		GUI.Label(new Rect(100,300,100,20),"ZROT : "+(int)zRot);
	}
}

/*
 * Drives one AI traffic vehicle: it moves forward along its own z axis, pauses when rays ahead and
 * to both sides find the way blocked, and slides into a neighbouring lane when Horn_Listner is
 * called and ChangeLane finds that side clear. Update sets brake and performs the sideways slide,
 * LateUpdate adds forward motion unless brake is set, and FixedUpdate removes the vehicle once it
 * is far from the player. Delayed Invoke callbacks carry the timing: ChangeBrakeValue clears
 * brake, SetMoveRight and SetMoveLeft start the slide a second after the indicator shows, and
 * ChangeSignleValue reopens Single. The shared LaneWiseSpawnTraffic.NoOfVehiclesOnRoad count is
 * decremented here when the vehicle removes itself.
 */
using UnityEngine;

public class AITrafficMove : MonoBehaviour
{
	public Transform player;
	private float distP;
	public int speed = 35;
	public float distanceFromPlayer = 500;
	
	/// <summary>
	/// Gate for Horn_Listner. While it is false, further horn calls are ignored. It is cleared when
	/// a lane change is tried and set back to true 3 seconds later.
	/// </summary>
	public bool Single;
	
	private Vector3 ForwardRayCast;
	private Vector3 LeftRay;
	private Vector3 LeftRay5;
	private Vector3 LeftRay10;
	private Vector3 RightRay;
	private Vector3 RightRay5;
	private Vector3 RightRay10;
	
	public bool MoveRight = false;
	public bool MoveLeft = false;
	private float targetpositionx;
	public GameObject IndecatorRight;
	public GameObject IndicatorLeft;
	
	private bool brake = false;
	private bool hitTraffic = false;
	private GameObject obj;
	private int AutoChangeLaneTime;
	
	void Start ()
	{
		brake = false;
		IndicatorLeft.SetActive (false);
		IndecatorRight.SetActive (false);
		MoveLeft = false;
		MoveRight = false;
		Single = true;
		// The player is looked up by tag once, here. FixedUpdate's distance check measures against
		// this transform.
		player = GameObject.FindWithTag ("playerFatGuy").transform;
    }

	public void Disable_Me ()
	{
		Invoke ("Enable_me", 5);
	}

	void Enable_me ()
	{
	}

	void Update ()
	{
		Debug.DrawRay (new Vector3 (transform.position.x, transform.position.y + 0.8f, transform.position.z), Vector3.forward * 20, Color.yellow);
		Debug.DrawRay (new Vector3 (transform.position.x - 1.0f, transform.position.y + 0.8f, transform.position.z), Vector3.forward * 20, Color.yellow);
		Debug.DrawRay (new Vector3 (transform.position.x + 1.0f, transform.position.y + 0.8f, transform.position.z), Vector3.forward * 20, Color.yellow);
	
		RaycastHit hit;
		// The three rays start at the centre and 1.2 units to each side, at height 0.8, and reach
		// 20 units along world forward. Because of ||, the first ray that hits stops the rest, so
		// hit describes that ray's collider.
		if (Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + 0.8f, transform.position.z), Vector3.forward, out hit, 20) || Physics.Raycast (new Vector3 (transform.position.x - 1.2f, transform.position.y + 0.8f, transform.position.z), Vector3.forward, out hit, 20) || Physics.Raycast (new Vector3 (transform.position.x + 1.2f, transform.position.y + 0.8f, transform.position.z), Vector3.forward, out hit, 20)) {
			if (hit.collider.gameObject.tag == "Player" || hit.collider.gameObject.tag == "Hurdels" || hit.collider.gameObject.tag == "Traffic") {
				// Braking also needs both sides blocked: rays from 1.5 units out, 4 units long, to
				// the right and to the left must each hit something. If either side is open, the
				// car keeps driving.
				if ((Physics.Raycast (new Vector3 (transform.position.x + 1.5f, transform.position.y + 0.8f, transform.position.z), Vector3.right, 4)) && (Physics.Raycast (new Vector3 (transform.position.x - 1.5f, transform.position.y + 0.8f, transform.position.z), Vector3.left, 4))) {
					brake = true;
					// While the path stays blocked, Update repeats this every frame and queues a
					// new timer each time. The first timer to fire clears brake, and the next
					// frame sets it again if the car is still blocked.
					Invoke ("ChangeBrakeValue", 1);
				}
			}

			if (hit.collider.gameObject.tag == "Traffic") {
				// A Traffic hit with something within 20 units on both sides gives the longer
				// hold, and brake clears after 5 seconds. If the sides were also within 4 units,
				// the 1-second timer from the check above fires first.
				if ((Physics.Raycast (new Vector3 (transform.position.x + 1.5f, transform.position.y + 0.8f, transform.position.z), Vector3.right, 20)) && Physics.Raycast (new Vector3 (transform.position.x - 1.5f, transform.position.y + 0.8f, transform.position.z), Vector3.left, 20)) {
					brake = true;
					Invoke ("VehicleStoped", 0.1f);
					Invoke ("ChangeBrakeValue", 5);
				}
			}
		}


		// The slide moves 6 units per second sideways, plus 0.3 units of local forward motion per
		// frame, until x reaches targetpositionx. Right is checked before left. The slide runs
		// only for targets below x 73 (right) or above x 52 (left). Example: at x 60, a right
		// change targets 64.5, which is below 73, so the car slides until x reaches 64.5 and then
		// turns its indicator off.
		if (MoveRight == true && targetpositionx < 73) {
			if (transform.position.x < targetpositionx) {
				transform.Translate (6 * Time.deltaTime, 0, 0.3f);
			} else {
				IndecatorRight.SetActive (false);
				MoveRight = false;
			}
		} else if (MoveLeft == true && targetpositionx > 52) {
			if (transform.position.x > targetpositionx) {
                transform.Translate (-6 * Time.deltaTime, 0, 0.3f);
			} else {
				IndicatorLeft.SetActive (false);
				MoveLeft = false;
			}
		}


	}
	
	/// <summary>
	/// Forward motion is applied in local space at speed units per second, so the car still
	/// advances while Update slides it sideways. While brake is set, it stands still.
	/// </summary>
	void LateUpdate ()
	{
		if (brake != true) {
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
}


	void FixedUpdate ()
	{
		if (player != null) {
			distP = Vector3.Distance (transform.position, player.transform.position);
		}
		// Past distanceFromPlayer (500 by default), the vehicle removes itself and frees a slot in
		// the spawner's shared count. Destroy takes effect only at the end of the frame, and
		// turning enabled off stops any further FixedUpdate steps in that frame from decrementing
		// the count again.
		if (distP > distanceFromPlayer) {
			Destroy (this.gameObject);
			enabled = false;
			LaneWiseSpawnTraffic.NoOfVehiclesOnRoad--;
		}
    }

	/// <summary>
	/// Random.Range(1, 100) on ints gives 1 to 99, of which 49 are even, so right is tried first 49
	/// times in 99. The first side that ChangeLane reports clear gets a target 4.5 units over, its
	/// indicator at once, and motion 1 second later. If neither side is clear, nothing moves, but
	/// Single still stays false for 3 seconds.
	/// </summary>
	public void Horn_Listner ()
	{
		if (Single) {
			Single = false;
			if (Random.Range (1, 100) % 2 == 0) {
				if (ChangeLane (Vector3.right, true) == true) {
					targetpositionx = transform.position.x + 4.5f;
					IndecatorRight.SetActive (true);
					Invoke ("SetMoveRight", 1);
				} else if (ChangeLane (Vector3.left, false) == true) {
					targetpositionx = transform.position.x - 4.5f;
					IndicatorLeft.SetActive (true);
					Invoke ("SetMoveLeft", 1);
				}
			} else {
				if (ChangeLane (Vector3.left, false) == true) {
					targetpositionx = transform.position.x - 4.5f;
					IndicatorLeft.SetActive (true);
					Invoke ("SetMoveLeft", 1);
				} else if (ChangeLane (Vector3.right, true) == true) {
					targetpositionx = transform.position.x + 4.5f;
					IndecatorRight.SetActive (true);
					Invoke ("SetMoveRight", 1);
				}
			}

			Invoke ("ChangeSignleValue", 3);
		}
	}

	void SetMoveLeft ()
	{
		MoveLeft = true;
	}

	void SetMoveRight ()
	{
		MoveRight = true;
	}

	void ChangeSignleValue ()
	{
		Single = true;
	}

	void AutoChangeLane ()
	{
		Horn_Listner ();
		Invoke ("AutoChangeLane", AutoChangeLaneTime);
	}

	/// <summary>
	/// Returns true only when none of seven rays hits anything. The rays start 1.5 units out on the
	/// chosen side at height 0.8. One points straight toward that side, and the others are that
	/// direction turned about the vertical axis by -60, -45, -25, 25, 45 and 60 degrees. The -60
	/// and 60 degree rays reach 9 units, and all the others reach 6.
	/// </summary>
	bool ChangeLane (Vector3 RayCastDirection, bool Right)
	{
		Vector3 ForwardRayOrigin;
		if (Right == true) {
			ForwardRayOrigin = new Vector3 (transform.position.x + 1.5f, transform.position.y + 0.8f, transform.position.z);
		} else {
			ForwardRayOrigin = new Vector3 (transform.position.x - 1.5f, transform.position.y + 0.8f, transform.position.z);
		}

		// TransformDirection converts the side direction from local to world space, so the fan
		// turns with the car's rotation.
		ForwardRayCast = transform.TransformDirection (RayCastDirection);
		Quaternion rotation = Quaternion.AngleAxis (-60, new Vector3 (0, 1, 0));
		LeftRay = rotation * ForwardRayCast;
		rotation = Quaternion.AngleAxis (-45, new Vector3 (0, 1, 0));
		RightRay = rotation * ForwardRayCast;

		rotation = Quaternion.AngleAxis (-25, new Vector3 (0, 1, 0));
		LeftRay5 = rotation * ForwardRayCast;
		rotation = Quaternion.AngleAxis (25, new Vector3 (0, 1, 0));
		RightRay5 = rotation * ForwardRayCast;

		rotation = Quaternion.AngleAxis (45, new Vector3 (0, 1, 0));
		LeftRay10 = rotation * ForwardRayCast;
		rotation = Quaternion.AngleAxis (60, new Vector3 (0, 1, 0));
		RightRay10 = rotation * ForwardRayCast;

		Debug.DrawRay (ForwardRayOrigin, ForwardRayCast * 7, Color.yellow);
		Debug.DrawRay (ForwardRayOrigin, LeftRay * 9, Color.yellow);
		Debug.DrawRay (ForwardRayOrigin, RightRay * 7, Color.yellow);
		Debug.DrawRay (ForwardRayOrigin, LeftRay5 * 7, Color.yellow);
		Debug.DrawRay (ForwardRayOrigin, RightRay5 * 7, Color.yellow);
		Debug.DrawRay (ForwardRayOrigin, LeftRay10 * 7, Color.yellow);
		Debug.DrawRay (ForwardRayOrigin, RightRay10 * 9, Color.yellow);


		if (!Physics.Raycast (ForwardRayOrigin, ForwardRayCast, 6) && !Physics.Raycast (ForwardRayOrigin, LeftRay, 9) && !Physics.Raycast (ForwardRayOrigin, RightRay, 6) && !Physics.Raycast (ForwardRayOrigin, LeftRay5, 6) && !Physics.Raycast (ForwardRayOrigin, RightRay5, 6) && !Physics.Raycast (ForwardRayOrigin, LeftRay10, 6) && !Physics.Raycast (ForwardRayOrigin, RightRay10, 9)) {
			return true;
		}
		return false;
	}

	void VehicleStoped ()
	{
	}

	void ChangeBrakeValue ()
	{
		brake = false;
	}

	/// <summary>
	/// Any PowerCube-tagged object that enters this vehicle's trigger is destroyed.
	/// </summary>
	void OnTriggerEnter (Collider obj)
	{
		if (obj.transform.tag == "Traffic") {
		}
		
		if (obj.transform.tag == "PowerCube") {
			Destroy (obj.gameObject);
		}
    }

	void OnCollisionEnter (Collision other)
	{
		if (other.transform.tag == "Traffic") {
		}


		if (other.collider.tag == "Traffic") {
		}

	
	}
}

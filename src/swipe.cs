/*
 * Turns touch swipes into lane changes and time-scale effects for this object. Horizontal swipes
 * set a target x, move_pos, of −14.5, 0 or 14.5, and Update slides toward it through swape_player.
 * Vertical swipes step motion_type between −1, 0 and 1 and call move_slow, move_normal or
 * move_fast; the effects spend counts stored in PlayerPrefs and schedule move_normal to end
 * themselves. While an effect runs, Update drains its bar against real time and eases the camera
 * follow object toward the effect's offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class swipe : MonoBehaviour {

	public float swape_distt;
	private Vector2 start_point, end_point, current_swipe_dir;
	private bool move;
	private float move_pos;
	private bool move_towards_right;
	public int step;
	private int step_increase_in_slow_motion;
	private bool wait_for_touch_again;
	public int turn_angle;
	private GameObject cam_follow;
	public GameObject nitro;
	private int track_num;
	public GameObject rotation_obj;
	private int motion_type;
	private bool in_normal_state;
	private float motion_disturbed_at;
	private float timescale_from;
	private float timer_speed;
	public GameObject speed_up_down_panel;
	private bool can_get_new_state;
	private Vector3 cam_new_position;
	public GameObject sound_obj;
	public GameObject slow_motion_pallet;
	public GameObject boost_motion_pallet;
	public Image slow_motion_bar;
	public Image boost_motion_bar;
	public Image slow_motion_image;
	public Image boost_motion_image;
	public Text slow_motion_counter;
	public Text boost_motion_counter;
	public GameObject boost_inap;
	public GameObject slow_motion_inap;
	public GameObject boost_hand;
	public GameObject slow_motion_hand;
	public GameObject slow_motion_animated_obj;
	public GameObject boost_animated_obj;
	public bool offer_inap=false;



	void Start () {
		move = false;
		move_pos = 0;
		// The lateral speed step comes from the saved Player value: 5 → 65, 4 → 60, 3 → 55, 2 →
		// 50, anything else → 45 units per second; track_num 2 pairs with the centre lane at
		// move_pos 0.
		if (PlayerPrefs.GetInt ("Player", 0) == 5) {
			step = 65;
		} else if (PlayerPrefs.GetInt ("Player", 0) == 4) {
			step = 60;
		} else if (PlayerPrefs.GetInt ("Player", 0) == 3) {
			step = 55;
		} else if (PlayerPrefs.GetInt ("Player", 0) == 2) {
			step = 50;
		} else {
			step = 45;
		}
		wait_for_touch_again = false;
		cam_follow = GameObject.FindWithTag ("Cam_follow");
		track_num = 2;
		motion_type = 0;
		in_normal_state = true;
		cam_new_position = new Vector3 (0f, 0f, 2.5f);
		can_get_new_state = true;
	}

	/// <summary>
	/// Refreshes both counters and reschedules itself every 5 seconds once started; Invoke follows
	/// scaled time, so at timeScale 2 it fires every 2.5 real seconds.
	/// </summary>
	void get_slow_motion_boost_val(){
		counter_val_and_color ();
		Invoke("get_slow_motion_boost_val",5);
		slow_motion_counter.text = string.Empty + PlayerPrefs.GetInt ("slow_motion", 0);
		boost_motion_counter.text = string.Empty + PlayerPrefs.GetInt ("boost_motion", 0);
	}

	/// <summary>
	/// Only the first touch is read. Each frame the camera follow object moves a Time.deltaTime
	/// fraction of its remaining distance, so it eases in and moves faster when timeScale is
	/// raised.
	/// </summary>
	void Update () {

		//touch area
		if (Input.touches.Length > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				start_point = new Vector2 (touch.position.x, touch.position.y);
			}

			if (touch.phase == TouchPhase.Ended) {
				end_point = new Vector2 (touch.position.x, touch.position.y);
				current_swipe_dir = end_point - start_point;
				// Example: a touch from (100, 100) to (300, 150) is about 206 long; if that
				// exceeds swape_distt, the x change of 200 beats the y change of 50, so it moves
				// right.
				if (current_swipe_dir.magnitude > swape_distt) {

					//left and right swape
					if (Mathf.Abs (end_point.x - start_point.x) > Mathf.Abs (end_point.y - start_point.y)) {

						if (!wait_for_touch_again) {
							if (end_point.x > start_point.x) {
								move_right ();
							} else {
								move_left ();
							}
						}
					} else {

						// Allows one speed change per touch contact; the flag is reset only when
						// no finger is on the screen.
						if (can_get_new_state) {
							can_get_new_state = false;
  							if (end_point.y > start_point.y) {
								//up swape
								if (PlayerPrefs.GetInt ("play_help_boost_motion", 0) == 1) {
									// An up swipe during slow motion (−1) gives 0 and ends the
									// effect at once, cancelling its pending revert; from 0 it
									// gives 1 and tries a boost, and at 1 it stays capped.
									if (motion_type < 1) {
										motion_type++;
									}
									if (motion_type == 0) {
										CancelInvoke ("move_normal");
										move_normal ();
									} else {
										// With no saved boosts, show_boost_hand runs instead, and
										// it shows the hint only when offer_inap is set.
										if (PlayerPrefs.GetInt ("boost_motion", 0) > 0) {
											move_fast ();
										} else {
											show_boost_hand ();
										}
									}
								}
							} else {
								//down swape
								if (PlayerPrefs.GetInt ("play_help_slow_motion", 0) == 1) {
									if (motion_type > -1) {
										motion_type--;
									}
									if (motion_type == 0) {
										CancelInvoke ("move_normal");
										move_normal ();
									} else {
										if (PlayerPrefs.GetInt ("slow_motion", 0) > 0) {
											move_slow (); 
										} else {
											show_slowmotion_hand ();
										}
									}
								}
							}
						}
					}
				}
			}
		} else {
			can_get_new_state = true;
		}

		//touch control
		if (move) {
			swape_player ();
		}

		//slow and boost bar animation
		if (!in_normal_state && motion_type != 0) {
			if (boost_motion_pallet.activeInHierarchy) {
				// Real time keeps the drain rate independent of timeScale: fill goes from 1 at
				// motion_disturbed_at to 0 after timer_speed seconds, so 1.25 s into a 2.5 s boost
				// gives 0.5.
				boost_motion_bar.fillAmount = MapInterval (Time.realtimeSinceStartup, motion_disturbed_at, (motion_disturbed_at + timer_speed), 1, 0);
			} else {
				slow_motion_bar.fillAmount = MapInterval (Time.realtimeSinceStartup, motion_disturbed_at, (motion_disturbed_at + timer_speed), 1, 0);
			}
		}

		//cam movement
		cam_follow.transform.localPosition = new Vector3 (
			Mathf.Lerp (cam_follow.transform.localPosition.x,
				cam_new_position.x, Time.deltaTime),
			Mathf.Lerp (cam_follow.transform.localPosition.y,
				cam_new_position.y, Time.deltaTime),
			Mathf.Lerp (cam_follow.transform.localPosition.z,
				cam_new_position.z, Time.deltaTime));
	}

	void show_boost_hand(){
		if (!boost_hand.activeInHierarchy) {
			if (offer_inap) {
				boost_hand.SetActive (true);
			}
			
			// Resets a saved no_more_boost flag to 0; the hide timer is queued even when
			// offer_inap kept the hint hidden.
			if (PlayerPrefs.GetInt ("no_more_boost", 0) == 1) {
				PlayerPrefs.SetInt ("no_more_boost", 0);
			}
			Invoke ("disable_boost_hand", 3);
		}
	}
	
	void disable_boost_hand(){
		boost_hand.SetActive (false);
	}
	
	void show_slowmotion_hand(){
		if (!slow_motion_hand.activeInHierarchy) {
			if (offer_inap) {
				slow_motion_hand.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("no_more_slowmotion", 0) == 1) {
				PlayerPrefs.SetInt ("no_more_slowmotion", 0);
			}
			Invoke ("disable_slowmotion_hand", 3);
		}
	}
	
	void disable_slowmotion_hand(){
		slow_motion_hand.SetActive (false);
	}

	void move_left(){
		move_pos = move_pos - 14.5f;
		// Accepts targets down to −14.5 only: from 0, move_pos becomes −14.5 and the slide starts;
		// from −14.5 it would be −29, so it is restored and nothing moves.
		if (move_pos >= -14.5f) {
			wait_for_touch_again = true;
			move = true;
			move_towards_right = false;
			track_num--;
		} else {
			move = false;
			move_pos = move_pos + 14.5f;
		}
	}
	
	void move_right(){
		move_pos = move_pos + 14.5f;
		if (move_pos <= 14.5f) {
			wait_for_touch_again = true;
			move = true;
			move_towards_right = true;
			track_num++;
		} else {
			move = false;
			move_pos = move_pos - 14.5f;
		}
	}

	void move_fast(){
		if (in_normal_state) {
			PlayerPrefs.SetInt ( "boost_motion" , ( PlayerPrefs.GetInt ("boost_motion" , 0) - 1 ));
			in_normal_state = false;
			// Runs only in the normal state and spends one boost first. At timeScale 2, the scaled
			// 5-second Invoke ends the boost after 2.5 real seconds, which matches timer_speed 2.5
			// for the bar.
			Time.timeScale = 2;
			timescale_from = 2;
			boost_motion_pallet.SetActive ( true );
			counter_val_and_color();
			cam_new_position = new Vector3 (0f, 5f, -5f);
			motion_disturbed_at = Time.realtimeSinceStartup;
			CancelInvoke ("move_normal");
			Invoke ("move_normal", 5);
			timer_speed = 2.5f;
			nitro.SetActive(true);
		}
	}
	/// <summary>
	/// Restores every effect setting at once, whether ending a boost or slow motion, and returns
	/// motion_type to 0.
	/// </summary>
	void move_normal(){
		in_normal_state = true;
		Time.timeScale = 1; 
		nitro.SetActive(false);
		cam_new_position = new Vector3 (0f, 0f, 2.5f);
		motion_type = 0;
		step_increase_in_slow_motion = 0;
		boost_motion_pallet.SetActive(false);
		slow_motion_pallet.SetActive(false);
	}

	void move_slow(){
		if (in_normal_state) {
			PlayerPrefs.SetInt ( "slow_motion" , ( PlayerPrefs.GetInt ("slow_motion" , 0 ) - 1 ));
			in_normal_state = false;
			Time.timeScale = 0.5f;
			timescale_from = 0.5f;
			slow_motion_pallet.SetActive ( true );
			counter_val_and_color();
			slow_motion_counter.text = string.Empty + PlayerPrefs.GetInt ("slow_motion", 0);
			// Adds 10 to the lateral step while slowed, so 45 becomes 55. At timeScale 0.5, the
			// scaled 2.5-second Invoke lasts 5 real seconds, which matches timer_speed 5.
			step_increase_in_slow_motion = 10;
			cam_new_position = new Vector3 (0f, -0.15f, 5f);
			motion_disturbed_at = Time.realtimeSinceStartup;
			CancelInvoke ("move_normal");
			Invoke ("move_normal", 2.5f);
			timer_speed = 5f;
		}
	}

	/// <summary>
	/// Same as move_left but without setting wait_for_touch_again, so the buttons can retarget
	/// during a slide.
	/// </summary>
	public void move_left_btn(){
		move_pos = move_pos - 14.5f;
		if (move_pos >= -14.5f) {
			move = true;
			move_towards_right = false;
			track_num--;
		} else {
			move = false;
			move_pos = move_pos + 14.5f;
		}
	}
	
	public void move_right_btn(){
		move_pos = move_pos + 14.5f;
		if (move_pos <= 14.5f) {
			move = true;
			move_towards_right = true;
			track_num++;
		} else {
			move = false;
			move_pos = move_pos - 14.5f;
		}
	}

	/// <summary>
	/// Slides at (step + step_increase_in_slow_motion) × deltaTime per frame and stops once within
	/// 0.5 of move_pos without snapping to it; step 45 with 0.02 s frames gives 0.9 per frame,
	/// about 16 frames per lane. The rotation object's z angle leans toward 315° going right and
	/// 45° going left.
	/// </summary>
	void swape_player(){
		if (move_towards_right) {
			if (transform.localPosition.x < move_pos - 0.5) {
				rotation_obj.transform.localEulerAngles = new Vector3 ( rotation_obj.transform.localEulerAngles.x , rotation_obj.transform.localEulerAngles.y , Mathf.LerpAngle ( rotation_obj.transform.localEulerAngles.z , 315f  ,  4f * Time.deltaTime ));
				transform.localPosition = new Vector3 ( transform.localPosition.x + ( step + step_increase_in_slow_motion ) * Time.deltaTime , transform.localPosition.y , transform.localPosition.z);
			} else {
				move = false;
				wait_for_touch_again = false;
			}
		} else {
			if (transform.localPosition.x > move_pos + 0.5) {
				rotation_obj.transform.localEulerAngles = new Vector3 ( rotation_obj.transform.localEulerAngles.x , rotation_obj.transform.localEulerAngles.y , Mathf.LerpAngle ( rotation_obj.transform.localEulerAngles.z , 45f  ,  4f * Time.deltaTime ));
				transform.localPosition = new Vector3 ( transform.localPosition.x - ( step + step_increase_in_slow_motion ) * Time.deltaTime , transform.localPosition.y , transform.localPosition.z);
			} else {
				move = false;
				wait_for_touch_again = false;
			}
		}
	}

	/// <summary>
	/// A zero count shows white and, when offer_inap is set, its purchase offer; a nonzero count
	/// shows a blue (slow) or orange (boost) tint and hides the offer.
	/// </summary>
	void counter_val_and_color(){
		slow_motion_counter.text = string.Empty + PlayerPrefs.GetInt ("slow_motion", 0);
		boost_motion_counter.text = string.Empty +PlayerPrefs.GetInt ("boost_motion", 0);
		if (PlayerPrefs.GetInt ("slow_motion", 0) == 0) {
			slow_motion_counter.color = new Color (1f, 1f, 1f);
			slow_motion_image.color = new Color (1f, 1f, 1f);
			if (offer_inap) {
				slow_motion_inap.SetActive (true);
			}
		} else {
			slow_motion_counter.color = new Color (0.314f, 0.59f, 1f);
			slow_motion_image.color = new Color (0.314f, 0.59f, 1f);
			slow_motion_inap.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("boost_motion", 0) == 0) {
			boost_motion_counter.color = new Color (1f, 1f, 1f);
			boost_motion_image.color = new Color (1f, 1f, 1f);
			if(offer_inap){
				boost_inap.SetActive(true);
			}
		} else {
			boost_motion_counter.color = new Color (1f, 0.57f, 0f);
			boost_motion_image.color = new Color (1f, 0.57f, 0f);
			boost_inap.SetActive(false);
		}
	}

	/// <summary>
	/// Both pickups share deactive, which hides both animations two seconds later.
	/// </summary>
	public void got_boost_pickup(){
		boost_animated_obj.SetActive (true);
		counter_val_and_color ();
		Invoke ("deactive", 2);
	}

	public void got_slowmotion_pickup(){

		slow_motion_animated_obj.SetActive (true);
		counter_val_and_color ();
		Invoke ("deactive", 2);
	}

	void deactive(){
		slow_motion_animated_obj.SetActive (false);
		boost_animated_obj.SetActive (false);
	}

	/// <summary>
	/// Linearly maps val from [srcMin, srcMax] to [dstMin, dstMax], clamped at the ends; if srcMin
	/// equals srcMax, one of the first two checks always returns, so the division is never reached.
	/// </summary>
	float MapInterval( float val, float srcMin, float srcMax, float dstMin, float dstMax )
	{
		if (val >= srcMax) return dstMax;
		if (val <= srcMin) return dstMin;
		return dstMin + (val - srcMin) / (srcMax - srcMin) * (dstMax - dstMin);
	}
}

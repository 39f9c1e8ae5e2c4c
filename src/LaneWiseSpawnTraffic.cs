/*
 * Spawns traffic in four lanes on a repeating timer. Start schedules VehivleInstantiate after
 * Spawningtime seconds, and that method reschedules itself after each run. Each run adds one
 * random prefab per lane while the shared NoOfVehiclesOnRoad count is below TotalTraffic, then
 * adds 4 to the count. Traffic scripts decrement the count when they destroy themselves.
 */
using UnityEngine;

public class LaneWiseSpawnTraffic : MonoBehaviour
{
	public float speed;
	public GameObject[] trafficprefabsLane1;
	public GameObject[] trafficprefabsLane2;
	public GameObject[] trafficprefabsLane3;
	public GameObject[] trafficprefabsLane4;

    private Vector3 ForwardRayCast;
	private Vector3 LeftRay;
	private Vector3 RightRay;

	public int TotalTraffic;
	public int VehiclesIn;
	/// <summary>
	/// Static so that traffic scripts can change the count without a reference to the spawner.
	/// Start resets it because statics persist across scene loads.
	/// </summary>
	public static int NoOfVehiclesOnRoad;
	public static int NoOfVehiclesOnRoadenemy;
	public GameObject EnemyCar;
	public int Spawningtime;
	
	public bool siren;

    private int disForCars;
	private int startPosition;


    private float IncreaseInGap;
	private int RangeOfDis;
	private float MaxGap;
	private float GapBetweenCars = 100;


	void Start ()
	{
		siren = true;
		TotalTraffic = 8;
		Spawningtime = 3;
		NoOfVehiclesOnRoadenemy = 0;
		NoOfVehiclesOnRoad = 0;
		speed = 0;
		Invoke ("VehivleInstantiate", Spawningtime);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
	
	}

	void FixedUpdate ()
	{
	
	}

	void Update ()
	{
	
	}

	void VehivleInstantiate ()
	{
		// Each call recomputes the gap from scratch: IncreaseInGap = -150 / 70 ≈ -2.143, and -70
		// times that is 150, so GapBetweenCars comes to about 200 every time.
		MaxGap = -150;
        IncreaseInGap = MaxGap / 70;
		GapBetweenCars = 50;
		GapBetweenCars += -70 * IncreaseInGap; 
		

		// The check comes before the 4 vehicles are added, so the count can overshoot: at 7 with
		// TotalTraffic 8, it reaches 11.
		if (NoOfVehiclesOnRoad < TotalTraffic) {
		
			GameObject Vehicle1 =  (GameObject)Instantiate (trafficprefabsLane1 [Random.Range (0, trafficprefabsLane1.Length)].gameObject, transform.position, Quaternion.identity);
			// Lanes sit at fixed x values of -22, -18, -14 and -9, at height 5. The z offsets of
			// 0, 20 and 50 beyond the gap stagger the lanes so the cars don't start side by side.
			Vehicle1.transform.position = new Vector3 (-18, 5, transform.position.z + GapBetweenCars + 50);
			
			
			GameObject Vehicle2 =  (GameObject)Instantiate (trafficprefabsLane2 [Random.Range (0, trafficprefabsLane2.Length)].gameObject, transform.position, Quaternion.identity);
			Vehicle2.transform.position = new Vector3 (-22, 5, transform.position.z + GapBetweenCars);
			
			
			GameObject Vehicle3 =  (GameObject)Instantiate (trafficprefabsLane3 [Random.Range (0, trafficprefabsLane3.Length)].gameObject, transform.position, Quaternion.identity);
			Vehicle3.transform.position = new Vector3 (-14, 5, transform.position.z + GapBetweenCars + 20);
			
			
			GameObject Vehicle4 =  (GameObject)Instantiate (trafficprefabsLane4 [Random.Range (0, trafficprefabsLane4.Length)].gameObject, transform.position, Quaternion.identity);
			Vehicle4.transform.position = new Vector3 (-9, 5, transform.position.z + GapBetweenCars + 50);
			
			NoOfVehiclesOnRoad = NoOfVehiclesOnRoad + 4;

		}
        // Rescheduled whether or not anything spawned, so the loop keeps polling until the object
        // is gone.
        Invoke ("VehivleInstantiate", Spawningtime);
	}

	/// <summary>
	/// Shows or hides every Renderer on this object and its children, depending on isHidden.
	/// </summary>
	public void Hidden (bool isHidden, int i)
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer> ();
		foreach (Renderer r in renderers) {
			r.enabled = !isHidden;
		}
		i++;
		if (i < 5)
			Invoke ("Hidden (isHidden,i)", 0.2f);
	}

	void HideMe ()
	{

	}
}

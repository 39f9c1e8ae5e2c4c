/*
 * Spawns batches of four random traffic prefabs at fixed lane x positions ahead of this object's
 * z, limited by a shared static vehicle count. Start resets the shared counters and schedules
 * VehivleInstantiate, which then reschedules itself every Spawningtime seconds. Hidden switches
 * the visibility of every child renderer.
 */
using UnityEngine;

public class SpawnTraffic : MonoBehaviour {
	public float speed;
	public GameObject[] trafficprefabs;

	private Vector3 ForwardRayCast;
	private Vector3 LeftRay;
	private Vector3 RightRay;
	public int TotalTraffic=8;
	public int	VehiclesIn;
	
	public static int NoOfVehiclesOnRoad;
	public static int NoOfVehiclesOnRoadenemy;
	
	public GameObject EnemyCar;
	private float GapBetweenCars =100f;


	public int Spawningtime=2;
	public bool siren=false;

	int disForCars;
	int startPosition;
	float IncreaseInGap;
	int RangeOfDis;
	float MaxGap;

    /// <summary>
    /// Overrides any Inspector values for TotalTraffic and Spawningtime with 8 and 2, and keeps the
    /// device screen from sleeping.
    /// </summary>
    void Start () {
	siren=true;
        TotalTraffic = 8;
        Spawningtime = 2;
        NoOfVehiclesOnRoadenemy = 0;
		NoOfVehiclesOnRoad = 0;
		speed = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Invoke("VehivleInstantiate",Spawningtime);

		
	}
	
	
	void FixedUpdate () {

	}

    // Update is called once per frame
    void Update () {
	

		
	}

    void VehivleInstantiate(){
		MaxGap = 20f;
		// With MaxGap 20 this is 20/60 ≈ 0.333, so GapBetweenCars ends at 50 − 70 × 0.333 ≈ 26.67
		// on every call, placing cars at z offsets of about 76.67 (x −18), 26.67 (x −22 and −14)
		// and 126.67 (x −10).
		IncreaseInGap = MaxGap / 60;
		GapBetweenCars = 50f;
		GapBetweenCars += -70 * IncreaseInGap;
        

		
		// The count rises by 4 per batch, so from 0 the check passes at 0 and 4 and a limit of 8
		// allows two batches unless the public static count is lowered.
		if(NoOfVehiclesOnRoad < TotalTraffic){
			GameObject tp = (GameObject)Instantiate(trafficprefabs[Random.Range(0,trafficprefabs.Length)].gameObject, this.transform.position,Quaternion.identity);	
			tp.transform.position = new Vector3(-18, 5, this.transform.position.z + GapBetweenCars +50);

			tp = (GameObject)Instantiate(trafficprefabs[Random.Range(0,trafficprefabs.Length)].gameObject, this.transform.position,Quaternion.identity);	
			tp.transform.position = new Vector3(-22, 5, this.transform.position.z + GapBetweenCars);

			tp = (GameObject)Instantiate(trafficprefabs[Random.Range(0,trafficprefabs.Length)].gameObject, this.transform.position,Quaternion.identity);	
			tp.transform.position = new Vector3(-14, 5, this.transform.position.z + GapBetweenCars);

			tp = (GameObject)Instantiate(trafficprefabs[Random.Range(0,trafficprefabs.Length)].gameObject, this.transform.position,Quaternion.identity);	
			tp.transform.position = new Vector3(-10, 5, this.transform.position.z + GapBetweenCars + 100);
			NoOfVehiclesOnRoad += 4;
		}
		
	Invoke("VehivleInstantiate",Spawningtime);
	}

	/// <summary>
	/// Sets every child Renderer's enabled flag to the opposite of isHidden; i is passed by value,
	/// so the increment changes only this call's copy.
	/// </summary>
	public void Hidden(bool isHidden,int i ){
		Renderer[] renderers=this.gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in renderers){
			r.enabled=	!isHidden;
		}
		i++;
		if(i<5){
		Invoke("Hidden (isHidden,i)",0.2f);
		}
	}

	void HideMe(){
	}
}

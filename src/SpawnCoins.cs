/*
 * Spawns one coin at a random spawn point each time the player comes within distanceFromPlayer of
 * this object.
 */
using UnityEngine;

public class SpawnCoins : MonoBehaviour {
    public float spawnTime = 1.5f;		// The amount of time between each spawn.
	public Transform[] spawnPoints;		// Array of spawn points.
	public GameObject spawnObjects;
	public Transform player;
	private float distP;
	public float distanceFromPlayer = 500;
	private bool once;
	
	// Use this for initialization
	void Start () {
		once = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (player != null)
		{
		distP = Vector3.Distance(player.transform.position,transform.position);
		}
		// once is cleared only while the player is out of range, so each approach spawns a single
		// coin. With no player set, distP stays 0 and one coin spawns on the first frame.
		if (distP < distanceFromPlayer)
		{
			if (!once)
			{
				once = true;
				SpawnGameObjects();
			}
		}
		else
		{
		once = false;
		}
	}
	
    void SpawnGameObjects() {
		int spawnPointIndex = Random.Range(0,spawnPoints.Length);
		Instantiate(spawnObjects,spawnPoints[spawnPointIndex].position,spawnPoints[spawnPointIndex].rotation);
	}
}

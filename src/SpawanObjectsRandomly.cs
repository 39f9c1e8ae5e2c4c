/*
 * Spawns a random prefab at a random spawn point every spawnTime seconds, with the first spawn
 * coming spawnTime after Start.
 */
using UnityEngine;

public class SpawanObjectsRandomly : MonoBehaviour {
    public float spawnTime = 1.5f;		// The amount of time between each spawn.
	public Transform[] spawnPoints;		// Array of spawn points.
	public GameObject[] spawnObjects;
	public Transform player;
	private float distP;
	public float distanceFromPlayer = 500;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("SpawnGameObjects",spawnTime,spawnTime);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
    void SpawnGameObjects() {
		// The two picks are independent. Random.Range excludes the upper bound, and an empty array
		// gives index 0, which throws.
		int spawnPointIndex = Random.Range(0,spawnPoints.Length);
		int spawnObjectsIndex = Random.Range(0,spawnObjects.Length);
		Instantiate(spawnObjects[spawnObjectsIndex],spawnPoints[spawnPointIndex].position,spawnPoints[spawnPointIndex].rotation);
	}
}

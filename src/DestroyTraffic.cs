/*
 * Removes a traffic object once it comes within distanceFromPlayer (20 by default) of the scene
 * object named DistanceCalculator, and decrements LaneWiseSpawnTraffic's shared vehicle count.
 */
using UnityEngine;

public class DestroyTraffic : MonoBehaviour
{
    public float distanceFromPlayer = 20f;
    public Transform player;
    private float distP;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("DistanceCalculator").transform;
    }


    void FixedUpdate()
    {

        if (player != null)
        {
            distP = Vector3.Distance(transform.position, player.transform.position);
        }
        if (distP < distanceFromPlayer)
        {
            Destroy(this.gameObject);
            // Destroy completes only at the end of the frame. Disabling the script stops later
            // FixedUpdate steps in that frame from decrementing the count a second time.
            enabled = false;
            LaneWiseSpawnTraffic.NoOfVehiclesOnRoad--;
        }
    }
}

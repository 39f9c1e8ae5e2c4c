/*
 * Scrolls the road pieces toward −z and moves each one ahead once it passes −50, so a fixed set of
 * pieces makes an endless road.
 */
using UnityEngine;

public class RoadGenerator2 : MonoBehaviour 
{
	
			
	private const float RoadLength = 100; 
	public GameObject[] RoadPieces = new GameObject[2];		
    private const float RoadSpeed = 5;
	
	
	void Update()
	{
	
		foreach (GameObject roadPiece in RoadPieces) 
		{
			Vector3 pos = roadPiece.transform.position;
			pos.z -= RoadSpeed * Time.deltaTime;
			if (pos.z < -50) 
			{
				// Jumping by RoadLength keeps the pieces in a loop; for example, a piece at −50.02
				// moves to 49.98.
				pos.z += RoadLength;
			}
			roadPiece.transform.position = pos;
		}
	}				
	
}

/*
 * Keeps the ground endless by leapfrogging two terrain pieces. When this object collides with one
 * named instacollider, terrian1 moves to 130.3 units past terrian2 in z, and objcollide moves
 * terrian2 past terrian1 the same way. Static i and j hold the last z values used.
 */
using UnityEngine;

public class InfinityWorld : MonoBehaviour
{
    public Transform terrian1;
    public Transform terrian2;  //isme dono level terrian hai
	public static float i=0,j;

	void Start()
	{
		i = 0;
		j = 0;
	}



    void Update()
    {
    }

	void OnCollisionEnter(Collision col)		//on collision of two level each pass over one another
	{
		if (col.gameObject.name == "instacollider") {

			print ("Name : " + col.gameObject.name);
		}

		
		if (col.gameObject.name == "instacollider") {
			// Example: with terrian2 at z 260, terrian1 moves to z 390.3, keeping its x and y.
			i = terrian2.gameObject.transform.position.z + 130.3f;

			terrian1.transform.position = new Vector3 (terrian1.gameObject.transform.position.x, terrian1.gameObject.transform.position.y, i);
			
		}

		if (col.gameObject.name == "objcollide") {
			 print ("Name : " + col.gameObject.name);
			j = terrian1.gameObject.transform.position.z + 130.3f;
			terrian2.transform.position = new Vector3 (terrian2.gameObject.transform.position.x, terrian2.gameObject.transform.position.y, j);
		}
    }
}

/*
 * Hides the ad banner when this object is clicked, using the AdmobVNTIS component that Start
 * finds.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

	private AdmobVNTIS admob;

	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown()
	{
		admob.hideBanner();
	}
}

/*
 * Shows the ad banner on click and writes 30% of the screen width and height into this object's
 * GUI text.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {
	
	private AdmobVNTIS admob;
	
	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown()
	{
		admob.showBanner();
		guiText.text = 0.3*Screen.width + " " +  0.3 * Screen.height;
	}
}

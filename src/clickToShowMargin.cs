/*
 * On click, sets the banner margins to 0.3 and 0.3 through the AdmobVNTIS component that Start
 * finds.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {

	private AdmobVNTIS admob;

	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown()
	{
		admob.setMargins(0.3f,0.3f);
	}
}

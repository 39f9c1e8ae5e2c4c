/*
 * On click, shows a full-screen interstitial ad at once, through the component on the object named
 * AdmobVNTISInterstitialObject that Start finds.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {
	
	private AdmobVNTIS_Interstitial admob;
	
	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}

	void OnMouseDown()
	{
		admob.showInterstitialImmediately();
	}
}

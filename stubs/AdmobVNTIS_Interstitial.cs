/*
 * Stand-in for the ad plugin's interstitial component, written from what the scripts call. No ad
 * is shown: it counts and logs each request.
 */
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public int shown;

	public void showInterstitialImmediately () {
		shown++;
		print ("Admob: interstitial shown");
	}
}

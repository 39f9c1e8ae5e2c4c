/*
 * Stand-in for the ad plugin's banner component, written from what the scripts call. No ad is
 * shown: it keeps the banner's state and logs each call.
 */
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public bool bannerShown;
	public float marginX, marginY;
	public Rules[] rules = new Rules[0];

	public void showBanner () {
		bannerShown = true;
		print ("Admob: banner shown");
	}

	public void hideBanner () {
		bannerShown = false;
		print ("Admob: banner hidden");
	}

	public void setMargins (float x, float y) {
		marginX = x;
		marginY = y;
		print ("Admob: margins " + x + ", " + y);
	}

	/// <summary>
	/// Keeps the first count rules of the list.
	/// </summary>
	public void setRules (Rules[] list, int count) {
		rules = System.Linq.Enumerable.ToArray (System.Linq.Enumerable.Take (list, count));
		print ("Admob: rules " + string.Join (", ", rules));
	}
}

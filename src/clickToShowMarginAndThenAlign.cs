/*
 * On click, sets banner margins of 0.1 and 0.0, then aligns the banner to the bottom of its parent
 * with a single rule.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {
	
	private AdmobVNTIS admob;
	
	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown()
	{
		admob.setMargins(0.1f,0.0f);
		AdmobVNTIS.Rules[] rulesList = {AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM};			
		admob.setRules(rulesList,1);
	}
}

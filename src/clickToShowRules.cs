/*
 * On click, places the banner by two layout rules: aligned to the left of its parent and centred
 * vertically. The count passed matches the array length.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {
	
	private AdmobVNTIS admob;
	
	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	void OnMouseDown()
	{
		AdmobVNTIS.Rules[] rulesList = {AdmobVNTIS.Rules.ALIGN_PARENT_LEFT,
			AdmobVNTIS.Rules.CENTER_VERTICAL};			
		admob.setRules(rulesList,2);
	}
}

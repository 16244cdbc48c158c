/*
 * Hides the banner ad when this object is clicked, using the component it finds by object name at
 * start.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {
	private AdmobVNTIS admobScript;
	
	void Start() {
		admobScript = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	
	void OnMouseDown() {
		//hides the banner
		admobScript.hideBanner ();
	}
}

/*
 * Shows the interstitial ad when this object is clicked, using the component it finds by object
 * name at start.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

	private AdmobVNTIS_Interstitial admobScript;
	void Start () {
		admobScript = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}
	
	void OnMouseDown() {
		admobScript.showInterstitial ();
	}
}

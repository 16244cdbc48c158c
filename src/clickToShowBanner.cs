/*
 * When clicked, shows the banner ad found by object name at start and writes 30% of the screen
 * size into this object's GUI text.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {
	private AdmobVNTIS admobScript;
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		//show the banner
		admobScript.showBanner ();
		guiText.text = 0.3 * Screen.width + " " + 0.3*Screen.height;
	}
}

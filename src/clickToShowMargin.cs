using UnityEngine;

public class clickToShowMargin : MonoBehaviour {
	private AdmobVNTIS admobScript;
	
	void Start() {
		admobScript = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	
	void OnMouseDown() {
		//moves the banner
		admobScript.setMargins (0.3f, 0.3f); //sets the X and Y offsets of the banner as a percentage of distance from the top left corner
	}
}

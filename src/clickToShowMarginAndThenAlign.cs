using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {
	private AdmobVNTIS admobScript;
	
	void Start() {
		admobScript = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
	}
	
	
	void OnMouseDown() {
		//offsets the banner and aligns it to the bottom of the screen
		admobScript.setMargins (0.1f, 0); //sets the X and Y offsets of the banner as a percentage of distance from the top left corner
		// Margins are set before the rule. The trailing 1 equals the number of rules passed, as in
		// every shown setRules call.
		admobScript.setRules (new AdmobVNTIS.Rules[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, 1); //the alignment rule to apply to the code (do not use both ALIGN_PARENT_LEFT and CENTER_HORIZONTAL together or both ALIGN_PARENT_RIGHT and CENTER_HORIZONTAL together)
	}
}

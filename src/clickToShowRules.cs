using UnityEngine;

public class clickToShowRules : MonoBehaviour {
	private AdmobVNTIS admobScript;
	
	void Start() {
		admobScript = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	
	/// <summary>
	/// Two rules are passed, so the count argument is 2. Keep it equal to the array length if rules
	/// change.
	/// </summary>
	void OnMouseDown() {
		//quickly changes the banner location
		admobScript.setRules (new AdmobVNTIS.Rules[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, 2); //the alignment rule to apply to the code (do not use both ALIGN_PARENT_LEFT and CENTER_HORIZONTAL together or both ALIGN_PARENT_RIGHT and CENTER_HORIZONTAL together)
	}
}

// A stand-in for the AdmobMIRETRA banner plug-in: no ad is fetched; showing or hiding keeps a visible flag and prints one line.
using UnityEngine;

public class AdmobMIRETRA : MonoBehaviour {
	public bool visible;

	public void showBanner () {
		visible = true;
		print("AdmobMIRETRA banner shown");
	}
	public void hideBanner () {
		visible = false;
		print("AdmobMIRETRA banner hidden");
	}
}

// A stand-in for the AdmobMIRETRA interstitial plug-in: no ad is fetched; showing keeps a visible flag and prints one line.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour {
	public bool visible;

	public void showInterstitial () {
		visible = true;
		print("AdmobMIRETRA interstitial shown");
	}
}

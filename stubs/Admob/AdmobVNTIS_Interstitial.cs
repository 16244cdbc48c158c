// A stand-in for the AdmobVNTIS interstitial plug-in: no ad is fetched; showing keeps a visible flag and prints one line.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public bool visible;

	public void showInterstitial () {
		visible = true;
		print("AdmobVNTIS interstitial shown");
	}
}

// A stand-in for the AdmobVNTIS banner plug-in: no ad is fetched; showing or hiding keeps a visible flag and prints what would show.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
	public enum AdSize { SMART_BANNER }
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public AdSize AdvertisementSize;
	public bool visible;
	Rules[] rules = new Rules[0];
	float marginX, marginY;

	public void showBanner () {
		visible = true;
		print("AdmobVNTIS banner shown: " + AdvertisementSize + ", rules " + string.Join(" ", rules) + ", margins " + marginX + " " + marginY);
	}
	public void hideBanner () {
		visible = false;
		print("AdmobVNTIS banner hidden");
	}
	public void setMargins (float x, float y) {
		marginX = x;
		marginY = y;
		print("AdmobVNTIS margins " + x + " " + y);
	}
	public void setRules (Rules[] rules, int count) {
		this.rules = rules;
		print("AdmobVNTIS rules " + string.Join(" ", rules));
	}
}

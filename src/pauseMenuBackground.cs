/*
 * When the Menu key is pressed, it opens a pause overlay. It disables whichever sibling button
 * scripts are present, shows a smart banner ad centred vertically and fades in a full-screen
 * background. The background is drawn through a quarter-turn GUI matrix. Other scripts read show
 * and alpha to stay in step.
 */
using UnityEngine;

public class pauseMenuBackground : MonoBehaviour {
	public Texture2D backgroundTexture;
	public bool show;
	public float alpha;
	private Matrix4x4 normalMat;
	public GUISkin skin;
	private bool loaded;
	void Start() {
		// Screen may not be read in a field initializer, so the matrix is made here.
		normalMat = Matrix4x4.TRS(new Vector3(Screen.width,0), Quaternion.EulerAngles(new Vector3(0,0,Mathf.PI / 2)), Vector3.one);
		alpha = 0;
		if(Application.platform == RuntimePlatform.Android && !loaded) {
			loaded = true;
		}
	}
	
	void Update() {
		// The show guard stops a repeated press from redoing the setup while the overlay is open.
		if(Input.GetKeyDown (KeyCode.Menu) && !show) {
			show = true;
			if(GetComponent<signGUI>() != null) {
				GetComponent<signGUI>().enabled = false;
			}
			if(GetComponent<rotateCameraButton>() != null) {
				GetComponent<rotateCameraButton>().enabled = false;
			}
			if(GetComponent<prevNextButton>() != null) {
				GetComponent<prevNextButton>().enabled = false;
			}
			if(GetComponent<pauseMenuPause>() != null) {
				GetComponent<pauseMenuPause>().enabled = false;
			}
			AdmobVNTIS admobScript = GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS") as AdmobVNTIS;
			admobScript.AdvertisementSize = AdmobVNTIS.AdSize.SMART_BANNER;
			admobScript.setRules (new AdmobVNTIS.Rules[] { AdmobVNTIS.Rules.CENTER_VERTICAL }, 1);
			admobScript.showBanner ();
		}
	}
	void OnGUI() {
		GUI.depth = 11;
		GUI.skin = skin;
		GUI.matrix = normalMat;
		if(show) {
			if(alpha != 1) {
				// alpha eases from 0 toward 1 for the fade-in.
				alpha = Mathf.Lerp(alpha, 1, Time.deltaTime);
			}
			GUI.skin.box.normal.background = backgroundTexture;
			GUI.backgroundColor = new Color(1,1,1,alpha);
			// The quarter-turn matrix maps GUI x down the screen, so the box takes Screen.height
			// as its width and Screen.width as its height.
			GUI.Box (new Rect(0, 0, Screen.height, Screen.width), string.Empty);
		}
	}
}

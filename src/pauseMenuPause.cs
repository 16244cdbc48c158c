/*
 * Draws the pause button while the menu is hidden and opens the menu when it is pressed. Pressing
 * either copy sets pauseMenuBackground's show flag, shows the AdmobMIRETRA banner on Android, and
 * disables the in-game controls and this component; pauseMenuButton's resume re-enables them.
 */
using UnityEngine;

public class pauseMenuPause : MonoBehaviour {

	private pauseMenuBackground manager;
	private Texture2D		pauseTexture;
	
	private Vector2			mouse;

	/// <summary>
	/// The button width is 100/1000 of Screen.height, and its centre sits at 115/1000 along the GUI
	/// x axis.
	/// </summary>
	private float pauseButtonSize	= 100.0f/1000.0f;
	private float pauseXRat			= 115.0f/1000.0f;
	private float left;
	private float top;
	private float width;
	private float height;
		
	private Matrix4x4		normalMatrix;
	private Matrix4x4		rotatedMatrix;
	
	private GUISkin			pauseButtonSkin;
	
	void Start () {
		this.manager		= GetComponent<pauseMenuBackground>();
		this.pauseTexture	= Resources.Load<Texture2D>("guiTexture/pause");
		this.pauseButtonSkin = Resources.Load<GUISkin>("skin/pauseButton");

		normalMatrix	= Matrix4x4.TRS(new Vector3(Screen.width, 0, 0), Quaternion.EulerAngles(new Vector3(0, 0, 90.0f*Mathf.Deg2Rad)), Vector3.one);
		rotatedMatrix	= Matrix4x4.TRS(new Vector3(0, Screen.height, 0), Quaternion.EulerAngles(new Vector3(0, 0, 270.0f*Mathf.Deg2Rad)), Vector3.one);

	}
	
	void OnGUI () 
	{
		GUI.depth = 10;
		GUI.skin = this.pauseButtonSkin;

		// Example with Screen.height 800: width 80, height 80 * 0.36 = 28.8, left 92 - 40 = 52 and
		// top 0, giving a flat button at the start of the GUI y axis.
		this.width					= Screen.height * this.pauseButtonSize;
		this.height					= this.width*0.36f;
		this.left					= Screen.height * this.pauseXRat - this.width/2;
		this.top					= 0;

		if(!this.manager.show)
		{
			// These are set on every call without the comparison the menu buttons make before
			// writing.
			GUI.skin.button.normal.background = this.pauseTexture;
			GUI.skin.button.hover.background 	= this.pauseTexture;
			GUI.skin.button.active.background 	= this.pauseTexture;

			GUI.matrix = normalMatrix;
			if (GUI.Button(new Rect(this.left, this.top, this.width, this.height), string.Empty))
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					AdmobMIRETRA admobMIRETRA = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA>();
					admobMIRETRA.showBanner();
				}
				
				this.manager.show = true;
				if(GetComponent<signGUI>() != null){ GetComponent<signGUI>().enabled = false; }
				if(GetComponent<rotateCameraButton>() != null){ GetComponent<rotateCameraButton>().enabled = false; }
				if(GetComponent<prevNextButton>() != null){ GetComponent<prevNextButton>().enabled = false; }
				// Once disabled, this component's OnGUI stops running, so the pause button
				// vanishes until pauseMenuButton re-enables it.
				this.enabled = false;
			}

			GUI.matrix = rotatedMatrix;
			if (GUI.Button(new Rect(this.left, this.top, this.width, this.height), string.Empty))
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					AdmobMIRETRA admobMIRETRA = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA>();
					admobMIRETRA.showBanner();
				}
				
				this.manager.show = true;
				if(GetComponent<signGUI>() != null){ GetComponent<signGUI>().enabled = false; }
				if(GetComponent<rotateCameraButton>() != null){ GetComponent<rotateCameraButton>().enabled = false; }
				if(GetComponent<prevNextButton>() != null){ GetComponent<prevNextButton>().enabled = false; }
				this.enabled = false;
			}
		}
	}
}

/*
 * Draws the pause menu's resume, mute and restart buttons while the shared pauseMenuBackground
 * reports show. Start loads the textures and skin and fixes each button's rect once. OnGUI then
 * draws every button twice, through normalMatrix and rotatedMatrix, so the controls appear on both
 * sides of the screen. Resume hides the menu and re-enables the pause button and the in-game
 * controls that pauseMenuPause switched off. Mute flips the stored "mute" setting, and restart
 * clears the level's saved flag and reloads the scene.
 */
using UnityEngine;

public class pauseMenuButton : MonoBehaviour {

	
	// Resume Button
	private pauseMenuBackground	manager;
	private Texture2D			resumeTexture;
	private GUISkin				resumeButtonSkin;
	private float				left;
	private float				top;
	private float				width;
	private float				height;
	/// <summary>
	/// Layout ratios in thousandths. x is the button centre along the GUI x axis, y is measured
	/// back from the far end of the GUI y axis, and z is the square's side; Start multiplies all
	/// three by Screen.width.
	/// </summary>
	private Vector3 			resumeRat = new Vector3(100.0f/1000.0f, 100.0f/1000.0f, 100.0f/1000.0f);
	
	// Mute Settings Button
	private Texture2D[]			muteTexture = new Texture2D[2];
	private GUISkin				muteButtonSkin;
	/// <summary>
	/// Same layout as resumeRat with the centre moved to 225/1000, so with Screen.width 1000 the
	/// mute square spans x 175 to 275, next to resume's 50 to 150.
	/// </summary>
	private Vector3 			muteRat = new Vector3(225.0f/1000.0f, 100.0f/1000.0f, 100.0f/1000.0f);
	private float				muteButtonLeft;
	private float				muteButtonTop;
	private float				muteButtonWidth;
	private float				muteButtonHeight;
	
	// Restart Button
	private Texture2D			restartTexture;
	private GUISkin				restartButtonSkin;
	/// <summary>
	/// Centre at 350/1000, the third square in the row; with Screen.width 1000 it spans x 300 to
	/// 400 at the same top as the other two.
	/// </summary>
	private Vector3 			restartRat = new Vector3(350.0f/1000.0f, 100.0f/1000.0f, 100.0f/1000.0f);
	private float				restartButtonLeft;
	private float				restartButtonTop;
	private float				restartButtonWidth;
	private float				restartButtonHeight;

	/// <summary>
	/// normalMatrix maps a GUI point (x, y) to screen (Screen.width - y, x), and rotatedMatrix maps
	/// it to (y, Screen.height - x). The two results sum to (Screen.width, Screen.height), so a
	/// rect drawn through both lands twice, turned 180 degrees about the screen centre.
	/// </summary>
	private Matrix4x4			normalMatrix;
	private Matrix4x4			rotatedMatrix;

	void Start ()
	{
		// Quaternion.EulerAngles takes radians, hence the Deg2Rad factor.
		normalMatrix	= Matrix4x4.TRS(new Vector3(Screen.width, 0, 0), Quaternion.EulerAngles(new Vector3(0, 0, 90.0f*Mathf.Deg2Rad)), Vector3.one);
		rotatedMatrix	= Matrix4x4.TRS(new Vector3(0, Screen.height, 0), Quaternion.EulerAngles(new Vector3(0, 0, 270.0f*Mathf.Deg2Rad)), Vector3.one);

		// OnGUI dereferences manager without a check, so pauseMenuBackground must be on the same
		// GameObject.
		this.manager			= GetComponent<pauseMenuBackground>();
		
		this.resumeTexture	  	= Resources.Load<Texture2D>("guiTexture/resumeButton");
		this.resumeButtonSkin	= Resources.Load<GUISkin>("skin/pauseButton");
		
		// Worked example with Screen.width 1000: width and height are 100, left is 100 - 50 = 50,
		// and top is 1000 * 0.9 - 50 = 850.
		this.width				= Screen.width * resumeRat.z;
		this.height				= this.width;
		this.left				= Screen.width * resumeRat.x - this.width/2;
		this.top				= Screen.width * (1.0f - resumeRat.y) - this.width/2;

		for(int i = 0 ; i < muteTexture.Length ; i++)
		{
			this.muteTexture[i]	= Resources.Load<Texture2D>("guiTexture/mute"+i);
		}
		
		this.muteButtonSkin		= Resources.Load<GUISkin>("skin/pauseButton");
		
		this.muteButtonWidth	= Screen.width * muteRat.z;
		this.muteButtonHeight	= this.muteButtonWidth;
		this.muteButtonLeft		= Screen.width * muteRat.x - this.muteButtonWidth/2;
		this.muteButtonTop		= Screen.width * (1.0f - muteRat.y) - this.muteButtonWidth/2;
		
		this.restartTexture	  	= Resources.Load<Texture2D>("guiTexture/restart");
		this.restartButtonSkin	= Resources.Load<GUISkin>("skin/pauseButton");
		
		this.restartButtonWidth	= Screen.width * restartRat.z;
		this.restartButtonHeight	= this.restartButtonWidth;
		this.restartButtonLeft		= Screen.width * restartRat.x - this.restartButtonWidth/2;
		this.restartButtonTop		= Screen.width * (1.0f - restartRat.y) - this.restartButtonWidth/2;
	}
	
	void OnGUI ()
	{
		// Nothing is drawn here while the menu is hidden; pauseMenuPause draws the pause button in
		// that state.
		if(this.manager.show)
		{
			// Lower depth draws on top, so depth 7 places these buttons over pauseMenuFrame's
			// backdrop at depth 8.
			GUI.depth = 7;
			GUI.skin = this.resumeButtonSkin;
			
			// All three buttons draw with the skin's single button style, so its backgrounds are
			// swapped to this button's texture before drawing. The comparison skips the write when
			// they already match.
			if(GUI.skin.button.normal.background != this.resumeTexture)
			{
				GUI.skin.button.normal.background 	= this.resumeTexture;
				GUI.skin.button.hover.background 	= this.resumeTexture;
				GUI.skin.button.active.background 	= this.resumeTexture;
			}

			// The same rect is tested once per matrix, and either copy triggers the resume.
			GUI.matrix = normalMatrix;
			if (GUI.Button(new Rect(this.left, this.top, this.width , this.height), string.Empty))
			{
				// With show false, this component, pauseMenuFrame and pauseMenuMiniBoard stop
				// drawing their menu parts on the next OnGUI. Alpha 0 resets the fade value that
				// pauseMenuFrame multiplies into its colours.
				this.manager.show	= false;
				this.manager.alpha	= 0.0f;

				// On Android the AdmobMIRETRA component is looked up by object name on every press
				// and its banner hidden.
				if(Application.platform == RuntimePlatform.Android)
				{
					AdmobMIRETRA admobMIRETRA = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA>();
					admobMIRETRA.hideBanner();
				}
				// Re-enables the components that pauseMenuPause disabled, including pauseMenuPause
				// itself, so the pause button reappears. Each one is skipped when it is not
				// attached.
				if(GetComponent<pauseMenuPause>() != null){ GetComponent<pauseMenuPause>().enabled = true; }
				if(GetComponent<signGUI>() != null){ GetComponent<signGUI>().enabled = true; }
				if(GetComponent<rotateCameraButton>() != null){ GetComponent<rotateCameraButton>().enabled = true; }
				if(GetComponent<prevNextButton>() != null){ GetComponent<prevNextButton>().enabled = true; }
			}
			
			GUI.matrix = rotatedMatrix;
			if (GUI.Button(new Rect(this.left, this.top, this.width , this.height), string.Empty))
			{
				this.manager.show	= false;
				this.manager.alpha	= 0.0f;

				if(Application.platform == RuntimePlatform.Android)
				{
					AdmobMIRETRA admobMIRETRA = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA>();
					admobMIRETRA.hideBanner();
				}
				if(GetComponent<pauseMenuPause>() != null){ GetComponent<pauseMenuPause>().enabled = true; }
				if(GetComponent<signGUI>() != null){ GetComponent<signGUI>().enabled = true; }
				if(GetComponent<rotateCameraButton>() != null){ GetComponent<rotateCameraButton>().enabled = true; }
				if(GetComponent<prevNextButton>() != null){ GetComponent<prevNextButton>().enabled = true; }
			}
			
			GUI.skin = this.muteButtonSkin;
			
			// The stored "mute" value indexes muteTexture directly, so it must be 0 or 1; the
			// toggle below only ever writes those two values.
			if(GUI.skin.button.normal.background != this.muteTexture[PlayerPrefs.GetInt("mute")])
			{
				GUI.skin.button.normal.background = this.muteTexture[PlayerPrefs.GetInt("mute")];
				GUI.skin.button.hover.background = this.muteTexture[PlayerPrefs.GetInt("mute")];
				GUI.skin.button.active.background = this.muteTexture[PlayerPrefs.GetInt("mute")];
			}

			GUI.matrix = normalMatrix;
			if (GUI.Button(new Rect(this.muteButtonLeft, this.muteButtonTop, this.muteButtonWidth , this.muteButtonHeight), string.Empty))
			{
				// Any stored value other than 1, including the 0 that GetInt returns for an unset
				// key, becomes 1.
				if(PlayerPrefs.GetInt("mute")==1)
				{
					PlayerPrefs.SetInt("mute", 0);
				}
				else
				{
					PlayerPrefs.SetInt("mute", 1);
				}
			}
			
			GUI.matrix = rotatedMatrix;
			if (GUI.Button(new Rect(this.muteButtonLeft, this.muteButtonTop, this.muteButtonWidth , this.muteButtonHeight), string.Empty))
			{
				if(PlayerPrefs.GetInt("mute")==1)
				{
					PlayerPrefs.SetInt("mute", 0);
				}
				else
				{
					PlayerPrefs.SetInt("mute", 1);
				}
			}
			
			GUI.depth = 7;
			GUI.skin = this.restartButtonSkin;
			
			if(GUI.skin.button.normal.background != this.restartTexture)
			{
				GUI.skin.button.normal.background 	= this.restartTexture;
				GUI.skin.button.hover.background 	= this.restartTexture;
				GUI.skin.button.active.background 	= this.restartTexture;
			}

			GUI.matrix = normalMatrix;
			if (GUI.Button(new Rect(this.restartButtonLeft, this.restartButtonTop, this.restartButtonWidth , this.restartButtonHeight), string.Empty))
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					AdmobMIRETRA admobMIRETRA = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA>();
					admobMIRETRA.hideBanner();
				}
				
				// Writes 0 to the key made of the current scene name followed by "Saved", before
				// the reload.
				PlayerPrefs.SetInt(Application.loadedLevelName + "Saved", 0);
				
				// Reloading the current scene index restarts it, so Start runs again on these
				// components.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			GUI.matrix = rotatedMatrix;
			if (GUI.Button(new Rect(this.restartButtonLeft, this.restartButtonTop, this.restartButtonWidth , this.restartButtonHeight), string.Empty))
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					AdmobMIRETRA admobMIRETRA = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA>();
					admobMIRETRA.hideBanner();
				}
				
				PlayerPrefs.SetInt(Application.loadedLevelName + "Saved", 0);
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}

/*
 * Draws a single undo button, twice through the opposed matrices, that steps the game back one
 * turn. Awake caches whichever game manager components sit on this GameObject. A press calls the
 * matching static PrevTurn routine in functions for each manager found.
 */
using UnityEngine;

public class prevNextButton : MonoBehaviour {
	thChessManager thChessManager;
	neebManager neebManager;
	othelloManager othelloManager;
	manager manager;

	private	Matrix4x4 normalMatrix;
	private	Matrix4x4 rotatedMatrix;
	private GUISkin				skin;
	
	private float				left;
	private float				top;
	private float				width;
	
	void Awake()
	{
		skin				= Resources.Load<GUISkin>("skin/prevButton");

		this.manager			= GetComponent<manager>();
		this.thChessManager		= GetComponent<thChessManager>();
		this.neebManager		= GetComponent<neebManager>();
		this.othelloManager		= GetComponent<othelloManager>();

		normalMatrix	= Matrix4x4.TRS(new Vector3(Screen.width, 0, 0), Quaternion.EulerAngles(new Vector3(0, 0, 90.0f*Mathf.Deg2Rad)), Vector3.one);
		rotatedMatrix	= Matrix4x4.TRS(new Vector3(0, Screen.height, 0), Quaternion.EulerAngles(new Vector3(0, 0, 270.0f*Mathf.Deg2Rad)), Vector3.one);

		// The square's side is 4% of Screen.height, centred at 5% along the GUI x axis and halfway
		// along the GUI y axis. With Screen.height 800 and Screen.width 1280 that is a 32 square
		// at left 24, top 624.
		this.width					= Screen.height*0.04f;
		this.left					= Screen.height*0.05f - this.width/2;
		this.top					= Screen.width*0.5f - this.width/2;
	}
	
	void OnGUI ()
	{
		GUI.skin = skin;
		GUI.depth	= 20;

		GUI.matrix = normalMatrix;
		if (GUI.Button(new Rect(this.left, this.top, this.width , this.width), string.Empty))
		{
			// The checks are independent, so each attached manager type gets its own PrevTurn call
			// from one press.
			if(this.manager != null)
			{
				functions.PrevTurn();
			}
			if(this.thChessManager != null)
			{
				functions.thChess_PrevTurn();
			}
			if(this.neebManager != null)
			{
				functions.neeb_PrevTurn();
			}
			if(this.othelloManager != null)
			{
				functions.othello_PrevTurn();
			}
		}
		
		GUI.matrix = rotatedMatrix;
		if (GUI.Button(new Rect(this.left, this.top, this.width , this.width), string.Empty))
		{
			if(this.manager != null)
			{
				functions.PrevTurn();
			}
			if(this.thChessManager != null)
			{
				functions.thChess_PrevTurn();
			}
			if(this.neebManager != null)
			{
				functions.neeb_PrevTurn();
			}
			if(this.othelloManager != null)
			{
				functions.othello_PrevTurn();
			}
		}
	}
}

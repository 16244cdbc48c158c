/*
 * Shows a thumbnail of the current board style in the pause menu and cycles the board's material
 * when pressed. Start reads the number of styles from the "miniBoardNum" preference and loads one
 * thumbnail and one material per index. OnGUI draws the button through both matrices. A press
 * advances "boardColor", wraps it, and applies the matching materials to scene objects found by
 * name.
 */
using UnityEngine;

public class pauseMenuMiniBoard : MonoBehaviour {

	private pauseMenuBackground manager;
	
	private Texture2D[]		texture;
	private Material[]		mat;
	
	public GUISkin			skin;
	/// <summary>
	/// Centre at x 100/1000 and 900/1000 back from the far end, near the start of the GUI y axis.
	/// With Screen.width 1000 the rect is 100 square at left 50, top 50, opposite the pause
	/// buttons' top of 850.
	/// </summary>
	private Vector3 		miniBoardRat = new Vector3(100.0f/1000.0f, 900.0f/1000.0f, 100.0f/1000.0f);
	private float			left;
	private float			top;
	private float			width;
	private float			height;
	private int				miniBoardNum;

	private Matrix4x4		normalMatrix;
	private Matrix4x4		rotatedMatrix;

	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, which leaves both arrays empty.
		miniBoardNum = PlayerPrefs.GetInt("miniBoardNum");
		texture = new Texture2D[miniBoardNum];
		mat   = new Material[miniBoardNum];
		
		this.manager		= GetComponent<pauseMenuBackground>();
		
		for(int i = 0; i < miniBoardNum ; i++)
		{
			// Thumbnails and materials pair by index: miniBoard/mini{i} shows the style that
			// miniBoard/board{i} applies.
			texture[i] = Resources.Load<Texture2D>("miniBoard/mini" + i);
			mat[i] = Resources.Load<Material>("miniBoard/board" + i);
		}

		skin				= Resources.Load<GUISkin>("skin/miniBoard");

		normalMatrix	= Matrix4x4.TRS(new Vector3(Screen.width, 0, 0), Quaternion.EulerAngles(new Vector3(0, 0, 90.0f*Mathf.Deg2Rad)), Vector3.one);
		rotatedMatrix	= Matrix4x4.TRS(new Vector3(0, Screen.height, 0), Quaternion.EulerAngles(new Vector3(0, 0, 270.0f*Mathf.Deg2Rad)), Vector3.one);

		width				= Screen.width * miniBoardRat.z;
		height				= width;
		left				= Screen.width * miniBoardRat.x - width/2;
		top					= Screen.width * (1.0f - miniBoardRat.y) - width/2;
	}
	
	void OnGUI ()
	{
		// The layout is recomputed on every OnGUI call from Screen.width, while the matrices keep
		// the values Start gave them.
		width				= Screen.width * miniBoardRat.z;
		height				= width;
		left				= Screen.width * miniBoardRat.x - width/2;
		top					= Screen.width * (1.0f - miniBoardRat.y) - width/2;

		GUI.depth = 7;
		GUI.skin = this.skin;
		
		if(this.manager.show)
		{
			// The stored "boardColor" must lie between 0 and miniBoardNum - 1 to index texture;
			// the wrap below keeps presses inside that range.
			if(GUI.skin.button.normal.background != this.texture[PlayerPrefs.GetInt("boardColor")])
			{
				GUI.skin.button.normal.background = this.texture[PlayerPrefs.GetInt("boardColor")];
				GUI.skin.button.hover.background = this.texture[PlayerPrefs.GetInt("boardColor")];
				GUI.skin.button.active.background = this.texture[PlayerPrefs.GetInt("boardColor")];
			}
			
			GUI.matrix = normalMatrix;
			if (GUI.Button(new Rect(this.left, this.top, this.width , this.height), string.Empty))
			{
				// Increment, then wrap: with 3 styles, 2 becomes 3, which equals miniBoardNum and
				// resets to 0.
				PlayerPrefs.SetInt("boardColor", PlayerPrefs.GetInt("boardColor") + 1);
				if(PlayerPrefs.GetInt("boardColor") == miniBoardNum)
				{
					PlayerPrefs.SetInt("boardColor", 0);
				}
				GameObject.Find("board").renderer.material = this.mat[PlayerPrefs.GetInt("boardColor")];
				
				// Only sideBoardL is checked, so when it exists sideBoardR must exist too. Both
				// get the sideBoard material for the new index, loaded on each press rather than
				// cached.
				if(GameObject.Find("sideBoardL") != null)
				{
					GameObject.Find("sideBoardL").renderer.material = Resources.Load<Material>("miniBoard/sideBoard" + PlayerPrefs.GetInt("boardColor"));
					GameObject.Find("sideBoardR").renderer.material = Resources.Load<Material>("miniBoard/sideBoard" + PlayerPrefs.GetInt("boardColor"));
				}
			}
			
			GUI.matrix = rotatedMatrix;
			if (GUI.Button(new Rect(this.left, this.top, this.width , this.height), string.Empty))
			{
				PlayerPrefs.SetInt("boardColor", PlayerPrefs.GetInt("boardColor") + 1);
				if(PlayerPrefs.GetInt("boardColor") == miniBoardNum)
				{
					PlayerPrefs.SetInt("boardColor", 0);
				}
				GameObject.Find("board").renderer.material = this.mat[PlayerPrefs.GetInt("boardColor")];
				
				if(GameObject.Find("sideBoardL") != null)
				{
					GameObject.Find("sideBoardL").renderer.material = Resources.Load<Material>("miniBoard/sideBoard" + PlayerPrefs.GetInt("boardColor"));
					GameObject.Find("sideBoardR").renderer.material = Resources.Load<Material>("miniBoard/sideBoard" + PlayerPrefs.GetInt("boardColor"));
				}	
			}
		}
	}
}

/*
 * While the pause overlay shows, draws a strip of board thumbnails and loads a board's scene when
 * it is tapped without sliding. The strip offset boardPosY moves with the arrow keys or a drag in
 * this instance's half of the screen, where flip picks the half and the rotation. Otherwise the
 * strip eases onto the nearest thumbnail.
 */
using UnityEngine;

public class pauseMenuBoard : MonoBehaviour {
	private pauseMenuBackground manager;
	public bool flip;
	private float nameRat = 0.075f;
	private float nameSizeRat = 0.1f;
	private Vector3 boardRat = new Vector3(0.27f, 0.5f, 0.4f);
	private float dist = 1.2f;
	private Texture2D[] boardSelectTexture;
	private Texture2D[] boardName;
	public GUISkin skin;
	private float left;
	private float top;
	private float width;
	private float height;
	public float boardPosY;
	private bool touching;
	private Vector2 mouse;
	private Vector2 mouse1;
	private Vector2 mouse2;
	private Vector2 mouseDown;
	private Vector2 mouseUp;
		
		
	private float nearestVal;
	private int nearestDex;
	private Matrix4x4 normalMatrix;
	private Matrix4x4 rotatedMatrix;
	void Start () {
		manager = GetComponent<pauseMenuBackground>();
		normalMatrix = Matrix4x4.TRS(new Vector3(Screen.width,0), Quaternion.EulerAngles(new Vector3(0,0,Mathf.PI / 2)), Vector3.one);
		rotatedMatrix = Matrix4x4.TRS(new Vector3(0,Screen.height), Quaternion.EulerAngles(new Vector3(0,0,Mathf.PI * 1.5f)), Vector3.one);
		boardSelectTexture = new Texture2D[PlayerPrefs.GetInt ("boardNum")];
		boardName = new Texture2D[PlayerPrefs.GetInt ("boardNum")];
		for(int i = 0; i < PlayerPrefs.GetInt ("boardNum"); i++) {
			// Index 7 gives "007", so the textures load as board007 and name007.
			string number = i.ToString("000");
			boardSelectTexture[i] = Resources.Load<Texture2D>("boardTexture/board" + number);
			boardName[i] = Resources.Load<Texture2D>("boardTexture/name" + number);
		}
	}
	
	void OnGUI() {
		GUI.depth = 9;
		GUI.skin = skin;
		top = 0;
		if(manager.show) {
			if(Input.GetKey ("up") || Input.GetKey("left")) {
				boardPosY -= (Screen.width * .85f) * Time.deltaTime;
			}
			if(Input.GetKey("down") || Input.GetKey("right")) {
				boardPosY += (Screen.width * .85f) * Time.deltaTime;
			}
			if(manager.alpha != 1 || GUI.backgroundColor != Color.white) {
				GUI.backgroundColor = new Color(1,1,1,manager.alpha);
			}
			
			
			// The previous positions are shifted before the new read, so the drag step compares
			// against last frame.
			mouse2 = mouse1; //VECTOR2 POS 2
			mouse1 = mouse; //VECTOR2 POS 1
			mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); //VECTOR2 POS
			if(flip) {
				GUI.matrix = rotatedMatrix;
			}
			else {
				GUI.matrix = normalMatrix;
			}
			
			// Sizes use Screen.width and positions use Screen.height because the GUI matrix swaps
			// the axes.
			width = boardRat.z * Screen.width;
			height = width;
			left = (Screen.height * boardRat.x) - (width/2);
			top = boardPosY + (Screen.width * boardRat.y);
			Rect boxRect;
			int num = 0;
			if(!flip) {
				boxRect = new Rect(0,0,Screen.width,Screen.height/2);
				num = -1;
			}
			else {
				boxRect = new Rect(0,Screen.height * 0.5f,Screen.width,Screen.height * 0.5f);
				num = 1;
			}
			if(boxRect.Contains(mouse) && Input.touches.Length != 0) {
				// On first contact the history is set to the current point, so the drag starts
				// with no jump.
				if(!touching) {
					touching = true;
					mouse1 = mouse;
					mouse2 = mouse1;
					mouseDown = mouse;
				}
				else {
					mouseUp = mouse;
				}
				// num reverses the direction for the flipped half, whose GUI is turned the other
				// way.
				boardPosY += num * (mouse.x - mouse1.x)*1.6f;
			}
			else {
				nearestVal = Mathf.Infinity;
				nearestDex = 0;
				for(int i = 0; i < boardSelectTexture.Length; i++) {
					// This reduces to |boardPosY + i·width·dist|; with width 100, dist 1.2 and
					// boardPosY −130, the offsets are 130, 10 and 110, so index 1 wins and the
					// target is −120.
					float offset = Mathf.Abs((Screen.width * boardRat.y) - (boardPosY + (Screen.width * boardRat.y) + i* width * dist));
					if(offset <= nearestVal) {
						nearestVal = offset;
						nearestDex = i;
					}
					
				}
				boardPosY = Mathf.Lerp(boardPosY, -nearestDex * width * dist, Time.deltaTime*2);
				touching = false;
			}
			
			for(int i = 0; i < boardSelectTexture.Length; i++) {
				top = boardPosY + (Screen.width * boardRat.y) + i*width*dist - width/2;
				GUI.skin.button.normal.background = boardSelectTexture[i];
				GUI.skin.button.hover.background = boardSelectTexture[i];
				GUI.skin.button.active.background = boardSelectTexture[i];
				// A tap counts only if the touch moved less than 2% of the screen width.
				if(GUI.Button( new Rect(left, top, width, height), string.Empty) && Vector3.Distance (mouseDown,mouseUp) < Screen.width * 0.02f) {
					//IF TOUCHING AND NOT SLIDING
					if(Application.platform == RuntimePlatform.Android) {
						AdmobVNTIS admobScript = GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS") as AdmobVNTIS;
						
						admobScript.hideBanner ();
					}
					// Scene index is i + 1; re-entering the current board first sets its Saved
					// preference to 0.
					if(i + 1 == Application.loadedLevel) {
						PlayerPrefs.SetInt (Application.loadedLevelName + "Saved", 0);
					}
					Application.LoadLevel (i + 1);
				}
				GUI.skin.box.normal.background = boardName[i];
				float nameWidth = Screen.height * nameSizeRat;
				// Keeps the texture's aspect, so a 200×50 name at width 48 is 12 high.
				float nameHeight = nameWidth * (boardName[i].height /(float)boardName[i].width);
				float nameLeft = (Screen.height * nameRat) - (nameWidth/2);
				float nameTop = top - (nameHeight/2) + height/2;
				GUI.Box(new Rect(nameLeft, nameTop, nameWidth, nameHeight), string.Empty);
			}
		}
	}
}

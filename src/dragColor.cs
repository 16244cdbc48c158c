/*
 * While this object is pressed, a ring of colour buttons appears around it, and moving the pointer
 * over one recolours every chip. Pressing copies this object's colour to the manager and starts
 * the ring at a screen-wide radius. OnGUI then eases the radius in and, if rotateGUI is set,
 * unwinds a full turn.
 */
using UnityEngine;

public class dragColor : MonoBehaviour {
	public freeBoardManager manager; //the boardmanager script
	public GameObject[] chips; //the chips in this level
	public Color[] color; //the different type of chips
	public GUISkin skin;
	public bool rotateGUI;
	private Vector2 startPos;
	private float dist;
	private float size;
	private float radias = 0.1f;
	private float sizeRat = 0.045f;
	private float rot;
	private Vector2 mouse;
	public bool show;
	
	void Start() {
		dist = Screen.width * radias;
		size = Screen.width * sizeRat;
	}
	
	
	void OnMouseDown() {
		if(manager.color != renderer.material.color) {
			manager.color = renderer.material.color;
		}
		// GUI y runs downward, so the screen-space y is flipped to centre the ring on the object.
		startPos = new Vector2(Camera.main.WorldToScreenPoint (transform.position).x, Screen.height - Camera.main.WorldToScreenPoint (transform.position).y);
		show = true;
		dist = Screen.width;
		if(!rotateGUI) rot = 0;
		else rot = Mathf.PI * 2;
	}
	
	void OnMouseUp() {
		show = false;
	}
	
	void OnGUI() {
		GUI.depth = 100;
		if(Mathf.Abs(dist - (Screen.width * radias)) > 1 || rot > 0.1f) {
			dist = Mathf.Lerp(dist, Screen.width * radias, Time.deltaTime * 3);
			if(rotateGUI) rot = Mathf.Lerp(rot, 0, Time.deltaTime);
		}
		if(show) {
				GUI.depth = 10;
				GUI.skin = skin;
				mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				for(int j = 0; j < color.Length; j++) {
					
					// Button j sits at angle 2π·j/n + rot, so with 4 colours and rot 0 they fall
					// at 0°, 90°, 180° and 270°. Half the size is subtracted to centre each
					// button.
					float left = startPos.x + (dist * Mathf.Cos ((Mathf.PI * 2) / color.Length * j + rot)) - (size/2);
					float top = startPos.y + (dist * Mathf.Sin ((Mathf.PI * 2) / color.Length * j + rot)) - (size/2);
					GUI.backgroundColor = color[j];
					GUI.color = color[j];
					GUI.contentColor = color[j];
					GUI.Button(new Rect (left, top, size, size), string.Empty);
					// Hovering, not clicking, selects a colour; the manager check stops the chips
					// re-bumping each frame over the same button.
					if(new Rect(left, top, size, size).Contains(mouse) && manager.color != color[j]) {
						manager.color = color[j];
						for(int i = 0; i < chips.Length; i++) {
							chips[i].renderer.material.color = manager.color;
							chips[i].animation.Stop ("bump");
							chips[i].animation.Play ("bump");
						}
					}
				}
		}
	}
}

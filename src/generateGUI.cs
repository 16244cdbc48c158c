/*
 * Draws a bottom-right toggle button with a list of scene-loading buttons stacked above it. The
 * list slides up while the pointer is over the toggle or the list, or while the toggle is on, and
 * otherwise sinks off screen.
 */
using UnityEngine;

public class generateGUI : MonoBehaviour {
	public float SizeX = 0.3f;
	public float SizeY = 0.08f;
	public string[] menu;
	public GUISkin skin;
	private float sizeX;
	private float sizeY;
	private float highestPos;
	private float lowestPos;
	private float yPos;
	private Vector2 mouse;
	public bool show;
	public string word = "Generate";
	void Start() {
		sizeX = Screen.width * SizeX;
		sizeY = Screen.height * SizeY;
		// Leaves room for every entry plus the toggle; with 3 entries and sizeY 40 on a 480 screen
		// this is 480 − 160 = 320.
		highestPos = Screen.height - (sizeY * (menu.Length + 1));
		lowestPos = Screen.height;
		yPos = lowestPos;
	}
	
	
	void OnGUI() {
		GUI.skin = skin;
		mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		for(int i = 0; i < menu.Length; i++) {
			if(GUI.Button(new Rect(Screen.width - sizeX, yPos + (i * sizeY), sizeX, sizeY), menu[i])) {
				Application.LoadLevel (menu[i]);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width - sizeX, Screen.height - sizeY, sizeX, sizeY), word)) {
			show = !show;
		}
		
		if(new Rect(Screen.width - sizeX, Screen.height - sizeY, sizeX, sizeY).Contains(mouse) 
			|| new Rect(Screen.width - sizeX, yPos - sizeY, sizeX, Screen.height).Contains(mouse)
			|| show) {
			// Lerp by deltaTime closes a fraction of the gap each frame, so the slide eases out.
			yPos = Mathf.Lerp(yPos, highestPos, Time.deltaTime);
		}
		else {
			yPos = Mathf.Lerp(yPos, lowestPos, Time.deltaTime);
		}
	}
}

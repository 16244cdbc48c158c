/*
 * Keeps a splash overlay alive across scene loads, waits waitTime seconds, fades its tint from
 * black to nearly white, then to transparent, and destroys itself. OnGUI draws two boxes around a
 * logo button in the bottom-right corner.
 */
using UnityEngine;

public class splashScreen : MonoBehaviour {

	public float waitTime,appTime,disapTime;
	public GUISkin skin;
	public Texture2D logo,background;
	public float logoWidth = 0.25f;

	private float width;
	private Color nowColor;
	private bool apped;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		nowColor = Color.black;
		width = logoWidth * Screen.width;
	}

	// Update is called once per frame
	void Update () {
		waitTime -= Time.deltaTime;
		if (waitTime < 0) {
			if (!apped) {
				nowColor = Color.Lerp(nowColor,Color.white,Time.deltaTime/appTime);
				if (nowColor.r >= .95f) {
					apped = true;
				}
			} else {
				nowColor = Color.Lerp(nowColor,new Color(0,0,0,0),Time.deltaTime/disapTime);
				if (nowColor.a <= 0.01f) {
					Destroy(gameObject);
				}
			}
		}
	}

	void OnGUI () {
		GUI.skin = skin;
		GUI.skin.button.normal.background = logo;
		GUI.color = nowColor;
		GUI.Box ( new Rect(0,0,Screen.width,Screen.height - width),string.Empty );
		GUI.Box ( new Rect(0, Screen.height - width ,Screen.width - width * 1.25f , Screen.height),string.Empty );
		// On a 1000-pixel-wide screen with logoWidth 0.25, width is 250 and the logo button is
		// 312.5 by 250.
		GUI.Button ( new Rect(Screen.width - width * 1.25f,Screen.height - width,width * 1.25f,width),string.Empty );
	}
}

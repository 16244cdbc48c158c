/*
 * Keeps its object alive across scene loads and checks the pause menu's show flag each frame.
 */
using UnityEngine;
public class advertOnPause : MonoBehaviour {
	pauseMenuBackground menu;
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		this.menu=GameObject.Find("script").GetComponent("pauseMenuBackground") as pauseMenuBackground;
	}

	void Update ()
	{
		if(menu.show)
		{
		}
	}
}

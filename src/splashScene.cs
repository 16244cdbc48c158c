using UnityEngine;

public class splashScene : MonoBehaviour {

	void Start () {
		// Loads scene 1 right away; the splashScreen object survives the load because of
		// DontDestroyOnLoad.
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

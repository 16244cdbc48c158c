/*
 * Shared free-board state read by chips and squares; Awake keeps the app running in background and
 * stores fixed board counts.
 */
using UnityEngine;

public class freeBoardManager : MonoBehaviour {
	public GameObject selectedObj;
	public bool ready;
	public GameObject[] chipPref;
	public Color color;
	public int chipDex;
	void Awake(){
		Application.runInBackground=true;
		PlayerPrefs.SetInt("boardNum",8);
		PlayerPrefs.SetInt("miniBoardNum",4);
	}
}

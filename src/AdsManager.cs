/*
 * Keeps its object alive across scene loads and, on start, picks one of two ad ids at random.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	private string id = string.Empty;
	public static bool loaded = false;
	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
		// Integer Random.Range excludes 2, so this gives 0 or 1.
		if(Random.Range(0,2) == 1) {
			print("1");
			id = "YOUR_ADMOB_PUBLISHER_ID_1";
		}
		else {
			print("0");
			id = "YOUR_ADMOB_PUBLISHER_ID_2";
		}
		if(!loaded) {
			loaded = true;
		}
	}
}

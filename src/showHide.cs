/*
 * Fades this object's white material in or out: Start makes it transparent, then each frame alpha
 * eases toward 1 or 0 depending on show.
 */
using UnityEngine;

public class showHide : MonoBehaviour {
	public bool show;
	public float alpha;
	
	void Start () {
		renderer.material.color = new Color(1,1,1,0);
	}
	// Update is called once per frame
	void Update () {
		if (show) {
			if(alpha != 1) {
				alpha = Mathf.Lerp(alpha,1,Time.deltaTime*3);
			}
		} else {
			if(alpha != 0) {
				alpha = Mathf.Lerp(alpha,0,Time.deltaTime*3);
			}
		}
		renderer.material.color = new Color(1,1,1,alpha);
	}
}

/*
 * Each click flips show, plays the desk sound on layer 2 and restarts the slide; Update then eases
 * the object toward showPos or hidePos until it is within 0.1 units.
 */
using UnityEngine;

public class sideBoard : MonoBehaviour {


	public Vector3 showPos,hidePos;
	public bool show;
	public int speed = 3;

	private bool setPosition = true;

	void OnMouseDown () {
		show = !show;
		setPosition = false;
		myAudio.PlaySound("desk",2);
	}

	// Update is called once per frame
	void Update () {
		if (!setPosition) {
			if (show) {
				transform.position = Vector3.Lerp(transform.position,showPos,Time.deltaTime*speed);
				if(Vector3.Distance(transform.position,showPos) < 0.1f) {
					setPosition = true;
				}
			} else {
				transform.position = Vector3.Lerp(transform.position,hidePos,Time.deltaTime*speed);
				if(Vector3.Distance(transform.position,hidePos) < 0.1f) {
					setPosition = true;
				}
			}
		}
	}
}

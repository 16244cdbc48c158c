/*
 * Zooms the main orthographic camera out from size 1 until each object in area projects inside the
 * screen, checking them one after another over successive frames, then removes this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class camDist : MonoBehaviour {
	public GameObject[] area;
	public int zoomSpeed=5;
	// Use this for initialization
	void Start () {
		StartCoroutine("setOrtho");
	}
	IEnumerator setOrtho()
	{
		Camera.main.orthographicSize=1;
		for (int ct1=0;ct1<area.Length;)
		{
			// While the object's screen point lies past any edge, size grows by zoomSpeed per
			// second and the check repeats next frame; ct1 only advances once that object is
			// inside.
			while(Camera.main.WorldToScreenPoint(area[ct1].transform.position).x<0 || Camera.main.WorldToScreenPoint(area[ct1].transform.position).x>Screen.width || Camera.main.WorldToScreenPoint(area[ct1].transform.position).y<0 || Camera.main.WorldToScreenPoint(area[ct1].transform.position).y>Screen.height)
			{
				Camera.main.orthographicSize+=zoomSpeed*Time.deltaTime;
				yield return new WaitForEndOfFrame();
			}
			ct1++;
		}
		// Destroys only this component, leaving the camera and its final size in place.
		Destroy(this);
	}
}

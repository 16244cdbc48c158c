/*
 * Steps the material's texture through text, one frame each 1/fps seconds, with dex wrapping to 0
 * after the last frame.
 */
using UnityEngine;

public class sprite : MonoBehaviour {
 	
 	private float timeCounter;
	private float timeSwitch = 1.0f;
			
	public Texture2D[] text;
	public int dex;

	public int fps = 25;
	public Color color = Color.white;

	void Update(){
		timeCounter += Time.deltaTime * fps;
		if (timeCounter >= timeSwitch) {
			timeCounter = 0;
			renderer.material.mainTexture = text[dex];
			dex++;
			if(dex == text.Length){
					dex = 0;
			}
		}
	}

}

/*
 * Draws the pause menu's backdrop and a strip of two promo banners that slide past each other, and
 * opens a store page when a banner is touched. Start loads the banners and starts the Run
 * coroutine. Run moves the pos offsets that OnGUI reads to place each banner, while the backdrop
 * and banners follow pauseMenuBackground's show flag and alpha.
 */
using UnityEngine;
using System.Collections;

public class pauseMenuFrame : MonoBehaviour {

	private pauseMenuBackground manager;
	
	public Texture2D	frameTaxture;
	public GUISkin		skin;

	public Texture2D[] 	promoTexture = new Texture2D[2];
	/// <summary>
	/// pos holds each banner's current offset along the GUI y axis; oldPos holds its offset at the
	/// start of the current slide.
	/// </summary>
	private float[]		pos = new float[2];
	private float[]		oldPos = new float[2];

	/// <summary>
	/// left is the banner that stays on screen after a slide, and right is the one that wraps round
	/// behind it. right starts at 0 by default and left at the last index.
	/// </summary>
	private int			left;
	private int			right;
	private float 		x	= 0.0f;
	private float 		duration = 3.0f;
	// OnGUI runs several times a frame and a touch lasts several frames; a store page opens once a press.
	private bool		opened;
	Matrix4x4			normalMatrix;
	
	void Start ()
	{
		normalMatrix	= Matrix4x4.TRS(new Vector3(Screen.width, 0, 0), Quaternion.EulerAngles(new Vector3(0, 0, 90.0f*Mathf.Deg2Rad)), Vector3.one);
		
		this.manager = GetComponent<pauseMenuBackground>();

		promoTexture[0] = Resources.Load("guiTexture/promoLikeThisGame") as Texture2D;
		promoTexture[1] = Resources.Load("guiTexture/promoMoreGames") as Texture2D;
		
		left = promoTexture.Length - 1;

		for(int i = 0 ; i < promoTexture.Length ; i++)
		{
			pos[i] = (Screen.width * (i));
			oldPos[i] = (Screen.width * (i));
		}
		
		StartCoroutine(Run());
	}
	
	void OnGUI()
	{
		GUI.depth = 8;
		GUI.skin = skin;

		GUI.matrix = normalMatrix;
		if(Input.touchCount == 0 && !Input.GetKeyDown(KeyCode.Mouse0)) { opened = false; }

		if(this.manager.show)
		{
			GUI.skin.box.normal.background = this.frameTaxture;
			GUI.backgroundColor = new Color(1.0f, 1.0f, 1.0f, this.manager.alpha);
			// The rect is Screen.height wide by Screen.width tall because normalMatrix turns the
			// GUI by 90 degrees, so it covers the whole screen.
			GUI.Box(new Rect(0, 0, Screen.height, Screen.width), string.Empty);

			for(int i = 0 ; i < promoTexture.Length ; i++)
			{
				GUI.skin.box.normal.background = this.promoTexture[i];
				GUI.backgroundColor = new Color(1.0f, 1.0f, 1.0f, this.manager.alpha*0.8f);
				GUI.Box(new Rect(Screen.height*(0.45f), this.pos[i], Screen.height*0.1f, Screen.width), string.Empty);
				
				Rect		frameRect;

				// Hit test in unrotated screen space: the rotated banner's y span from pos[i] to
				// pos[i]+Screen.width lands on x from -pos[i] to Screen.width-pos[i].
				frameRect	= new Rect(-this.pos[i], Screen.height*(0.45f), Screen.width, Screen.height*0.1f);
				
				if(frameRect.Contains(Input.mousePosition))
				{
					if((Input.touchCount >= 1 || Input.GetKeyDown(KeyCode.Mouse0)) && !opened)
					{
						opened = true;
						// The case numbers follow promoTexture's order: index 0 is the
						// like-this-game banner and index 1 the more-games banner.
						switch(i)
						{
						case 0:
							Application.OpenURL("market://details?id=com.example.boardgame"); break;
						case 1:
							Application.OpenURL("market://search?q=examplestudio"); break;
						}
					}
				}
			}
		}
	}
	
	IEnumerator Run()
	{
		while(true)
		{
			x = 0.0f;

			for(int i = 0; i < promoTexture.Length ; i++)
			{
				oldPos[i] = pos[i];
			}

			while(x < Mathf.PI)
			{
				x += Time.deltaTime;
				if(x > Mathf.PI){ x = Mathf.PI; }
				
				for(int i = 0; i < promoTexture.Length ; i++)
				{
					// Eased slide of one Screen.width. The factor 1 + sin(x - pi/2) runs from 0 at
					// x = 0 to 2 at x = pi, so with width 1000 a banner at 1000 ends at 0 after
					// about pi seconds.
					pos[i] = oldPos[i] - (1.0f+(Mathf.Sin(x-Mathf.PI/2.0f)))*Screen.width/2;
				}

				yield return new WaitForEndOfFrame();
			}

			// Wrap step: two banners starting at [0, W] reach [-W, 0] after the first slide. With
			// left 1 and right 0, pos[0] becomes 0 + W; left then becomes 0 and right 1 for the
			// next cycle.
			pos[right] = pos[left] + Screen.width;
			left = right;
			right++;

			right %= promoTexture.Length;

			yield return new WaitForSeconds(duration);
		}
	}
}

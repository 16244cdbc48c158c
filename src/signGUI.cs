/*
 * Draws the current turn's status sign, tinted with the active player's colour, twice per frame:
 * once normally and once rotated 180 degrees about the screen centre. Start loads skins, a font
 * and four sign textures and finds whichever game managers share this object. The sign value picks
 * the texture; score shows the othello tally instead, and none draws nothing. The first checkMate
 * or win also shows an interstitial ad, once per component.
 */
using UnityEngine;
public class signGUI : MonoBehaviour {
	Texture2D[] signText= new Texture2D[4];	
	public string sign="move";
	public GUISkin skin,scoreSkin;
	private string scoreText=string.Empty;
	public thChessManager thChessManager;
	public manager manager;
	public neebManager neebManager;
	public trainManager trainManager;
	public othelloManager othelloManager;
	private float xRat=0.5f,yRat=0.143f,sizeRat=0.095f;
	private float xPos,yPos,size;
	public Font font;
	private float scorePosX,scorePosY,scoreSizeX,scoreSizeY;
	private GUIStyle scoreStyle;
	bool show=true;
	private Matrix4x4 normalMatrix,rotatedMatrix;
	private bool adPoped=false;
	void Start ()
	{
		normalMatrix = Matrix4x4.TRS( new Vector3(0,0,0), Quaternion.Euler(0, 0, 0), Vector3.one );
		// Maps (x, y) to (width-x, height-y), so anything drawn under it appears upside down,
		// mirrored through the screen centre.
		rotatedMatrix = Matrix4x4.TRS( new Vector3(Screen.width,Screen.height,0), Quaternion.Euler(0,0,180), Vector3.one );
		skin=Resources.Load("skin/sign",typeof(GUISkin)) as GUISkin;
		scoreSkin=Resources.Load("skin/score",typeof(GUISkin)) as GUISkin;
		font=Resources.Load("font/Rlux",typeof(Font)) as Font;
		scoreStyle=scoreSkin.box;
		// The score font is 17.5% of the screen width.
		scoreStyle.fontSize=(int)(Screen.width*0.175f);
		scoreStyle.font=font;
		// Loads sign00 to sign03 through the two-digit format.
		for(int ct1=0;ct1<signText.Length;ct1++)
		{
			signText[ct1]=Resources.Load("signTexture/sign"+ct1.ToString("00"),typeof(Texture2D)) as Texture2D;
		}
		this.thChessManager=this.GetComponent("thChessManager") as thChessManager;
		this.manager=this.GetComponent("manager") as manager;
		this.neebManager=this.GetComponent("neebManager") as neebManager;
		this.trainManager=this.GetComponent("trainManager") as trainManager;
		this.othelloManager=this.GetComponent("othelloManager") as othelloManager;
		// On a 1920x1080 screen, size is 102.6 px, xPos 908.7 and yPos about 874.3.
		size=Screen.height*sizeRat;
		// The sign sits centred across the screen, 14.3% above the bottom edge.
		xPos=Screen.width*xRat-size/2;
		yPos=Screen.height*(1-yRat)-size/2;
		scoreSizeX=Screen.width*0.7f;
		scoreSizeY=Screen.height*0.15f;
		scorePosX=Screen.width*0.5f-scoreSizeX/2;
		// The score box is 70% wide and 15% tall, centred horizontally and 88% of the way down.
		scorePosY=Screen.height*0.88f-scoreSizeY/2;
	}

	void OnGUI()
	{
		GUI.skin=skin;
		GUI.depth=20;
		// If several managers are present, the last one checked sets the colour; thChessManager
		// picks its colour through takeOverOf for the current turn.
		if(this.thChessManager!=null)
		GUI.color=thChessManager.color[thChessManager.takeOverOf[thChessManager.currentTurn]];
		if(this.manager!=null)
		GUI.color=manager.color[manager.currentTurn];
		if(this.neebManager!=null)
		GUI.color=neebManager.color[neebManager.currentTurn];
		if(this.trainManager!=null)
		GUI.color=trainManager.color[trainManager.currentTurn];
		if(this.othelloManager!=null)
		GUI.color=othelloManager.color[othelloManager.currentTurn];
		// Reset every frame so only none hides the sign; an unknown value keeps whichever
		// background was last set on the skin.
		show=true;
		switch(sign)
		{
			case ("move"):
			GUI.skin.box.normal.background=signText[0];
			break;
			case ("eat"):
			GUI.skin.box.normal.background=signText[1];
			break;
			case ("check"):
			GUI.skin.box.normal.background=signText[2];
			break;
			case ("checkMate"):
			GUI.skin.box.normal.background=signText[3];
			if(!adPoped)
			{
				GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>().showInterstitial();
				adPoped=true;
			}
			break;
			case ("win"):
			GUI.skin.box.normal.background=signText[3];
			if(!adPoped)
			{
				GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>().showInterstitial();
				adPoped=true;
			}
			break;
			// Score leaves the sign texture alone because it draws text with scoreSkin below.
			case ("score"):
			
			break;
			case ("none"):
			show=false;
			break;
		}
		if(show)
		{
			if(sign=="score")
			{
				GUI.skin=scoreSkin;
				GUI.color=Color.white;
				GUI.matrix=normalMatrix;
				GUI.Box(new Rect(scorePosX,scorePosY,scoreSizeX,scoreSizeY),"ดำ : "+othelloManager.score[0]+"   |   ขาว : "+othelloManager.score[1],scoreStyle);
				GUI.matrix=rotatedMatrix;
				// The rotated copy puts score[1] first, reversing the order of the normal box.
				GUI.Box(new Rect(scorePosX,scorePosY,scoreSizeX,scoreSizeY),"ขาว : "+othelloManager.score[1]+"   |   ดำ : "+othelloManager.score[0],scoreStyle);
			}
			else
			{
				GUI.skin=skin;
				GUI.matrix=normalMatrix;
				GUI.Box(new Rect(xPos,yPos,size,size),string.Empty);
				// The same rect under the rotated matrix, so the second copy lands mirrored
				// through the centre.
				GUI.matrix=rotatedMatrix;
				GUI.Box(new Rect(xPos,yPos,size,size),string.Empty);
			}
		}
	}
}

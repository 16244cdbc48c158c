/*
 * Runs a race of chip trains around the border squares of an 8x8 grid: each press moves one team's
 * head a step along a 28-square loop, its chipLeft chips trail behind, and reaching another train
 * cuts or removes it. OnGUI takes presses, Move updates heads and lengths, and PlaceChip redraws.
 */
using UnityEngine;

public class trainManager : MonoBehaviour {

	//given parameter
	public string mode;
	public int[,,] trainChip;
	public GameObject[] chip;
	public GameObject[,] stock;
	public Color[] color;
	public int numOfTeam;
	public int currentTurn;
	public int[] chipLeft;
	public int[] loseTeam;
	/// <summary>
	/// headPos[team,0] is x and [team,1] is y, both on the border; the heads start 14 steps apart.
	/// </summary>
	public int[,] headPos;
	public bool gameEnded;

	//option
	GUISkin skin;
	float left,top,width;
	Rect rect1,rect2;
	bool lastOn1,lastOn2;

	public signGUI signGUI;

	private float alpha;
	private float dist = 1.248f;

	void Start () {

		functions.train_manager = this;
		Generate(mode);
		PlaceChip();
		signGUI = GetComponent<signGUI>();

		skin = Resources.Load<GUISkin>("skin/pushButton");
		width = Screen.height * .09f;
		// On a 1920x1080 screen width is 97.2, rect2 sits at (911.4, 59.4) and rect1 at (911.4,
		// 923.4).
		left = (Screen.height * .1f) - width/2;
		top = Screen.width * .5f - width/2;
		rect2 = new Rect (top,left,width,width);
		rect1 = new Rect (Screen.width - width - top,Screen.height - width - left,width,width);
	}
	
	void Generate (string style) {
		if (style == "train2") {
			numOfTeam = 2;
			chipLeft = new int[] {8,8};
			loseTeam = new int[numOfTeam];
			headPos = new int[,] {{7,7},{0,0}};
			trainChip = new int[numOfTeam,8,2];
			// PlaceChip loops over chip.Length, so chip must hold exactly eight prefabs.
			stock = new GameObject[numOfTeam,8];
			for (int i = 0 ; i < numOfTeam ; i++) {
				for (int j = 0 ; j < 8 ; j++) {
					stock[i,j] = Instantiate(chip[j],new Vector3(100,100,100),Quaternion.Euler(270,0,0)) as GameObject;
					stock[i,j].renderer.material.color = color[i];
					stock[i,j].name = i +" - "+ j;
				}
			}
		}
		if (style == "train4") {

		}
	}

	public void Move(int team,int step) {
		int[] oldDist = new int[numOfTeam];
		for (int i = 0 ; i < numOfTeam ; i ++) {
			if (i != team) {
				oldDist[i] = prevDist(i,team);
			}
		}
		int nextX = nextPosOf(headPos[team,0],headPos[team,1],step)[0];
		int nextY = nextPosOf(headPos[team,0],headPos[team,1],step)[1];

		headPos[team,0] = nextX;
		headPos[team,1] = nextY;

		//snap?
		for (int i = 0 ; i < numOfTeam ; i++) {
			if (i != team) {
				int newDist = prevDist(i,team);
				// The mover's head now sits on the other train, which keeps only the chips ahead
				// of it: 8 chips with the head 3 steps behind leaves 3.
				if (newDist < chipLeft[i]) {
					chipLeft[i] = newDist;
				}
				// A distance that grew means the mover passed the other head, which empties that
				// train.
				if (newDist > oldDist[i]) {
					chipLeft[i] = 0;
				}
			}
		}

		PlaceChip();

		//owarida
		int counter = 0;
		foreach(int leftChip in chipLeft) {
			if (leftChip == 0) {
				counter ++;
			}
		}
		if (counter >= (numOfTeam - 1)) {
			gameEnded = true;
		}
	}
	public void PlaceChip () {
		for (int i = 0 ; i < numOfTeam ; i++) {
			for (int j = 0 ; j < chip.Length ; j++) {
				stock[i,j].transform.position = new Vector3(100,100,100);
			}
			if (chipLeft[i] != 0) {
				for (int j = 0 ; j < chipLeft[i] ; j ++){
					// Chip j stands j steps behind the head, so chip 0 is on the head square.
					stock[i,j].transform.position = new Vector3(dist*(prevPosOf(headPos[i,0],headPos[i,1],j)[0]),.5f,-dist*(prevPosOf(headPos[i,0],headPos[i,1],j)[1]));
					stock[i,j].name = prevPosOf(headPos[i,0],headPos[i,1],j)[0] +" - "+ prevPosOf(headPos[i,0],headPos[i,1],j)[1];
				}
			}
		}
	}

	void OnGUI () {
		//check mul touch
		bool on1 = false;
		bool on2 = false;
		foreach(Touch touch in Input.touches) {
			// Touch y counts from the screen bottom and GUI y from the top; as the rects mirror
			// each other, a touch in rect1 lands on the button drawn at rect2, so the Android
			// branch swaps colors.
			if(rect1.Contains(touch.position)) {
				on1 = true;
			} 
			if(rect2.Contains(touch.position)) {
				on2 = true;
			}
		}
		//fade in
		if((alpha<1)&&(GetComponent<camDist>() == null)) {
			alpha += Time.deltaTime/3;
		}
		//button
		if(!gameEnded) {
			GUI.skin = skin;
			GUI.depth = 20;
			//multitouch button
			if(Application.platform == RuntimePlatform.Android) {
				//player1
				GUI.color = new Color(color[1].r,color[1].g,color[1].b,alpha);
				GUI.Button(rect1,string.Empty);
				//player2
				GUI.color = new Color(color[0].r,color[0].g,color[0].b,alpha);
				GUI.Button(rect2,string.Empty);
				bool move = false;
				// Only a touch newly entering a button moves a team; holding it does not repeat.
				if(( !lastOn1 ) && ( on1 )) {
					Move(0,1);
					move = true;
				}
				if(( !lastOn2 ) && ( on2 )) {
					Move(1,1);
					move = true;
				}
				if (move) {
					myAudio.PlaySound("light move 1",1);
				}
			} else {
				//normal button
				//player1
				GUI.color = new Color(color[0].r,color[0].g,color[0].b,alpha);
				if(GUI.Button(rect1,string.Empty)) {
					myAudio.PlaySound("light move 1",1);
					Move(0,1);
				}
				//player2
				GUI.color = new Color(color[1].r,color[1].g,color[1].b,alpha);
				if(GUI.Button(rect2,string.Empty)) {
					myAudio.PlaySound("light move 1",1);
					Move(1,1);
				}
			}
			signGUI.sign = "none";
		} else {
			//owari desu
			signGUI.sign = "win";
			for (int i = 0 ; i < chipLeft.Length ; i ++) {
				if (chipLeft[i] > 0) {
					currentTurn = i;
					break;
				}
			}
		}
		//save
		lastOn1 = on1;
		lastOn2 = on2;
	}

	//usefull functions
	private int prevDist(int pray,int predator) {
		int returnValue = 0;
		int[] head = new int[] {headPos[pray,0],headPos[pray,1]};
		int[] tail = new int[] {headPos[predator,0],headPos[predator,1]};
		while ((head[0] != tail[0])||(head[1] != tail[1])) {
			print("pray "+head[0]+" "+head[1]);
			print("Pre "+tail[0]+" "+tail[1]);
			int preChipX = prevPosOf(head[0],head[1],1)[0];
			int preChipY = prevPosOf(head[0],head[1],1)[1];
			head[0] = preChipX;
			head[1] = preChipY;
			returnValue ++;
		}
		return returnValue;
	}
	/// <summary>
	/// Steps forward along x=0 with y rising, y=7 with x rising, x=7 with y falling, then y=0 with
	/// x falling; from (0,6) two steps give (1,7).
	/// </summary>
	private int[] nextPosOf(int x,int y,int len) {
		while (len > 0) {
			if (x == 0) {
				if (y == 7) {
					x ++;
				} else {
					y ++;
				}
			} else if (x == 7) {
				if (y == 0) {
					x --;
				} else {
					y --;
				}
			} else if (y == 0) {
				x --;
			} else {
				x ++;
			}
			len --;
		}
		return new int[] {x,y};
	}

	/// <summary>
	/// Undoes nextPosOf one step at a time, e.g. (1,7) goes back to (0,7).
	/// </summary>
	private int[] prevPosOf(int x,int y,int len) {
		while (len > 0) {
			if (x == 7) {
				if (y == 7) {
					x --;
				} else {
					y ++;
				}
			} else if (x == 0) {
				if (y == 0) {
					x ++;
				} else {
					y --;
				}
			} else if (y == 0) {
				x ++;
			} else {
				x --;
			}
			len --;
		}
		return new int[] {x,y};
	}
}

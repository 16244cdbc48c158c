using UnityEngine;

/// <summary>
/// Runs the checkers-like game: board state, turn flow, capture chains and promotion. The move rules
/// are in functions.
/// </summary>
public class manager : MonoBehaviour {

	public string mode;
	public chip[,] chipOnBoard = new chip[8,8];
	public GameObject[] chip;
	public Color[] color;
	public int numOfTeam = 2;
	public int currentTurn;

	//option chip
	public chip selectedChip;

	//checking condition
	public int[] chipLeft;
	public int[] loseTeam;

	//for redo/undo
	public int[,,] board = new int[8,8,2];
	/// <summary>
	/// One row per team giving its forward step (x,y).
	/// </summary>
	public int[,] direction = new int[4,2];
	public int[,] prevChange;
	public int[] prevEat;
	public int[] prevTurn;
	public int prevCount;
	public bool preving;

	// The square of the piece in a capture chain; -1 when no chain is under way.
	public int eaterChipX = -1;
	public int eaterChipY = -1;

	//chip
	public GameObject[,] poolingObj;
	private int poolingCapacity = 16;
	private float dist = 1.248f;
	// Teams in a row that had no move; when every team left has passed, nobody can move.
	private int passCount;

	//GUI
	public signGUI signGUI;

	//owari desu
	public bool gameEnded;

	void Awake () {
		functions.manager = this;
		signGUI = GetComponent<signGUI>();
		//generate chip
		poolingObj = new GameObject[2,poolingCapacity];
		for(int i = 0 ; i < 2 ; i++) {
			for(int j = 0 ; j < poolingCapacity ; j++) {
				poolingObj[i,j] = Instantiate(chip[i],new Vector3(100,100,100),Quaternion.Euler(270,0,0)) as GameObject;
			}
		}
		//initialize for redo, undo array
		prevTurn = new int[150];
		prevChange = new int[150,10];
		prevEat = new int[150];
		for(int i = 0 ; i < 150 ; i++) {
			prevEat[i] = -1;
		}
		chipOnBoard = new chip[8,8];
		Generate(mode);
		PlaceChip();
		launchTurn();
	}

	/// <summary>
	/// Every piece starts as kind 0 on a square where x+y is odd, inside its team's starting block.
	/// </summary>
	void Generate (string style) {
		//hos2
		if (style == "hos2") {
			numOfTeam = 2;
			direction = new int[,] {{1,0},{-1,0}};
			chipLeft = new int[] {8,8};
		}
		//hos4
		if (style == "hos4") {
			numOfTeam = 4;
			direction = new int[,] {{1,0},{0,1},{-1,0},{0,-1}};
			chipLeft = new int[] {4,4,4,4};
		}
		loseTeam = new int[numOfTeam];
		board = new int[8,8,2];
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				int team = -1;
				if ((x + y) % 2 == 1) {
					if (numOfTeam == 2) {
						if (x <= 1) team = 0;
						if (x >= 6) team = 1;
					} else {
						if (x <= 1 && y <= 3) team = 0;
						if (y <= 1 && x >= 4) team = 1;
						if (x >= 6 && y >= 4) team = 2;
						if (y >= 6 && x <= 3) team = 3;
					}
				}
				board[y,x,0] = team;
				board[y,x,1] = (team == -1) ? -1 : 0;
			}
		}
	}

	/// <summary>
	/// Rebuilds every chip from board, taking the next free pool object per kind.
	/// </summary>
	public void PlaceChip () {
		selectedChip = null;
		int[] poolCount = new int[2];
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				if (board[y,x,0] != -1) {
					GameObject obj = poolingObj[board[y,x,1],poolCount[board[y,x,1]]];
					obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
					// Each chip faces its team's direction: (1,0) 0, (0,1) 90, (-1,0) 180, (0,-1) 270.
					if (direction[board[y,x,0],0] == 0) {
						if (direction[board[y,x,0],1] == -1) {
							obj.transform.rotation = Quaternion.Euler(new Vector3(270,270,0));
						} else {
							obj.transform.rotation = Quaternion.Euler(new Vector3(270,90,0));
						}
					} else if (direction[board[y,x,0],0] == -1) {
						obj.transform.rotation = Quaternion.Euler(new Vector3(270,180,0));
					} else {
						obj.transform.rotation = Quaternion.Euler(new Vector3(270,0,0));
					}
					obj.renderer.material.color = color[board[y,x,0]];
					obj.name = x+" "+y;
					chip piece = obj.GetComponent<chip>();
					piece.ResetChip();
					piece.x = x;
					piece.y = y;
					chipOnBoard[y,x] = piece;
					poolCount[board[y,x,1]]++;
				} else {
					chipOnBoard[y,x] = null;
				}
			}
		}
		// Pool objects not used this time are parked off the board again.
		for (int i = 0 ; i < 2 ; i++) {
			while (poolCount[i] < poolingCapacity) {
				poolingObj[i,poolCount[i]].transform.position = new Vector3(100,100,100);
				poolCount[i]++;
			}
		}
	}

	/// <summary>
	/// Starts the current team's turn: in a capture chain only the capturing piece may go on,
	/// otherwise every piece of the team gets its moves, a capture replacing a piece's plain moves.
	/// </summary>
	public void launchTurn () {
		signGUI.sign = "move";
		if (gameEnded) {
			signGUI.sign = "win";
			return;
		}
		// An undo forgets the chain.
		if (preving) {
			eaterChipX = -1;
			preving = false;
			passCount = 0;
		}
		bool canMove = false;
		if (eaterChipX != -1) {
			canMove = functions.applyEatData(eaterChipX,eaterChipY,board[eaterChipY,eaterChipX,1],direction[currentTurn,0],direction[currentTurn,1]);
		} else {
			for (int i = 0 ; i < 8 ; i++) {
				for (int j = 0 ; j < 8 ; j++) {
					if (board[j,i,0] == currentTurn) {
						if (functions.applyMoveData(i,j,board[j,i,1],direction[currentTurn,0],direction[currentTurn,1])) {
							canMove = true;
						}
						if (functions.applyEatData(i,j,board[j,i,1],direction[currentTurn,0],direction[currentTurn,1])) {
							canMove = true;
						}
					}
				}
			}
		}
		if (canMove) {
			passCount = 0;
			return;
		}
		//abb
		print("ABB");
		passCount++;
		int teamLive = 0;
		foreach (int lose in loseTeam) {
			if (lose == 0) {
				teamLive++;
			}
		}
		if (passCount >= teamLive) {
			gameEnded = true;
			signGUI.sign = "win";
		} else {
			EndTurn();
		}
	}

	/// <summary>
	/// After a capture the same team keeps the turn while that piece can capture again.
	/// </summary>
	public void EndTurn() {
		PlaceChip();
		if (eaterChipX == -1 || !functions.canConEat(eaterChipX,eaterChipY,board[eaterChipY,eaterChipX,1],direction[currentTurn,0],direction[currentTurn,1])) {
			eaterChipX = -1;
			functions.ChangeTurn("hos");
		}
		launchTurn();
	}
}

using UnityEngine;

/// <summary>
/// Runs reversi: board state, the legal squares shown through the pointCollector chip, turning
/// discs over, passes, the score and the end.
/// </summary>
public class othelloManager : MonoBehaviour {

	public int[,,] board = new int[8,8,2];
	public GameObject chip;
	public Color[] color;
	public int numOfTeam = 2;
	public int currentTurn;
	// Discs of team 0 and team 1, for signGUI.
	public int[] score = new int[2];

	//option chip
	public chip pointCollector;
	public chip selectedChip;

	//for undo: the board and the turn at the start of each turn
	public int[,,] prevBoard = new int[100,8,8];
	public int[] prevTurn = new int[100];
	public int prevCount;

	// The square targetClick placed the disc on.
	public int moverChipX;
	public int moverChipY;

	//chip
	public GameObject[] poolingObj;
	private int poolingCapacity = 64;
	private float dist = 1.248f;

	//GUI
	public signGUI signGUI;

	//owari desu
	public bool gameEnded;

	void Awake () {
		functions.othello_manager = this;
		signGUI = GetComponent<signGUI>();
		pointCollector = GameObject.Find("pointCollector").GetComponent<chip>();
		poolingObj = new GameObject[poolingCapacity];
		for (int i = 0 ; i < poolingCapacity ; i++) {
			poolingObj[i] = Instantiate(chip,new Vector3(100,100,100),Quaternion.Euler(270,0,0)) as GameObject;
		}
		// board[y,x] holds {team, 0}; {-1,-1} marks an empty square.
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				board[y,x,0] = -1;
				board[y,x,1] = -1;
			}
		}
		board[3,3,0] = 1;
		board[4,4,0] = 1;
		board[3,4,0] = 0;
		board[4,3,0] = 0;
		board[3,3,1] = board[4,4,1] = board[3,4,1] = board[4,3,1] = 0;
		currentTurn = 0;
		PlaceChip();
	}

	/// <summary>
	/// The first turn starts here, after the pointCollector chip has sized its pointData in its own
	/// Start, so the squares it is given are not thrown away.
	/// </summary>
	void Start () {
		launchTurn();
	}

	public void PlaceChip () {
		selectedChip = null;
		int poolCount = 0;
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				if (board[y,x,0] != -1) {
					GameObject obj = poolingObj[poolCount];
					obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
					obj.renderer.material.color = color[board[y,x,0]];
					obj.name = x+" "+y;
					poolCount++;
				}
			}
		}
		// Discs not used this time are parked off the board.
		while (poolCount < poolingCapacity) {
			poolingObj[poolCount].transform.position = new Vector3(100,100,100);
			poolCount++;
		}
	}

	/// <summary>
	/// Keeps the board for undo, counts the score and shows the current team's squares; a team
	/// with none passes, and when neither team has one the team with more discs wins; on an equal
	/// count the score stays shown and no team is named.
	/// </summary>
	public void launchTurn () {
		score = new int[2];
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				prevBoard[prevCount,y,x] = board[y,x,0];
				if (board[y,x,0] != -1) {
					score[board[y,x,0]]++;
				}
			}
		}
		prevTurn[prevCount] = currentTurn;
		signGUI.sign = "score";
		pointCollector.ResetChip();
		if (functions.othello_applyMoveData(currentTurn)) {
			pointCollector.select();
		} else if (functions.othello_applyMoveData((currentTurn + 1) % numOfTeam)) {
			print("PASS");
			functions.ChangeTurn("othello");
			launchTurn();
		} else {
			gameEnded = true;
			if (score[0] != score[1]) {
				if (score[0] > score[1]) {
					currentTurn = 0;
				} else {
					currentTurn = 1;
				}
				signGUI.sign = "win";
			}
		}
	}

	/// <summary>
	/// Turns over every straight line of enemy discs that runs from the new disc to another disc
	/// of its team, in all eight directions.
	/// </summary>
	public void EndTurn() {
		for (int k = -1 ; k <= 1 ; k++) {
			for (int l = -1 ; l <= 1 ; l++) {
				if (k != 0 || l != 0) {
					int range = 1;
					while (functions.isEnemy(moverChipX+k*range,moverChipY+l*range,currentTurn,board)) {
						range++;
					}
					if (range > 1 && functions.isCurrentPlayer(moverChipX+k*range,moverChipY+l*range,currentTurn,board)) {
						for (int r = 1 ; r < range ; r++) {
							board[moverChipY+l*r,moverChipX+k*r,0] = currentTurn;
						}
					}
				}
			}
		}
		prevCount += 1;
		functions.ChangeTurn("othello");
		PlaceChip();
		launchTurn();
	}
}

using UnityEngine;

/// <summary>
/// Runs the game in which every piece moves like a rook and captures by enclosing: board state,
/// turn flow and the capture after each move.
/// </summary>
public class neebManager : MonoBehaviour {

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
	public int[,] prevChange;
	public int[] prevEat;
	public int[] prevTurn;
	public int prevCount;
	public bool preving;

	// The square targetClick moved the piece to.
	public int moverChipX;
	public int moverChipY;

	//chip
	public GameObject[] poolingObj;
	private int poolingCapacity = 32;
	private float dist = 1.248f;
	// Teams in a row that had no move; when every team left has passed, nobody can move.
	private int passCount;

	//GUI
	public signGUI signGUI;

	//owari desu
	public bool gameEnded;

	void Awake () {
		functions.neeb_manager = this;
		signGUI = GetComponent<signGUI>();
		//generate chip
		poolingObj = new GameObject[poolingCapacity];
		for(int j = 0 ; j < poolingCapacity ; j++) {
			poolingObj[j] = Instantiate(chip[0],new Vector3(100,100,100),Quaternion.Euler(270,0,0)) as GameObject;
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
	/// Team 0 fills the columns x=0 and x=2, team 1 the columns x=5 and x=7.
	/// </summary>
	void Generate (string style) {
		if (style == "neeb2") {
			numOfTeam = 2;
			chipLeft = new int[] {16,16};
			loseTeam = new int[numOfTeam];
			board = new int[8,8,2];
			for (int y = 0 ; y < 8 ; y++) {
				for (int x = 0 ; x < 8 ; x++) {
					int team = -1;
					if (x == 0 || x == 2) team = 0;
					if (x == 5 || x == 7) team = 1;
					board[y,x,0] = team;
					board[y,x,1] = (team == -1) ? -1 : 0;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds every chip from board, taking the next free pool object.
	/// </summary>
	public void PlaceChip () {
		selectedChip = null;
		int poolCount = 0;
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				if (board[y,x,0] != -1) {
					GameObject obj = poolingObj[poolCount];
					obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
					obj.transform.rotation = Quaternion.Euler(new Vector3(270,0,0));
					obj.renderer.material.color = color[board[y,x,0]];
					obj.name = x+" "+y;
					chip piece = obj.GetComponent<chip>();
					piece.ResetChip();
					piece.x = x;
					piece.y = y;
					chipOnBoard[y,x] = piece;
					poolCount++;
				} else {
					chipOnBoard[y,x] = null;
				}
			}
		}
		// Pool objects not used this time are parked off the board again.
		while (poolCount < poolingCapacity) {
			poolingObj[poolCount].transform.position = new Vector3(100,100,100);
			poolCount++;
		}
	}

	/// <summary>
	/// Starts the current team's turn: every piece of the team gets its moves; a team with none
	/// passes.
	/// </summary>
	public void launchTurn () {
		signGUI.sign = "move";
		if (gameEnded) {
			signGUI.sign = "win";
			return;
		}
		bool canMove = false;
		for (int i = 0 ; i < 8 ; i++) {
			for (int j = 0 ; j < 8 ; j++) {
				if (board[j,i,0] == currentTurn) {
					if (functions.neeb_applyMoveData(i,j)) {
						canMove = true;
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
		if (passCount >= numOfTeam) {
			gameEnded = true;
			signGUI.sign = "win";
		} else {
			functions.ChangeTurn("neeb");
			launchTurn();
		}
	}

	/// <summary>
	/// Finds the one capture this move makes and writes it into history entry prevCount in the
	/// layout neeb_LoadOldBoard undoes: slot 8 is 1 for two enemies either side on the row, 2 on the
	/// column, else 0 for one enemy held against a piece of the mover's team.
	/// </summary>
	public void EndTurn() {
		int count = prevCount;
		int x = moverChipX;
		int y = moverChipY;
		int taken = 0;
		if (functions.isEnemy(x-1,y,currentTurn,board) && functions.isEnemy(x+1,y,currentTurn,board)) {
			prevChange[count,8] = 1;
			prevChange[count,4] = x;
			prevChange[count,5] = y;
			prevChange[count,6] = board[y,x-1,0];
			prevChange[count,7] = board[y,x-1,1];
			board[y,x-1,0] = -1;
			board[y,x+1,0] = -1;
			board[y,x-1,1] = -1;
			board[y,x+1,1] = -1;
			taken = 2;
		} else if (functions.isEnemy(x,y-1,currentTurn,board) && functions.isEnemy(x,y+1,currentTurn,board)) {
			prevChange[count,8] = 2;
			prevChange[count,4] = x;
			prevChange[count,5] = y;
			prevChange[count,6] = board[y-1,x,0];
			prevChange[count,7] = board[y-1,x,1];
			board[y-1,x,0] = -1;
			board[y+1,x,0] = -1;
			board[y-1,x,1] = -1;
			board[y+1,x,1] = -1;
			taken = 2;
		} else {
			int[,] step = new int[,] {{-1,0},{1,0},{0,-1},{0,1}};
			for (int i = 0 ; i < 4 ; i++) {
				int eX = x + step[i,0];
				int eY = y + step[i,1];
				if (functions.isEnemy(eX,eY,currentTurn,board) && functions.isCurrentPlayer(eX+step[i,0],eY+step[i,1],currentTurn,board)) {
					prevChange[count,8] = 0;
					prevChange[count,4] = eX;
					prevChange[count,5] = eY;
					prevChange[count,6] = board[eY,eX,0];
					prevChange[count,7] = board[eY,eX,1];
					board[eY,eX,0] = -1;
					board[eY,eX,1] = -1;
					taken = 1;
					break;
				}
			}
		}
		if (taken != 0) {
			int team = prevChange[count,6];
			print("eat "+taken+" of team "+team);
			prevEat[count] = team;
			chipLeft[team] -= taken;
			if (chipLeft[team] <= 0) {
				loseTeam[team] = 1;
				gameEnded = true;
			}
		}
		prevCount += 1;
		// neeb_PrevTurn steps back one extra entry after a finished game.
		if (gameEnded) {
			prevChange[prevCount,0] = -1;
			prevChange[prevCount,4] = -1;
			prevEat[prevCount] = -1;
			prevTurn[prevCount] = currentTurn;
			prevCount += 1;
		}
		PlaceChip();
		functions.ChangeTurn("neeb");
		launchTurn();
	}
}

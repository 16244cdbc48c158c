/*
 * Runs an 8x8 board game for two or four teams, keeping the position in board and showing it with
 * pooled chip objects. Awake restores a saved game or builds a starting layout, then PlaceChip
 * lays out the pieces and launchTurn judges the current team's position through the functions
 * class. launchTurn detects check, checkmate, passes and wins, stores undo data at row prevCount,
 * and saves state to PlayerPrefs under keys prefixed with the scene name. EndTurn chains
 * PlaceChip, functions.ChangeTurn and launchTurn, so one call can run through several turns.
 */
using UnityEngine;

public class thChessManager : MonoBehaviour {

	public string mode;
	/// <summary>
	/// Indexed [y,x] like board; each cell holds the chip component standing there or null, rebuilt
	/// by PlaceChip.
	/// </summary>
	public chip[,] chipOnBoard = new chip[8,8];
	public GameObject[] chip;
	public Color[] color;
	public int numOfTeam = 2;
	public int currentTurn;

	//option chip
	public chip selectedChip;

	//checking condition
	public int[] chipLeft;
	/// <summary>
	/// Set to 1 for a team beaten in two-player mode; launchTurn counts these to find a winner.
	/// </summary>
	public int[] loseTeam;
	/// <summary>
	/// True once the team's type 5 chip has been removed by checkmate.
	/// </summary>
	public bool[] kunLose;
	/// <summary>
	/// Team now controlling team i's chips; it equals i while the team plays for itself, which
	/// four-player win counting relies on.
	/// </summary>
	public int[] takeOverOf;
	
	//for redo/undo
	public int[,,] board = new int[8,8,2];
	/// <summary>
	/// One row per team, read by PlaceChip to turn chips: (1,0) gives 0 degrees, (0,1) 90, (-1,0)
	/// 180 and (0,-1) 270 on the second axis.
	/// </summary>
	public int[,] direction = new int[4,2];
	public Color[,] prevColor;
	public int[] prevEat;
	public int[] prevTurn;
	/// <summary>
	/// On checkmate launchTurn fills slots 0 to 8 of the current row, with 4 and 5 the removed
	/// chip's x and y, 6 its team and 7 its type.
	/// </summary>
	public int[,] prevChange = new int[100,10];
	/// <summary>
	/// Columns flag check (0), checkmate (1) and a pass after a four-player checkmate (2).
	/// </summary>
	public int[,] prevCheckMateAbb = new int[100,3];
	public int[,] prevTakeOverOf;
	public int prevCount;
	public bool preving;
	
	//chip
	public GameObject[,] poolingObj;
	/// <summary>
	/// Seven chip types with this many objects each; no type may stand on the board more often.
	/// </summary>
	private int poolingCapacity = 20;
	/// <summary>
	/// World spacing between squares: square (x,y) sits at (dist*x, .1, -dist*y).
	/// </summary>
	private float dist = 1.248f;

	//GUI
	public signGUI signGUI;

	//owari desu
	public bool gameEnded;

	void Awake () {
		//check is save 
		if((PlayerPrefs.GetInt(Application.loadedLevelName+"Saved") == 1)&&(PlayerPrefs.GetInt(Application.loadedLevelName+"GameEnded")==0)) {
			mode = "load";
		}
		//generate chip
		poolingObj = new GameObject[7,poolingCapacity];
		for(int i = 0 ; i < 7 ; i++) {
			for(int j = 0 ; j < poolingCapacity ; j++) {
				// Every pooled chip starts parked far off the board until PlaceChip uses it.
				poolingObj[i,j] = Instantiate(chip[i],new Vector3(100,100,100),Quaternion.Euler(270,0,0)) as GameObject;
			}
		}
		//initialize for redo, undo array
		prevTurn = new int[150];
		prevChange = new int[150,10];
		prevEat = new int[150];
		for(int i = 0 ; i < 150 ; i++) {
			// -1 marks a history row with no captured team, as 255's -1 marks no controller
			// change.
			prevEat[i] = -1;
		}
		prevColor = new Color[150,numOfTeam];
		prevCheckMateAbb = new int[150,3];
		prevTakeOverOf = new int[150,numOfTeam];
		for(int i = 0 ; i < 150 ; i ++) {
			for(int j = 0 ; j < numOfTeam ; j ++) {
				prevTakeOverOf[i,j] = -1;
			}
		}

		chipOnBoard = new chip[8,8];
		for(int i = 0;i < 8; i++) {
			for (int j = 0;j < 8;j++) {
				chipOnBoard[i,j] = null;
			}
		}

		functions.thChess_manager = this;
		signGUI = GetComponent<signGUI>();
		// Pools and history arrays must exist before PlaceChip and launchTurn index them, and
		// functions must point here first.
		Generate(mode);
	    PlaceChip();
		launchTurn();
	}

	/// <summary>
	/// Only "load" reads PlayerPrefs; it rewrites mode to the concrete variant, but the later
	/// blocks test style, not mode, so the loaded board is kept.
	/// </summary>
	void Generate (string style) {
		//load
		if(style == "load") {
			//load numOfTeam
			switch(PlayerPrefs.GetInt(Application.loadedLevelName+"NumOfTeam")) {
			case 2:
				numOfTeam = 2;
				mode = "thChess2";
				direction = new int[,] {{1,0},{-1,0}};
				chipLeft = new int[numOfTeam];
				loseTeam = new int[numOfTeam];
				kunLose = new bool[numOfTeam];
				takeOverOf = new int[numOfTeam];
				break;
			case 4:
				numOfTeam = 4;
				mode = "thChess4";
				direction = new int[,] {{1,0},{0,1},{-1,0},{0,-1}};
				chipLeft = new int[numOfTeam];
				loseTeam = new int[numOfTeam];
				kunLose = new bool[numOfTeam];
				takeOverOf = new int[numOfTeam];
				break;
			}
			//load board
			for (int i = 0 ; i < 8 ; i++) {
				for (int j = 0 ; j < 8 ; j++) {
					for (int t = 0 ; t < 2 ; t++) {
						// Keys join three single digits, so square y=3, x=4, entry 1 is read from
						// the scene name plus "Board341".
						board[i,j,t] = PlayerPrefs.GetInt(Application.loadedLevelName+"Board"+i.ToString()+j.ToString()+t.ToString());
					}
				}
			}
			//load currentTurn
			currentTurn = PlayerPrefs.GetInt(Application.loadedLevelName+"CurrentTurn");

			for (int i = 0 ; i < numOfTeam ; i++) {
				//load chipLeft loseTeam,KunLose,takeOverOf
				chipLeft[i] = PlayerPrefs.GetInt(Application.loadedLevelName+"ChipLeft"+i.ToString());
				loseTeam[i] = PlayerPrefs.GetInt(Application.loadedLevelName+"LoseTeam"+i.ToString());
				takeOverOf[i] = PlayerPrefs.GetInt(Application.loadedLevelName+"TakeOverOf"+i.ToString());
				if(PlayerPrefs.GetInt(Application.loadedLevelName+"KunLose"+i.ToString()) == 1) {
					kunLose[i] = true;
				} else {
					kunLose[i] = false;
				}
			}
		}
		//thChess2
		if(style == "thChess2") {
			// Each row of the literal is one y and each pair is {team, type}; team 0 fills x=0 and
			// x=2, team 1 x=5 and x=7, 16 chips each with one type 5 chip per team.
			board = new int[,,] {
				{{0,4},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,4}},
				{{0,3},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,3}},
				{{0,2},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,2}},
				{{0,5},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,1}},
				{{0,1},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,5}},
				{{0,2},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,2}},
				{{0,3},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,3}},
				{{0,4},{-1,-1},{0,0},{-1,-1},{-1,-1},{1,0},{-1,-1},{1,4}}
			};
			numOfTeam = 2;
			direction = new int[,] {{1,0},{-1,0}};
			chipLeft = new int[] {16,16};
			loseTeam = new int[numOfTeam];
			kunLose = new bool[numOfTeam];
			takeOverOf = new int[] {0,1};
		}
		//thChess4
		if(style == "thChess4") {
			// Each team holds eight chips in a two-deep block by its own corner, again with one
			// type 5 chip each.
			board = new int[,,] {
				{{0,3},{0,0},{-1,-1},{-1,-1},{1,4},{1,2},{1,5},{1,3}},
				{{0,5},{0,0},{-1,-1},{-1,-1},{1,0},{1,0},{1,0},{1,0}},
				{{0,2},{0,0},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1}},
				{{0,4},{0,0},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1}},
				{{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{2,0},{2,4}},
				{{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{2,0},{2,2}},
				{{3,0},{3,0},{3,0},{3,0},{-1,-1},{-1,-1},{2,0},{2,5}},
				{{3,3},{3,5},{3,2},{3,4},{-1,-1},{-1,-1},{2,0},{2,3}}
			};
			numOfTeam = 4;
			direction = new int[,] {{1,0},{0,1},{-1,0},{0,-1}};
			chipLeft = new int[] {8,8,8,8};
			loseTeam = new int[numOfTeam];
			kunLose = new bool[numOfTeam];
			takeOverOf = new int[] {0,1,2,3};
		}
	}
	
	/// <summary>
	/// Rebuilds the scene from board: each occupied square takes the next unused pooled object of
	/// its type and gets position, facing, team color and a reset chip state; leftover pooled
	/// objects are parked so removed chips vanish.
	/// </summary>
	public void PlaceChip () {
		selectedChip = null;
		int[] poolCount = new int[7];
		for (int y = 0 ; y < 8 ; y++) {
			for (int x = 0 ; x < 8 ; x++) {
				if (board[y,x,0] != -1) {
					GameObject obj = poolingObj[board[y,x,1],poolCount[board[y,x,1]]];
					if (direction[board[y,x,0],0] == 0) {
						if (direction[board[y,x,0],1] == -1) {
							// Example: square x=2, y=3 is placed at (2.496, .1, -3.744).
							obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
							obj.transform.rotation = Quaternion.Euler(new Vector3(270,270,0));
						} else {
							obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
							obj.transform.rotation = Quaternion.Euler(new Vector3(270,90,0));
						}
					} else if (direction[board[y,x,0],0] == -1) {
						obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
						obj.transform.rotation = Quaternion.Euler(new Vector3(270,180,0));
					} else {
						obj.transform.position = new Vector3(dist*x,.1f,-dist*y);
						obj.transform.rotation = Quaternion.Euler(new Vector3(270,0,0));
					}
					// Color comes from the team, so takeover recoloring done in launchTurn carries
					// into every later layout.
					obj.renderer.material.color = color[board[y,x,0]];
					obj.name = x+" "+y;
					chip piece = obj.GetComponent<chip>();
					piece.ResetChip();
					piece.x = x;
					piece.y = y;
					piece.active = false;
					piece.pointNum = 0;
					chipOnBoard[y,x] = piece;
					poolCount[board[y,x,1]]++;
				} else {
					chipOnBoard[y,x] = null;
				}
			}
		}
		for (int i = 0 ; i < 7 ; i++) {
			while (poolCount[i] < poolingCapacity) {
				poolingObj[i,poolCount[i]].transform.position = new Vector3(100,100,100);
				poolCount[i]++;
			}
		}
	}


	/// <summary>
	/// Records this turn's team colors, finds the current team's type 5 chip and asks
	/// functions.thChess_isInDanger about it; the result chooses between check, checkmate, a pass
	/// or a normal move.
	/// </summary>
	public void launchTurn () {
		bool canMove = false;
		int kunX = -1;
		int kunY = -1;
		//prepare for redo,undo
		for (int i = 0 ; i < numOfTeam ; i++) {
			prevColor[prevCount,i] = color[i];
		}
		//find the current kun (kunX,kunY)
		for (int i = 0 ; i < 8 ; i++) {
			for (int j = 0 ; j < 8 ; j++) {
				if ((board[i,j,0] == currentTurn)&&(board[i,j,1] == 5)) {
					kunX = j;
					kunY = i;
					break;
				}
			}
		}
		signGUI.sign = "move";
		//check
		int danger = functions.thChess_isInDanger(board,currentTurn,kunX,kunY);
		// kunX stays -1 when the current team has no type 5 chip left, which skips all check and
		// pass handling.
		if (kunX != -1) {
			if (danger != -1) {
				//check
				signGUI.sign = "check";
				myAudio.PlaySound("hard move 2",1);
				print("DANGERRR");
				bool safe = false;
				for (int i = 0 ; i < 8 ; i ++) {
					for (int j = 0 ; j < 8 ; j++) {
						// Here i is x and j is y; every chip is passed to the call, even after one
						// returns true.
						if (board[j,i,0] == currentTurn) {
							if(functions.thChess_applySafeMoveData(i,j,kunX,kunY)) {
								safe = true;
							}
						}
					}
				}
				// No chip can answer the check: the type 5 chip is hidden, its square's team entry
				// cleared, and the removal written to the current history row.
				if (!safe) {
					//checkmate
					signGUI.sign = "move";
					chipOnBoard[kunY,kunX].moved = true;
					chipOnBoard[kunY,kunX].renderer.enabled = false;
					board[kunY,kunX,0] = -1;
					prevChange[prevCount,0] = -1;
					prevChange[prevCount,1] = -1;
					prevChange[prevCount,2] = -1;
					prevChange[prevCount,3] = -1;
					prevChange[prevCount,4] = kunX;
					prevChange[prevCount,5] = kunY;
					prevChange[prevCount,6] = currentTurn;
					prevChange[prevCount,7] = 5;
					prevChange[prevCount,8] = 0;

					print("CHECKMATE");
					prevCheckMateAbb[prevCount,1] = 1;
					prevEat[prevCount] = currentTurn;
					kunLose[currentTurn] = true;
					chipLeft[currentTurn] -- ;
					// Counted before EndTurn, whose next launchTurn writes the next entry.
					prevCount++;
					// EndTurn runs a nested launchTurn; when it returns, this call still finishes
					// its own win count and save.
					if (mode == "thChess2") {
						loseTeam[currentTurn] = 1;
						EndTurn();
					}
					if (mode == "thChess4") {
						// Each team controlled by the mated team, itself included, passes to the
						// threatening team or to that team's controller, and its color becomes a
						// half mix: (1,0,0,1) with (0,0,1,1) gives (0.5,0,0.5,1).
						for (int i = 0 ; i < numOfTeam ; i++) {
							if (takeOverOf[i] == currentTurn) {
								print(i+"IS TAKEOVERED BY "+danger);
								// prevCount was already advanced, so the old controller goes into
								// the row just written.
								prevTakeOverOf[prevCount-1,i] = takeOverOf[i];
								if (takeOverOf[danger] == danger) {
									color[i] = color[i]/2 + color[danger]/2;
									 takeOverOf[i] = danger;
								} else {
									color[i] = color[i]/2 + color[takeOverOf[danger]]/2;
									 takeOverOf[i] = takeOverOf[danger];
								}
								for (int j = 0 ; j < 8 ; j ++) {
									for (int k = 0 ; k < 8 ; k ++) {
										if (board[j,k,0] == i) {
											chipOnBoard[j,k].renderer.material.color = color[i];
											// Only the mated team's own chips are asked for moves;
											// if none returns true the team passes below.
											if ((i == currentTurn)&&(functions.thChess_applyMoveData(k,j))) {
												canMove = true;
											}
										}
									}
								}
							}
						}
						//abb
						if (!canMove) {
							prevCheckMateAbb[prevCount-1,2] = 1;
							print("ABB");
							EndTurn();
						}
					}
				} else {
					//now move is just check!
					prevCheckMateAbb[prevCount,0] = 1;
					print("CHECK");
				}
			} else {
				// now not in threat of kun
				for (int i = 0 ; i < 8 ; i ++) {
					for (int j = 0 ; j < 8 ; j++) {
						if (board[j,i,0] == currentTurn) {
							if (functions.thChess_applySafeMoveData(i,j,kunX,kunY)) {
								canMove = true;
							}
						}
					}
				}
				// No chip has a safe move, so the turn passes without a check.
				if (!canMove) {
					//abb
					print("ABB");
					EndTurn();
				}
			}
		} else {
			//this entire team has already loss
			for (int i = 0 ; i < 8 ; i++) {
				for (int j = 0 ; j < 8 ; j++) {
					if (board[i,j,0] == currentTurn) {
						// A team without its type 5 chip still gets move data, with no safety test
						// and no pass.
						functions.thChess_applyMoveData(j,i);
					}
				}
			}
		}
		//count how many team is still alive
		int teamLost = 0;
		// A team is beaten when loseTeam is set in two-player mode, or when takeOverOf points
		// elsewhere in four-player mode.
		if (mode == "thChess2") {
			for (int i = 0 ; i < loseTeam.Length ; i ++) {
				if (loseTeam[i] == 1) {
					teamLost ++;
				}
			}
		} else {
			for (int i = 0 ; i < takeOverOf.Length ; i ++) {
				if (takeOverOf[i] != i) {
					teamLost ++;
				}
			}
		}
		// Win when all but one team is beaten: with four teams, three whose takeOverOf points
		// elsewhere give teamLost 3.
		if (teamLost == numOfTeam - 1) {
			signGUI.sign = "win";
			gameEnded = true;
		}
		//write/erase data always
		if (gameEnded) {
			//player win
			PlayerPrefs.SetInt(Application.loadedLevelName+"GameEnded",1);
		} else if (signGUI.sign != "check") {
			// A finished game only sets GameEnded so Awake will not load it, and a position in
			// check is not saved, so a reload resumes from the last turn saved before it.
			PlayerPrefs.SetInt(Application.loadedLevelName+"Saved",1);
			PlayerPrefs.SetInt(Application.loadedLevelName+"GameEnded",0);
			//save numOfTeam
			PlayerPrefs.SetInt(Application.loadedLevelName+"NumOfTeam",numOfTeam);
			//save board
			for (int i = 0 ; i < 8 ; i++) {
				for (int j = 0 ; j < 8 ; j++) {
					for (int t = 0 ; t < 2 ; t++) {
						PlayerPrefs.SetInt(Application.loadedLevelName+"Board"+i.ToString()+j.ToString()+t.ToString(),board[i,j,t]);
					}
				}
			}
			//save currentTurn
			PlayerPrefs.SetInt(Application.loadedLevelName+"CurrentTurn",currentTurn);
			for (int i = 0 ; i < numOfTeam ; i++) {
				//save chipLeft loseTeam kunLose takeOverOf
				PlayerPrefs.SetInt(Application.loadedLevelName+"ChipLeft"+i.ToString(),chipLeft[i]);
				PlayerPrefs.SetInt(Application.loadedLevelName+"LoseTeam"+i.ToString(),loseTeam[i]);
				PlayerPrefs.SetInt(Application.loadedLevelName+"TakeOverOf"+i.ToString(),takeOverOf[i]);
				if (kunLose[i] == true) {
					PlayerPrefs.SetInt(Application.loadedLevelName+"KunLose"+i.ToString(),1);
				} else {
					PlayerPrefs.SetInt(Application.loadedLevelName+"KunLose"+i.ToString(),0);
				}
			}
		}
	}

	/// <summary>
	/// PlaceChip first syncs the pieces with board, functions.ChangeTurn then runs, and launchTurn
	/// judges the new position; if that team must pass too, the calls nest again.
	/// </summary>
	public void EndTurn() {
		PlaceChip();
		functions.ChangeTurn("chess");
		launchTurn();
	}
}

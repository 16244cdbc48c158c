/*
 * Static rule helpers for several 8x8 board games, each working on the state of a game manager
 * held in a static field. A manager's board array is indexed [y,x,k]: k 0 holds the owning team
 * (-1 for an empty cell) and k 1 holds the piece type. The apply functions scan outward from a
 * piece and write its legal destinations into rows of that piece's chipOnBoard pointData (for
 * othello, into pointCollector). They set pointNum and active only when at least one row was
 * written. The PrevTurn functions step the manager's prevCount back and undo that history entry,
 * restoring captured chips, the ended flag, the turn and the board as each game requires, before
 * calling the manager's PlaceChip and launchTurn.
 */
using UnityEngine;

/// <summary>
/// Every member shown is static, so game code calls these as functions.name once the manager fields
/// below have been assigned.
/// </summary>
public class functions : MonoBehaviour {

	/// <summary>
	/// Board, pieces and undo history for the hos game; applyMoveData, applyEatData, canConEat,
	/// ChangeTurn("hos") and the un-prefixed undo helpers read and write it.
	/// </summary>
	public static manager manager;

	/// <summary>
	/// State read by every thChess_ method, by removeTeam and by ChangeTurn("chess"); its
	/// takeOverOf, direction and history arrays are indexed by team number.
	/// </summary>
	public static thChessManager thChess_manager;
	public static trainManager train_manager;
	/// <summary>
	/// State for the neeb game, used by the neeb_ methods and ChangeTurn("neeb").
	/// </summary>
	public static neebManager neeb_manager;

	/// <summary>
	/// State for the othello game; its pointCollector, not a per-piece chipOnBoard entry, receives
	/// the legal placements.
	/// </summary>
	public static othelloManager othello_manager;

	//데이터 값 할당 함수
	public static bool applyMoveData(int x, int y, int type, int directionX, int directionY){
		// Lists the non-capturing moves of the hos piece at (x,y) into chipOnBoard[y,x].pointData,
		// one row per move: columns 0 and 1 hold the target x and y, and column 2 is 0 for a plain
		// move or 2 when a type 0 piece lands on the far edge. Type 0 steps one square diagonally
		// forward along (directionX, directionY), and type 1 slides diagonally any distance. With
		// no move found, the method returns false and leaves pointNum and active as they were.
		int toX;
		int toY;


		// num is both the move count and the next free row of pointData; rows are written from 0,
		// so rows left over from an earlier call for this piece are overwritten.
		int num=0;


		//hos mode
		int hosX=-1;
		int hosY=-1;

		switch(type){
		case 0:

			// A horizontal direction moves one column forward and one row up or down; directionY
			// is not read in this branch. Example: x=3, y=4, directionX=1 gives targets (4,3) and
			// (4,5), and since hosX is 7 both get code 0.
			if(directionX!=0){
				toX=x+directionX;

				if(directionX==1){
					hosX=7;
				}else{
					hosX=0;
				}

				// i takes only -1 and +1, so exactly the two diagonal squares on the forward side
				// are tried.
				for(int i=-1;i<=1;i+=2){
					toY=y+i;

					if(isInBoard(toX,toY)){
						if(isEmpty(toX, toY, manager.board)){
							manager.chipOnBoard[y,x].pointData[num,0]=toX;
							manager.chipOnBoard[y,x].pointData[num,1]=toY;
							if(toX==hosX){
								manager.chipOnBoard[y,x].pointData[num,2]=2;
							}else{
								manager.chipOnBoard[y,x].pointData[num,2]=0;
							}
							num++;
						}
					}
				}
			}else{//dirX=0, dirY!=0
				// With directionX 0 the piece advances along y instead; any directionY other than
				// 1 is treated as heading toward row 0.
				toY=y+directionY;

				if(directionY==1){
					hosY=7;
				}else{
					hosY=0;
				}


				print("55555"+toY);

				for(int i=-1;i<=1;i+=2){
					toX=x+i;

					if(isInBoard(toX,toY)){
						if(isEmpty(toX, toY, manager.board)){
							manager.chipOnBoard[y,x].pointData[num,0]=toX;
							manager.chipOnBoard[y,x].pointData[num,1]=toY;
							if(toY==hosY){
								manager.chipOnBoard[y,x].pointData[num,2]=2;
							}else{
								manager.chipOnBoard[y,x].pointData[num,2]=0;
							}
							num++;
						}
					}
				}
			}
			break;

		case 1:
			// Type 1 walks each of the four diagonals from distance 1 up to 7, recording every
			// empty square. It stops at the first occupied or off-board square, so it never passes
			// over a piece. Every such move gets code 0, because the edge test is not applied to
			// this type.
			for(int xDir=-1;xDir<=1;xDir+=2){
				for(int yDir=-1;yDir<=1;yDir+=2){
					// boardRange stops at 7, the longest diagonal distance on an 8x8 board.
					for(int boardRange=1;boardRange<8;boardRange++){
						toX=x+boardRange*xDir;
						toY=y+boardRange*yDir;

						if(isInBoard(toX,toY)){
							if (isEmpty(toX, toY, manager.board)){
								manager.chipOnBoard [y, x].pointData [num, 0] = toX;
								manager.chipOnBoard [y, x].pointData [num, 1] = toY;
								manager.chipOnBoard [y, x].pointData [num, 2] = 0;
								num++;
							}else{
								break;
							}
						}else{
							break;
						}
					}
				}
			}
			break;
		}


		// num counts the rows written by whichever case ran; any type other than 0 or 1 leaves it
		// at 0 and returns false.
		if(num!=0){
			manager.chipOnBoard [y, x].pointNum = num;
			manager.chipOnBoard [y, x].active = true;
			return true;
		}
		return false;

	}

	/// <summary>
	/// Lists the captures available to the hos piece at (x,y) against pieces not owned by
	/// manager.currentTurn, writing rows into the same pointData. Columns 0 and 1 are the landing
	/// square, and columns 3 and 4 are the captured piece's square. Column 2 is 1 for a capture, or
	/// 3 for a type 0 capture that lands on the far edge. pointNum and active are set whenever a
	/// capture is found, and the returned done is true exactly when num is non-zero.
	/// </summary>
	public static bool applyEatData(int x, int y, int type, int directionX, int directionY){
		int pX;
		int pY;
		int eX;
		int eY;

		// Rows start again at 0, so any moves applyMoveData wrote for this piece are overwritten
		// by the captures.
		int num=0;
		bool done=false;

		switch(type){
		case 0:
			// A type 0 piece jumps two squares diagonally forward over an adjacent enemy. Example:
			// directionX=1 at x=3, y=4 checks for an enemy at (4,3) and (4,5), with landing
			// squares at (5,2) and (5,6).
			if(directionX!=0){
				pX=x+2*directionX;
				eX=x+directionX;

				for(int i=-1;i<=1;i+=2){
					pY=y+2*i;
					eY=y+i;
					// Both the landing square and the jumped square must be on the board before
					// either one is read.
					if(isInBoard(pX,pY) && isInBoard(eX, eY)){
						if(isEmpty(pX, pY, manager.board)){
							if(isEnemy(eX, eY, manager.currentTurn, manager.board)){
								manager.chipOnBoard[y,x].pointData[num,0]=pX;
								manager.chipOnBoard[y,x].pointData[num,1]=pY;
								// isHosPoint tests the landing square against the same far edge
								// that applyMoveData uses, turning code 1 into 3.
								if(isHosPoint(pX,pY,directionX,directionY)){
									manager.chipOnBoard[y,x].pointData[num,2]=3;
								}else{
									manager.chipOnBoard[y,x].pointData[num,2]=1;
								}
								manager.chipOnBoard[y,x].pointData[num,3]=eX;
								manager.chipOnBoard[y,x].pointData[num,4]=eY;
								num++;
								done=true;
							}
						}
					}
				}
			}else{
				// Moving along y, the jumped square is one column sideways and one row forward,
				// and the landing square is two of each.
				pY=y+2*directionY;
				eY=y+directionY;

				for(int i=-1;i<=1;i+=2){
					pX=x+2*i;
					eX=x+i;
					if(isInBoard(pX,pY) && isInBoard(eX, eY)){
						if(isEmpty(pX, pY, manager.board)){
							if(isEnemy(eX, eY, manager.currentTurn, manager.board)){
								manager.chipOnBoard[y,x].pointData[num,0]=pX;
								manager.chipOnBoard[y,x].pointData[num,1]=pY;
								if(isHosPoint(pX, pY, directionX, directionY)){
									manager.chipOnBoard[y,x].pointData[num,2]=3;
								}else{
									manager.chipOnBoard[y,x].pointData[num,2]=1;
								}
								manager.chipOnBoard[y,x].pointData[num,3]=eX;
								manager.chipOnBoard[y,x].pointData[num,4]=eY;
								num++;
								done=true;
							}
						}
					}
				}


			}
			break;


		case 1:
			print("hos eat check");
			// Type 1 walks each diagonal with (eX,eY) as the square being inspected and (pX,pY) as
			// the square just beyond it. Empty squares are passed over. The first enemy ends the
			// walk and yields a capture only if the square behind it is empty, and an own piece
			// also ends the walk. This gives at most one capture per diagonal, four in all, always
			// landing directly behind the enemy.
			for(int xDir=-1;xDir<=1;xDir+=2){
				for(int yDir=-1;yDir<=1;yDir+=2){
					
					for(int boardRange=1;boardRange<8;boardRange++){
						eX=x+boardRange*xDir;
						pX=eX+xDir;
						eY=y+boardRange*yDir;
						pY=eY+yDir;

						print("eat "+eX+"-"+eY);
						print("to "+pX+"-"+pY);
						// Requiring pX,pY to be on the board ends the walk one square early, so a
						// run of empty squares reaching the edge stops when the square beyond
						// leaves the board.
						if(isInBoard(pX,pY)&&isInBoard(eX,eY)){
							if(isEnemy(eX,eY,manager.currentTurn, manager.board)){
								if(isEmpty(pX,pY,manager.board)){
									manager.chipOnBoard [y, x].pointData [num, 0] = pX;
									manager.chipOnBoard [y, x].pointData [num, 1] = pY;
									// Long-range captures always get code 1, because the far-edge
									// test is not applied here.
									manager.chipOnBoard [y, x].pointData [num, 2] = 1;
									manager.chipOnBoard [y, x].pointData [num, 3] = eX;
									manager.chipOnBoard [y, x].pointData [num, 4] = eY;
									num++;
									done = true;
									break;
								}else{
									break;
								}
							}else if(!isEmpty(eX,eY,manager.board)){
								break;
							}
						}else{
							break;
						}
					}
				}
			}
			break;
		}

		if (num != 0) {
			manager.chipOnBoard [y, x].pointNum = num;
			manager.chipOnBoard [y, x].active = true;
		}

		return done;
	}

	/// <summary>
	/// Runs the same capture search as applyEatData for the same piece types, but returns true at
	/// the first capture found. It writes nothing into pointData or the chip's flags, so it can
	/// report whether a capture exists without disturbing the stored rows. It returns false when
	/// there is no capture, or when type is neither 0 nor 1.
	/// </summary>
	public static bool canConEat(int x, int y, int type, int directionX, int directionY){
		int pX;
		int pY;
		int eX;
		int eY;

		switch(type){
		case 0:
			if(directionX!=0){
				pX=x+2*directionX;
				eX=x+directionX;

				for(int i=-1;i<=1;i+=2){
					pY=y+2*i;
					eY=y+i;
					if(isInBoard(pX,pY) && isInBoard(eX, eY)){
						if(isEmpty(pX, pY, manager.board)){
							if(isEnemy(eX, eY, manager.currentTurn, manager.board)){
								return true;
							}
						}
					}
				}
			}else{
				pY=y+2*directionY;
				eY=y+directionY;

				for(int i=-1;i<=1;i+=2){
					pX=x+2*i;
					eX=x+i;
					if(isInBoard(pX,pY) && isInBoard(eX, eY)){
						if(isEmpty(pX, pY, manager.board)){
							if(isEnemy(eX, eY, manager.currentTurn, manager.board)){
								return true;
							}
						}
					}
				}
			}
			break;

		case 1:
			print("hos eat check");
			// The diagonal walks stop under the same conditions as in applyEatData, so the two
			// methods agree on which captures exist.
			for(int xDir=-1;xDir<=1;xDir+=2){
				for(int yDir=-1;yDir<=1;yDir+=2){
					for(int boardRange=1;boardRange<8;boardRange++){
						eX=x+boardRange*xDir;
						pX=eX+xDir;
						eY=y+boardRange*yDir;
						pY=eY+yDir;

						print("eat "+eX+"-"+eY);
						print("to "+pX+"-"+pY);
						if(isInBoard(pX,pY)&&isInBoard(eX,eY)){
							if(isEnemy(eX,eY,manager.currentTurn, manager.board)){
								if(isEmpty(pX,pY,manager.board)){
									return true;
								}else{
									break;
								}
							}else if(!isEmpty(eX,eY,manager.board)){
								break;
							}
						}else{
							break;
						}
					}
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Returns true when (x,y) lies on the board edge the piece is heading toward. A nonzero dirX
	/// decides alone: 1 means column 7 and any other nonzero value means column 0. Only when dirX
	/// is 0 does dirY choose row 7 (for 1) or row 0. Off-board points give false.
	/// </summary>
	public static bool isHosPoint(int x, int y, int dirX, int dirY){
		if(isInBoard(x,y)){
			if(dirX!=0){
				if(dirX==1){
					if(x==7){
						return true;
					}
				}else{
					if(x==0){
						return true;
					}
				}
			}else{
				if(dirY==1){
					if(y==7){
						return true;
					}
				}else{
					if(y==0){
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True only for an on-board, occupied square whose owner differs from currentTurn, so empty
	/// and off-board squares are never enemies. Callers may pass any team number as currentTurn, as
	/// othello_applyMoveData does with allyTeam.
	/// </summary>
	public static bool isEnemy(int x, int y, int currentTurn, int[,,] board){
		if(isInBoard(x,y)&&!isEmpty(x,y,board)&&board[y,x,0]!=currentTurn){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mirror of isEnemy: true only for an on-board square owned by currentTurn.
	/// </summary>
	public static bool isCurrentPlayer(int x, int y, int currentTurn, int[,,] board){
		if(isInBoard(x,y)&&!isEmpty(x,y,board)&&board[y,x,0]==currentTurn){
			return true;
		}
		return false;
	}


	/// <summary>
	/// A square is empty when its team slot holds -1. An off-board square reports false, so the
	/// sliding loops treat the board edge like an occupied square, and the bounds check keeps the
	/// array access in range.
	/// </summary>
	public static bool isEmpty(int x, int y, int[,,] board){
		if(isInBoard(x,y)){
			if(board[y,x,0]==-1){
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}

	/// <summary>
	/// Valid coordinates run from 0 to 7 inclusive on both axes, matching the fixed 8x8 boards used
	/// throughout.
	/// </summary>
	public static bool isInBoard(int x, int y){
		if(x>=0&&x<=7&&y>=0&&y<=7){
			return true;
		}
		return false;
	}



	//Global func
	//턴 바꿔주는 함수. 넘어가다 pass되는 팀이 지면 넘어가기.
	public static void ChangeTurn(string mode){
		// Advances the chosen game's currentTurn by one, wrapping modulo numOfTeam. For hos, chess
		// and neeb it recurses until it reaches a team whose loseTeam entry is not 1. Example:
		// with 4 teams and currentTurn 3 the turn becomes 0, and if team 0 has lost, the recursive
		// call moves it on to 1. Othello does not consult loseTeam, and an unknown mode changes
		// nothing.
		switch(mode){
		case "hos":
			manager.currentTurn++;
			manager.currentTurn%=manager.numOfTeam;
			if(manager.loseTeam[manager.currentTurn]==1){
				ChangeTurn("hos");
			}
			break;
		case "chess":
			thChess_manager.currentTurn++;
			thChess_manager.currentTurn%=thChess_manager.numOfTeam;
			if(thChess_manager.loseTeam[thChess_manager.currentTurn]==1){
				ChangeTurn("chess");
			}
			break;
		case "neeb":
			neeb_manager.currentTurn++;
			neeb_manager.currentTurn%=neeb_manager.numOfTeam;
			if(neeb_manager.loseTeam[neeb_manager.currentTurn]==1){
				ChangeTurn("neeb");
			}
			break;

		case "othello":
			othello_manager.currentTurn++;
			othello_manager.currentTurn%=othello_manager.numOfTeam;
			break;

		}



	}



	//hos global

	public static void PrevTurn(){
		// preving is set first and stays set even when there is no history entry left to undo.
		manager.preving = true;

		// After the decrement, prevCount indexes the entry being undone; dropping below 0 means
		// none is left, so the count is held at 0 and the board is not touched.
		manager.prevCount--;

		if(manager.prevCount<0){
			manager.prevCount=0;
		}else{

			myAudio.PlaySound("light move 1", 1);

			// The captured chip is counted back and the ended flag is cleared before the board is
			// restored.
			prevEat ();
			//마지막 재생이 종료된경우 재생으로 돌려주기
			prevEnd();
			// The turn stored with the entry is restored before LoadOldBoard, PlaceChip and
			// launchTurn run, so that those calls see the state of the undone entry.
			manager.currentTurn=manager.prevTurn[manager.prevCount];
			//보드 복구
			LoadOldBoard();
			//칩 교체
			manager.PlaceChip();
			//차례 시작
			manager.launchTurn();
		}
	}

	//재생중 잡힌 칩 다시 살려주기
	public static void prevEat(){
		// prevEat[prevCount] holds the team that lost a chip in this entry, or -1 when nothing was
		// captured. Undoing gives that team one chip back and clears its loseTeam mark, so
		// ChangeTurn no longer skips it.
		if(manager.prevEat[manager.prevCount]!=-1){
			manager.chipLeft[manager.prevEat[manager.prevCount]]++;
			manager.loseTeam[manager.prevEat[manager.prevCount]]=0;	
		}
	}

	/// <summary>
	/// Clears gameEnded so that play resumes after undoing a finishing move; when the game has not
	/// ended, nothing changes.
	/// </summary>
	public static void prevEnd(){
		if(manager.gameEnded){
			manager.gameEnded = false;
		}
	}

	/// <summary>
	/// Reverses one hos history entry in place. A prevChange row stores the square the piece came
	/// from in columns 0 and 1, and its current square in columns 2 and 3. Columns 4 and 5 hold a
	/// captured square (-1 in column 4 if none), and columns 6 and 7 that piece's team and type. A
	/// 1 in column 8 means the mover's type must go back to 0.
	/// </summary>
	public static void LoadOldBoard(){
		int i = manager.prevCount;
		// Team and type are copied back before the current square is cleared; doing it in the
		// opposite order would copy an empty square.
		manager.board[manager.prevChange[i,1], manager.prevChange[i,0], 0] = manager.board[manager.prevChange[i,3], manager.prevChange[i,2], 0];
		manager.board[manager.prevChange[i,1], manager.prevChange[i,0], 1] = manager.board[manager.prevChange[i,3], manager.prevChange[i,2], 1];
		manager.board[manager.prevChange[i,3], manager.prevChange[i,2], 0] = -1;
		manager.board[manager.prevChange[i,3], manager.prevChange[i,2], 1] = -1;

		// The captured piece is rewritten from the values saved in the entry, because its square
		// no longer holds them.
		if(manager.prevChange[i,4]!=-1){
			manager.board[manager.prevChange[i,5], manager.prevChange[i,4], 0] = manager.prevChange[i,6];
			manager.board[manager.prevChange[i,5], manager.prevChange[i,4], 1] = manager.prevChange[i,7];
		}
		// A 1 in column 8 sets the returned piece's type back to 0, the single-step type in
		// applyMoveData.
		if(manager.prevChange[i,8]==1){
			manager.board[manager.prevChange[i,1], manager.prevChange[i,0], 1] = 0;
		}
	}


	//thchess
	//take over function
	public static bool thChess_isFlipPoint(int x, int y, int dirX, int dirY){
		// True when the square is reached past the middle of the board along a team's direction:
		// column 5 when dirX is 1, column 2 when dirX is -1, row 5 when dirY is 1 and row 2 when
		// dirY is -1. Each axis is tested separately, so either one can match. Off-board squares
		// give false.
		if(isInBoard(x,y)){
			if(dirX==1&&x==5){
				return true;
			}
			if(dirX==-1&&x==2){
				return true;
			}
			if(dirY==1&&y==5){
				return true;
			}
			if(dirY==-1&&y==2){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Decides whether the piece at (x,y) is an enemy of team, treating teams linked through
	/// takeOverOf as allies. The square must be held by another team, neither team may be the
	/// takeOverOf of the other, and the two may not share the same takeOverOf value. Example: with
	/// takeOverOf[2] equal to 0, team 0 does not treat team 2's pieces as enemies, and team 2 does
	/// not treat team 0's as enemies.
	/// </summary>
	public static bool thChess_isEnemyOf(int team, int x, int y){
		int[] takeOverOf = thChess_manager.takeOverOf;
		int[,,] board = thChess_manager.board;
		if(isInBoard(x,y)&&!isEmpty(x,y,board)&&board[y,x,0]!=team&&team!=takeOverOf[board[y,x,0]]
			&&takeOverOf[team]!=board[y,x,0]&&takeOverOf[team]!=takeOverOf[board[y,x,0]]){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Lists every move of the chess piece at (x,y) into chipOnBoard[y,x].pointData, without
	/// checking whether a move leaves a piece open to capture; thChess_applySafeMoveData adds that
	/// check. Column 2 codes are 0 for a move, 1 for a capture, 2 for a move onto a flip point and
	/// 3 for a capture onto one. For captures, columns 3 and 4 repeat the destination because the
	/// captured piece sits there. The piece's team and type come from the board, and its forward
	/// vector comes from direction[team].
	/// </summary>
	public static bool thChess_applyMoveData(int x, int y){
		int toX;
		int toY;

		int team = thChess_manager.board[y,x,0];
		int type = thChess_manager.board[y,x,1];
		int refX = thChess_manager.direction[thChess_manager.board[y,x,0],0];
		int refY = thChess_manager.direction[thChess_manager.board[y,x,0],1];

		int num=0;

		//make boardcopy
		int[,,] boardCopy=new int[8,8,2];
		// Emptiness is tested on this snapshot while thChess_isEnemyOf reads
		// thChess_manager.board; nothing is written to either board here, so both give the same
		// answer.
		for(int i=0;i<8;i++){
			for(int j=0;j<8;j++){
				for(int k=0;k<2;k++){
					boardCopy[i,j,k]=thChess_manager.board[i,j,k];
				}
			}
		}

		switch(type){
		// Type 0 steps one square forward onto an empty square and captures only diagonally
		// forward. Example: team direction (0,1) at x=4, y=1 gives a move to (4,2) and checks for
		// captures at (3,2) and (5,2).
		case 0:
			toX=x+refX;
			toY=y+refY;

			if(isInBoard(toX,toY)&&isEmpty(toX,toY,boardCopy)){
				thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
				thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
				// Reaching row or column 5 or 2 in the forward direction raises the code to 2, or
				// to 3 for a capture.
				if(thChess_isFlipPoint(toX,toY,refX,refY)){
					thChess_manager.chipOnBoard[y,x].pointData[num,2]=2;
				}else{
					thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
				}
				num++;
			}

			if(refX!=0){
				toX=x+refX;
				for(int i=-1;i<=1;i+=2){
					toY=y+i;
					if(isInBoard(toX,toY)&&thChess_isEnemyOf(team,toX,toY)){
						thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
						thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
						if(thChess_isFlipPoint(toX,toY,refX,refY)){
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=3;
						}else{
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
						}
						num++;
					}
				}
			}

			if(refY!=0){
				toY=y+refY;
				for(int i=-1;i<=1;i+=2){
					toX=x+i;
					if(isInBoard(toX,toY)&&thChess_isEnemyOf(team,toX,toY)){
						thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
						thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;						
						if(thChess_isFlipPoint(toX,toY,refX,refY)){
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=3;
						}else{
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
						}
						num++;
					}
				}
			}
			break;

		// Types 1 and 6 both use the four diagonal neighbours, moving onto empty squares and
		// capturing enemies; own and allied pieces block.
		case 1:
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					toX=x+i;
					toY=y+j;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
							num++;
						}else if(thChess_isEnemyOf(team,toX,toY)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
							num++;
						}
					}
				}
			}
			break;

		// Type 2 combines the single forward square with the four diagonals, and unlike type 0 it
		// may also capture straight ahead.
		case 2:
			toX=x+refX;
			toY=y+refY;
			if(isInBoard(toX,toY)){
				if(isEmpty(toX,toY,boardCopy)){
					thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
					thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
					thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
					num++;
				}else if(thChess_isEnemyOf(team,toX,toY)){
					thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
					thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
					thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
					thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
					thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
					num++;
				}
			}
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					toX=x+i;
					toY=y+j;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
							num++;
						}else if(thChess_isEnemyOf(team,toX,toY)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
							num++;
						}
					}
				}
			}
			break;

		// Type 3 uses the eight L-shaped offsets: j=1 gives (±1,±2) and j=2 gives (±2,±1), because
		// the y step is 3-j. Squares in between are not checked.
		case 3:
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=2;j++){
					for(int k=-1;k<=1;k+=2){
						toX=x+j*i;
						toY=y+(3-j)*k;
						if(isInBoard(toX,toY)){
							if(isEmpty(toX,toY,boardCopy)){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}else if(thChess_isEnemyOf(team,toX,toY)){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
						}

					}
				}
			}
			break;

		// Type 4 slides left and right, then up and down, recording each empty square and stopping
		// at the first occupied one, which becomes a capture only if it holds an enemy. Off-board
		// steps do not break the loop; they are skipped until j reaches 8.
		case 4:
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=8;j++){
					toX=x+j*i;
					toY=y;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
							num++;
						}else{
							if(thChess_isEnemyOf(team,toX,toY)){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
							break;
						}
					}					
				}
			}
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=8;j++){
					toX=x;
					toY=y+j*i;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
							num++;
						}else{
							if(thChess_isEnemyOf(team,toX,toY)){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
							break;
						}
					}					
				}
			}
			break;

		// Type 5 uses all eight neighbours, and the i!=0||j!=0 test excludes the piece's own
		// square.
		case 5:
			for(int i=-1;i<=1;i++){
				for(int j=-1;j<=1;j++){
					if(i!=0||j!=0){
						toX=x+i;
						toY=y+j;
						if(isInBoard(toX,toY)){
							if(isEmpty(toX,toY,boardCopy)){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}else if(thChess_isEnemyOf(team,toX,toY)){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
						}
					}
				}
			}
			break;

		case 6:
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					toX=x+i;
					toY=y+j;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
							num++;
						}else if(thChess_isEnemyOf(team,toX,toY)){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
							num++;
						}
					}
				}
			}
			break;
		}

		// Unknown types, or pieces with nowhere to go, return false and leave pointNum and active
		// unchanged.
		if(num!=0){
			thChess_manager.chipOnBoard [y, x].pointNum = num;
			thChess_manager.chipOnBoard [y, x].active = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Generates the same candidates as thChess_applyMoveData but keeps only those after which
	/// thChess_isInDanger finds no opposing piece able to reach (kunPosX, kunPosY). Each candidate
	/// is tried on a fresh tempBoard with the piece moved and its origin cleared, so the real board
	/// never changes. A captured piece disappears from tempBoard because the mover overwrites its
	/// square, so it no longer counts as an attacker.
	/// </summary>
	public static bool thChess_applySafeMoveData(int x, int y, int kunPosX, int kunPosY){
		int toX;
		int toY;

		int team = thChess_manager.board[y,x,0];
		int type = thChess_manager.board[y,x,1];
		int refX = thChess_manager.direction[thChess_manager.board[y,x,0],0];
		int refY = thChess_manager.direction[thChess_manager.board[y,x,0],1];

		int num=0;

		//make boardcopy
		int[,,] boardCopy=new int[8,8,2];
		for(int i=0;i<8;i++){
			for(int j=0;j<8;j++){
				for(int k=0;k<2;k++){
					boardCopy[i,j,k]=thChess_manager.board[i,j,k];
				}
			}
		}

		switch(type){
		case 0:
			toX=x+refX;
			toY=y+refY;

			if(isInBoard(toX,toY)&&isEmpty(toX,toY,boardCopy)){
				// tempBoard is rebuilt from boardCopy for every candidate, so one trial move never
				// carries over into the next.
				int[,,] tempBoard=new int[8,8,2];
				for(int i=0;i<8;i++){
					for(int j=0;j<8;j++){
						for(int k=0;k<2;k++){
							tempBoard[i,j,k]=boardCopy[i,j,k];
						}
					}
				}
				tempBoard[toY,toX,0]=tempBoard[y,x,0];
				tempBoard[toY,toX,1]=tempBoard[y,x,1];
				tempBoard[y,x,0]=-1;
				tempBoard[y,x,1]=-1;

				// A result of -1 means no team's piece can reach the protected square on the trial
				// board.
				if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
					thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
					thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
					if(thChess_isFlipPoint(toX,toY,refX,refY)){
						thChess_manager.chipOnBoard[y,x].pointData[num,2]=2;
					}else{
						thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
					}
					num++;
				}			
			}

			if(refX!=0){
				toX=x+refX;
				for(int i=-1;i<=1;i+=2){
					toY=y+i;
					if(isInBoard(toX,toY)&&thChess_isEnemyOf(team,toX,toY)){
						int[,,] tempBoard=new int[8,8,2];
						for(int j=0;j<8;j++){
							for(int k=0;k<8;k++){
								for(int l=0;l<2;l++){
									tempBoard[j,k,l]=boardCopy[j,k,l];
								}
							}
						}
						tempBoard[toY,toX,0]=tempBoard[y,x,0];
						tempBoard[toY,toX,1]=tempBoard[y,x,1];
						tempBoard[y,x,0]=-1;
						tempBoard[y,x,1]=-1;

						if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
							if(thChess_isFlipPoint(toX,toY,refX,refY)){
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=3;
							}else{
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
							}
							num++;
						}
					}
				}
			}

			if(refY!=0){
				toY=y+refY;
				for(int i=-1;i<=1;i+=2){
					toX=x+i;
					if(isInBoard(toX,toY)&&thChess_isEnemyOf(team,toX,toY)){
						int[,,] tempBoard=new int[8,8,2];
						for(int j=0;j<8;j++){
							for(int k=0;k<8;k++){
								for(int l=0;l<2;l++){
									tempBoard[j,k,l]=boardCopy[j,k,l];
								}
							}
						}
						tempBoard[toY,toX,0]=tempBoard[y,x,0];
						tempBoard[toY,toX,1]=tempBoard[y,x,1];
						tempBoard[y,x,0]=-1;
						tempBoard[y,x,1]=-1;

						if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
							thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
							thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;						
							if(thChess_isFlipPoint(toX,toY,refX,refY)){
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=3;
							}else{
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
							}
							num++;
						}
					}
				}
			}
			break;

		case 1:
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					toX=x+i;
					toY=y+j;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}
							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}
						}else if(thChess_isEnemyOf(team,toX,toY)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}

							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
						}
					}
				}
			}
			break;

		case 2:
			toX=x+refX;
			toY=y+refY;
			if(isInBoard(toX,toY)){
				if(isEmpty(toX,toY,boardCopy)){
					int[,,] tempBoard=new int[8,8,2];
					for(int k=0;k<8;k++){
						for(int l=0;l<8;l++){
							for(int m=0;m<2;m++){
								tempBoard[k,l,m]=boardCopy[k,l,m];
							}
						}
					}
					tempBoard[toY,toX,0]=tempBoard[y,x,0];
					tempBoard[toY,toX,1]=tempBoard[y,x,1];
					tempBoard[y,x,0]=-1;
					tempBoard[y,x,1]=-1;

					if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
						thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
						thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
						num++;
					}
				}else if(thChess_isEnemyOf(team,toX,toY)){
					int[,,] tempBoard=new int[8,8,2];
					for(int k=0;k<8;k++){
						for(int l=0;l<8;l++){
							for(int m=0;m<2;m++){
								tempBoard[k,l,m]=boardCopy[k,l,m];
							}
						}
					}
					tempBoard[toY,toX,0]=tempBoard[y,x,0];
					tempBoard[toY,toX,1]=tempBoard[y,x,1];
					tempBoard[y,x,0]=-1;
					tempBoard[y,x,1]=-1;

					if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
						thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
						thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
						thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
						thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
						num++;
					}
				}
			}
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					toX=x+i;
					toY=y+j;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}
							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}
						}else if(thChess_isEnemyOf(team,toX,toY)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}

							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
						}
					}
				}
			}
			break;

		case 3:
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=2;j++){
					for(int k=-1;k<=1;k+=2){
						toX=x+j*i;
						toY=y+(3-j)*k;
						if(isInBoard(toX,toY)){
							if(isEmpty(toX,toY,boardCopy)){
								int[,,] tempBoard=new int[8,8,2];
								for(int l=0;l<8;l++){
									for(int m=0;m<8;m++){
										for(int n=0;n<2;n++){
											tempBoard[l,m,n]=boardCopy[l,m,n];
										}
									}
								}
								tempBoard[toY,toX,0]=tempBoard[y,x,0];
								tempBoard[toY,toX,1]=tempBoard[y,x,1];
								tempBoard[y,x,0]=-1;
								tempBoard[y,x,1]=-1;

								if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
									thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
									num++;
								}
							}else if(thChess_isEnemyOf(team,toX,toY)){
								int[,,] tempBoard=new int[8,8,2];
								for(int l=0;l<8;l++){
									for(int m=0;m<8;m++){
										for(int n=0;n<2;n++){
											tempBoard[l,m,n]=boardCopy[l,m,n];
										}
									}
								}
								tempBoard[toY,toX,0]=tempBoard[y,x,0];
								tempBoard[toY,toX,1]=tempBoard[y,x,1];
								tempBoard[y,x,0]=-1;
								tempBoard[y,x,1]=-1;

								if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
									thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
									num++;
								}
							}
						}

					}
				}
			}
			break;

		case 4:
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=8;j++){
					toX=x+j*i;
					toY=y;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}
							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}
						}else{
							if(thChess_isEnemyOf(team,toX,toY)){
								int[,,] tempBoard=new int[8,8,2];
								for(int k=0;k<8;k++){
									for(int l=0;l<8;l++){
										for(int m=0;m<2;m++){
											tempBoard[k,l,m]=boardCopy[k,l,m];
										}
									}
								}
								tempBoard[toY,toX,0]=tempBoard[y,x,0];
								tempBoard[toY,toX,1]=tempBoard[y,x,1];
								tempBoard[y,x,0]=-1;
								tempBoard[y,x,1]=-1;

								if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
									thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
									num++;
								}
							}
							// The slide ends at the first occupied square whether or not the
							// capture there passed the danger test.
							break;
						}
					}					
				}
			}
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=8;j++){
					toX=x;
					toY=y+j*i;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}
							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}
						}else{
							if(thChess_isEnemyOf(team,toX,toY)){
								int[,,] tempBoard=new int[8,8,2];
								for(int k=0;k<8;k++){
									for(int l=0;l<8;l++){
										for(int m=0;m<2;m++){
											tempBoard[k,l,m]=boardCopy[k,l,m];
										}
									}
								}
								tempBoard[toY,toX,0]=tempBoard[y,x,0];
								tempBoard[toY,toX,1]=tempBoard[y,x,1];
								tempBoard[y,x,0]=-1;
								tempBoard[y,x,1]=-1;

								if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
									thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
									num++;
								}
							}
							break;
						}
					}					
				}
			}
			break;

		case 5:
			for(int i=-1;i<=1;i++){
				for(int j=-1;j<=1;j++){
					if(i!=0||j!=0){
						toX=x+i;
						toY=y+j;
						if(isInBoard(toX,toY)){
							if(isEmpty(toX,toY,boardCopy)){
								int[,,] tempBoard=new int[8,8,2];
								for(int k=0;k<8;k++){
									for(int l=0;l<8;l++){
										for(int m=0;m<2;m++){
											tempBoard[k,l,m]=boardCopy[k,l,m];
										}
									}
								}
								tempBoard[toY,toX,0]=tempBoard[y,x,0];
								tempBoard[toY,toX,1]=tempBoard[y,x,1];
								tempBoard[y,x,0]=-1;
								tempBoard[y,x,1]=-1;

								// For type 5 the square tested is the destination (toX, toY)
								// rather than (kunPosX, kunPosY), so a type 5 move is kept only if
								// its own new square cannot be reached by opposing pieces.
								if(thChess_isInDanger(tempBoard, team, toX, toY)==-1){
									thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
									num++;
								}
							}else if(thChess_isEnemyOf(team,toX,toY)){
								int[,,] tempBoard=new int[8,8,2];
								for(int k=0;k<8;k++){
									for(int l=0;l<8;l++){
										for(int m=0;m<2;m++){
											tempBoard[k,l,m]=boardCopy[k,l,m];
										}
									}
								}
								tempBoard[toY,toX,0]=tempBoard[y,x,0];
								tempBoard[toY,toX,1]=tempBoard[y,x,1];
								tempBoard[y,x,0]=-1;
								tempBoard[y,x,1]=-1;

								if(thChess_isInDanger(tempBoard, team, toX, toY)==-1){
									thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
									thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
									thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
									num++;
								}
							}
						}
					}
				}
			}
			break;

		case 6:
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					toX=x+i;
					toY=y+j;
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,boardCopy)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}
							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;

							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=0;
								num++;
							}
						}else if(thChess_isEnemyOf(team,toX,toY)){
							int[,,] tempBoard=new int[8,8,2];
							for(int k=0;k<8;k++){
								for(int l=0;l<8;l++){
									for(int m=0;m<2;m++){
										tempBoard[k,l,m]=boardCopy[k,l,m];
									}
								}
							}
							tempBoard[toY,toX,0]=tempBoard[y,x,0];
							tempBoard[toY,toX,1]=tempBoard[y,x,1];
							tempBoard[y,x,0]=-1;
							tempBoard[y,x,1]=-1;
							
							if(thChess_isInDanger(tempBoard, team, kunPosX, kunPosY)==-1){
								thChess_manager.chipOnBoard[y,x].pointData[num,0]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,1]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,3]=toX;
								thChess_manager.chipOnBoard[y,x].pointData[num,4]=toY;
								thChess_manager.chipOnBoard[y,x].pointData[num,2]=1;
								num++;
							}
						}
					}
				}
			}
			break;
		}

		if(num!=0){
			thChess_manager.chipOnBoard [y, x].pointNum = num;
			thChess_manager.chipOnBoard [y, x].active = true;
			return true;
		}
		return false;
	}



	/// <summary>
	/// Finds which opposing team could reach square (x,y) on the given board soonest. Each occupied
	/// square whose team is not team, and whose takeOverOf is not team, is checked with
	/// thChess_canMoveTo. Among the hits, the team whose turn comes soonest after currentTurn is
	/// returned.
	/// </summary>
	public static int thChess_isInDanger(int[,,] board, int team, int x, int y){
		// fromTeam stays -1 unless some piece can reach the square.
		int fromTeam=-1;
		// This starts above the largest possible gap, numOfTeam, so the first hit always replaces
		// it.
		int currentTurnGap=thChess_manager.numOfTeam+1;
		int gap;
		int[] takeOverOf = thChess_manager.takeOverOf;
				
		for(int i=0;i<8;i++){
			for(int j=0;j<8;j++){
				// Here i is the column and j the row, matching the [y,x] layout of board.
				if(board[j,i,0]!=-1&&takeOverOf[board[j,i,0]]!=team&&board[j,i,0]!=team&&thChess_canMoveTo(board,i,j,x,y)){
					// gap counts the turns from currentTurn until the attacker moves. Example:
					// with 4 teams and currentTurn 1, team 3 gives 2, team 0 gives 4-1+0=3, and
					// team 1 itself gives 4, the latest possible.
					if(board[j,i,0]>thChess_manager.currentTurn){
						gap=board[j,i,0] - thChess_manager.currentTurn;
					}else{
						gap=thChess_manager.numOfTeam-thChess_manager.currentTurn+board[j,i,0];
					}

					if(gap<currentTurnGap){
						fromTeam=board[j,i,0];
						currentTurnGap=gap;
					}
					// A gap of 1 means the attacker moves next and cannot be beaten, so the scan
					// stops early.
					if(currentTurnGap==1){
						return board[j,i,0];
					}
				}
			}
		}
		return fromTeam;
	}

	/// <summary>
	/// Reports whether the piece at (fromX, fromY) could reach (toX, toY) as an attack, ignoring
	/// whether the target is empty or friendly. Only type 4 looks at other squares: it slides until
	/// the first occupied square and includes that square. The piece type is read from the given
	/// board, but the forward vector comes from the owner at the same square on
	/// thChess_manager.board.
	/// </summary>
	public static bool thChess_canMoveTo(int[,,] board, int fromX, int fromY, int toX, int toY){
		int refX = thChess_manager.direction[thChess_manager.board[fromY,fromX,0],0];
		int refY = thChess_manager.direction[thChess_manager.board[fromY,fromX,0],1];

		int reachX;
		int reachY;

		switch(board[fromY,fromX,1]){
		// Type 0 threatens only its two diagonal-forward squares, not the square straight ahead,
		// which matches the captures in thChess_applyMoveData.
		case 0:
			if(refX!=0){
				reachX=fromX+refX;
				for(int i=-1;i<=1;i+=2){
					reachY=fromY+i;
					if(reachX==toX&&reachY==toY){
						return true;
					}
				}
			}else{
				reachY=fromY+refY;
				for(int i=-1;i<=1;i+=2){
					reachX=fromX+i;
					if(reachX==toX&&reachY==toY){
						return true;
					}
				}
			}
			break;

		case 1:
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					reachX=fromX+i;
					reachY=fromY+j;
					if(reachX==toX&&reachY==toY){
						return true;
					}
				}
			}
			break;

		case 2:
			reachX=fromX+refX;
			reachY=fromY+refY;
			if(reachX==toX&&reachY==toY){
				return true;
			}
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					reachX=fromX+i;
					reachY=fromY+j;
					if(reachX==toX&&reachY==toY){
						return true;
					}
				}
			}
			break;

		case 3:
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=2;j++){
					for(int k=-1;k<=1;k+=2){
						reachX=fromX+j*i;
						reachY=fromY+(3-j)*k;
						if(reachX==toX&&reachY==toY){
							return true;
						}

					}
				}
			}
			break;

		// Unlike thChess_applyMoveData, leaving the board breaks the slide immediately.
		case 4:
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=8;j++){
					reachX=fromX+j*i;
					reachY=fromY;
					if(isInBoard(reachX,reachY)){
						if(isEmpty(reachX,reachY,board)){
							if(reachX==toX&&reachY==toY){
								return true;
							}
						}else{
							if(reachX==toX&&reachY==toY){
								return true;
							}
							break;
						}
					}else{
						break;
					}
				}
			}
			for(int i=-1;i<=1;i+=2){
				for(int j=1;j<=8;j++){
					reachX=fromX;
					reachY=fromY+j*i;
					if(isInBoard(reachX,reachY)){
						if(isEmpty(reachX,reachY,board)){
							if(reachX==toX&&reachY==toY){
								return true;
							}
						}else{
							if(reachX==toX&&reachY==toY){
								return true;
							}
							break;
						}
					}else{
						break;
					}
				}
			}
			break;

		case 5:
			for(int i=-1;i<=1;i++){
				for(int j=-1;j<=1;j++){
					if(i!=0||j!=0){
						reachX=fromX+i;
						reachY=fromY+j;
						if(reachX==toX&&reachY==toY){
							return true;
						}
					}
				}
			}
			break;

		case 6:
			for(int i=-1;i<=1;i+=2){
				for(int j=-1;j<=1;j+=2){
					reachX=fromX+i;
					reachY=fromY+j;
					if(reachX==toX&&reachY==toY){
						return true;
					}
				}
			}
			break;
		}
		return false;

	}

	/// <summary>
	/// Eliminates a team from the chess game. It marks loseTeam so that ChangeTurn("chess") skips
	/// the team, and it empties every square the team occupies, flagging the chip there as moved.
	/// </summary>
	public static void removeTeam(int team){
		thChess_manager.loseTeam[team]=1;
		for(int i=0;i<8;i++){
			for(int j=0;j<8;j++){
				// The board and chipOnBoard are both indexed [row,col], so i is y and j is x.
				if(thChess_manager.board[i,j,0]==team){
					thChess_manager.chipOnBoard[i,j].moved=true;
					thChess_manager.board[i,j,0]=-1;
					thChess_manager.board[i,j,1]=-1;
				}
			}
		}
	}



	/// <summary>
	/// Undoes one chess history entry the same way PrevTurn does for hos, and also handles entries
	/// marked in prevCheckMateAbb. A 1 in column 1 clears kunLose for that entry's team. A 1 in
	/// column 1 or 2 sets con, and the method then calls itself to undo the preceding entry before
	/// PlaceChip and launchTurn run, so a chain of marked entries is undone in one call.
	/// </summary>
	public static void thChess_PrevTurn(){
		thChess_manager.preving = true;

		thChess_manager.prevCount--;
		bool con=false;

		if(thChess_manager.prevCount<0){
			thChess_manager.prevCount=0;
		}else{
			
			myAudio.PlaySound("light move 1", 1);
			if(thChess_manager.prevCheckMateAbb[thChess_manager.prevCount,1]==1){
				Debug.Log("conPrev");
				// kunLose is indexed by the team recorded for this entry in prevTurn.
				thChess_manager.kunLose[thChess_manager.prevTurn[thChess_manager.prevCount]]=false;
				con=true;


			}

			if(thChess_manager.prevCheckMateAbb[thChess_manager.prevCount,2]==1){
				Debug.Log("conPrev");
				con=true;

			}
				
			thChess_prevEat();
			//마지막 재생이 종료된경우 재생으로 돌려주기
			thChess_prevEnd();
			// Through the recursive calls, currentTurn ends up as the team of the earliest entry
			// undone.
			thChess_manager.currentTurn=thChess_manager.prevTurn[thChess_manager.prevCount];

			//보드 복구
			thChess_LoadOldBoard();

			//턴 경과를 고려한 재귀함수
			if(con){
				thChess_PrevTurn();
			}else{
				//칩 교체
				thChess_manager.PlaceChip();
				//차례 시작
				thChess_manager.launchTurn();


			}
		}
	}

	public static void thChess_prevEnd(){
		// Same as prevEnd, for the chess manager.
		if(thChess_manager.gameEnded){
			thChess_manager.gameEnded = false;
		}
	}

	//재생중 잡힌 칩 다시 살려주기
	public static void thChess_prevEat(){
		// Gives one chip back to the team recorded in prevEat for this entry and clears its
		// loseTeam mark; -1 means the entry captured nothing.
		if(thChess_manager.prevEat[thChess_manager.prevCount]!=-1){
			thChess_manager.chipLeft[thChess_manager.prevEat[thChess_manager.prevCount]]++;
			thChess_manager.loseTeam[thChess_manager.prevEat[thChess_manager.prevCount]]=0;	
		}
	}

	/// <summary>
	/// Restores the chess state saved for entry prevCount, using the same prevChange column layout
	/// as LoadOldBoard. Team links are restored one team at a time, and entries of -1 are skipped
	/// so that links not saved in this entry keep their current value.
	/// </summary>
	public static void thChess_LoadOldBoard(){
		int i = thChess_manager.prevCount;
		for(int t=0;t<thChess_manager.numOfTeam;t++){
			if(thChess_manager.prevTakeOverOf[i,t]!=-1){
				thChess_manager.takeOverOf[t]=thChess_manager.prevTakeOverOf[i,t];
			}
		}

		// The colours are restored unless the first saved colour is still the default (0,0,0,0),
		// which marks an entry with no saved colours.
		if(thChess_manager.prevColor[i,0]!=new Color(0,0,0,0)){
			for(int t=0;t<thChess_manager.numOfTeam;t++){
				thChess_manager.color[t]=thChess_manager.prevColor[i,t];
			}
		}

		// A -1 in column 0 marks an entry with no piece move, so the move-back is skipped and only
		// the other parts of the entry are applied.
		if(thChess_manager.prevChange[i,0]!=-1){
			thChess_manager.board[thChess_manager.prevChange[i,1], thChess_manager.prevChange[i,0], 0] = thChess_manager.board[thChess_manager.prevChange[i,3], thChess_manager.prevChange[i,2], 0];
			thChess_manager.board[thChess_manager.prevChange[i,1], thChess_manager.prevChange[i,0], 1] = thChess_manager.board[thChess_manager.prevChange[i,3], thChess_manager.prevChange[i,2], 1];
			thChess_manager.board[thChess_manager.prevChange[i,3], thChess_manager.prevChange[i,2], 0] = -1;
			thChess_manager.board[thChess_manager.prevChange[i,3], thChess_manager.prevChange[i,2], 1] = -1;
		}

		//hos eat
		if(thChess_manager.prevChange[i,4]!=-1){
			print(thChess_manager.prevChange[i,3]+" "+thChess_manager.prevChange[i,2]);
			thChess_manager.board[thChess_manager.prevChange[i,5], thChess_manager.prevChange[i,4], 0] = thChess_manager.prevChange[i,6];
			thChess_manager.board[thChess_manager.prevChange[i,5], thChess_manager.prevChange[i,4], 1] = thChess_manager.prevChange[i,7];
		}

		//King pawn
		if(thChess_manager.prevChange[i,8]==1){
			thChess_manager.board[thChess_manager.prevChange[i,1], thChess_manager.prevChange[i,0], 1] = 0;
		}
	}



	//neeb
	public static bool neeb_applyMoveData(int x, int y){
		// Lists the moves of the neeb piece at (x,y). It slides any distance along its row (i=0)
		// or column (i=1) in both directions, recording each empty square with code 0 and stopping
		// at the first occupied or off-board square. No captures are generated here. It returns
		// true and sets pointNum and active only when some move exists.
		int toX;
		int toY;

		int num=0;


		for(int i=0;i<2;i++){
			for(int j=-1;j<=1;j+=2){
				for(int k=1;k<8;k++){
					if(i==0){
						toX=x+j*k;
						toY=y;
					}else{
						toX=x;
						toY=y+j*k;
					}
					if(isInBoard(toX,toY)){
						if(isEmpty(toX,toY,neeb_manager.board)){
							neeb_manager.chipOnBoard[y,x].pointData[num,0]=toX;
							neeb_manager.chipOnBoard[y,x].pointData[num,1]=toY;
							neeb_manager.chipOnBoard[y,x].pointData[num,2]=0;
							num++;
						}else{
							break;
						}
					}else{
						break;
					}
				}
			}
		}


		if(num!=0){
			neeb_manager.chipOnBoard[y,x].pointNum=num;
			neeb_manager.chipOnBoard[y,x].active=true;
			return true;
		}
		return false;
	}




	/// <summary>
	/// Undoes one neeb history entry. When the game had ended, prevCount is stepped back twice and
	/// only the earlier of the two entries is restored.
	/// </summary>
	public static void neeb_PrevTurn(){
		neeb_manager.preving = true;

		neeb_manager.prevCount--;

		if(neeb_manager.prevCount<0){
			neeb_manager.prevCount=0;
		}else{
			
			myAudio.PlaySound("light move 1", 1);
			// This test must come before neeb_prevEnd, which clears gameEnded.
			if(neeb_manager.gameEnded){
				neeb_manager.prevCount--;
			}

			neeb_prevEnd();

			neeb_prevEat ();
			
			neeb_manager.currentTurn=neeb_manager.prevTurn[neeb_manager.prevCount];
			//보드 복구
			neeb_LoadOldBoard();
			//칩 교체
			neeb_manager.PlaceChip();
			//차례 시작
			neeb_manager.launchTurn();
		}
	}

	public static void neeb_prevEnd(){
		// Same as prevEnd, for the neeb manager.
		if(neeb_manager.gameEnded){
			neeb_manager.gameEnded = false;
		}
	}
	//재생중 잡힌 칩 다시 살려주기
	public static void neeb_prevEat(){
		// Returns captured chips to the team stored in prevEat for this entry. A 1 or 2 in column
		// 8 of prevChange gives back two chips, matching the two squares neeb_LoadOldBoard
		// refills, and any other value gives back one. The team's loseTeam mark is also cleared.
		int i = neeb_manager.prevCount;
		if(neeb_manager.prevEat[i]!=-1){
			if(neeb_manager.prevChange[i,8]==1 || neeb_manager.prevChange[i,8]==2){
				neeb_manager.chipLeft[neeb_manager.prevEat[i]]+=2;
			}else{
				neeb_manager.chipLeft[neeb_manager.prevEat[i]]++;
			}
			neeb_manager.loseTeam[neeb_manager.prevEat[i]]=0;	
		}
	}

	/// <summary>
	/// Moves the piece back as LoadOldBoard does, then refills the captured squares from columns 4
	/// to 7 according to column 8. A 0 restores the single square at (column 4, column 5), 1
	/// restores the squares left and right of it, and 2 restores those above and below, all with
	/// the same saved team and type. Example: column 4 = 3, column 5 = 5 and column 8 = 1 refill
	/// (2,5) and (4,5), while (3,5) is left as it is.
	/// </summary>
	public static void neeb_LoadOldBoard(){
		int i = neeb_manager.prevCount;
		if(neeb_manager.prevChange[i,0]!=-1){
			neeb_manager.board[neeb_manager.prevChange[i,1], neeb_manager.prevChange[i,0], 0] = neeb_manager.board[neeb_manager.prevChange[i,3], neeb_manager.prevChange[i,2], 0];
			neeb_manager.board[neeb_manager.prevChange[i,1], neeb_manager.prevChange[i,0], 1] = neeb_manager.board[neeb_manager.prevChange[i,3], neeb_manager.prevChange[i,2], 1];
			neeb_manager.board[neeb_manager.prevChange[i,3], neeb_manager.prevChange[i,2], 0] = -1;
			neeb_manager.board[neeb_manager.prevChange[i,3], neeb_manager.prevChange[i,2], 1] = -1;
		}
		if(neeb_manager.prevChange[i,4]!=-1){
			switch(neeb_manager.prevChange[i,8]){
			case 0:
				neeb_manager.board[neeb_manager.prevChange[i,5], neeb_manager.prevChange[i,4], 0] = neeb_manager.prevChange[i,6];
				neeb_manager.board[neeb_manager.prevChange[i,5], neeb_manager.prevChange[i,4], 1] = neeb_manager.prevChange[i,7];
				break;
			case 1:
				neeb_manager.board[neeb_manager.prevChange[i,5], neeb_manager.prevChange[i,4]+1, 0] = neeb_manager.prevChange[i,6];
				neeb_manager.board[neeb_manager.prevChange[i,5], neeb_manager.prevChange[i,4]+1, 1] = neeb_manager.prevChange[i,7];
				neeb_manager.board[neeb_manager.prevChange[i,5], neeb_manager.prevChange[i,4]-1, 0] = neeb_manager.prevChange[i,6];
				neeb_manager.board[neeb_manager.prevChange[i,5], neeb_manager.prevChange[i,4]-1, 1] = neeb_manager.prevChange[i,7];
				break;
			case 2:
				neeb_manager.board[neeb_manager.prevChange[i,5]+1, neeb_manager.prevChange[i,4], 0] = neeb_manager.prevChange[i,6];
				neeb_manager.board[neeb_manager.prevChange[i,5]+1, neeb_manager.prevChange[i,4], 1] = neeb_manager.prevChange[i,7];
				neeb_manager.board[neeb_manager.prevChange[i,5]-1, neeb_manager.prevChange[i,4], 0] = neeb_manager.prevChange[i,6];
				neeb_manager.board[neeb_manager.prevChange[i,5]-1, neeb_manager.prevChange[i,4], 1] = neeb_manager.prevChange[i,7];
				break;
			}

		}
	}


	//othello
	//othello apply
	public static bool othello_applyMoveData(int allyTeam){
		// Collects every empty square where allyTeam may place a disc. From each allyTeam disc it
		// walks all eight directions, and the first empty square reached after one or more enemy
		// discs is legal. Results go to othello_manager.pointCollector with x and y in columns 0
		// and 1, and check[y,x] makes sure a square reachable from several discs is listed only
		// once. It returns true and sets pointNum and active only when some square was found.
		int toX;
		int toY;

		int num=0;

		bool[,] check = new bool[8,8];
		for(int x=0;x<8;x++){
			for(int y=0;y<8;y++){
				check[x,y]=false;
			}
		}

		for(int i=0;i<8;i++){
			for(int j=0;j<8;j++){
				if(othello_manager.board[i,j,0]==allyTeam){
					for(int k=-1;k<=1;k++){
						for(int l=-1;l<=1;l++){
							if(k!=0||l!=0){
								// eated becomes true at the first enemy disc in this direction; an
								// empty square before any enemy, an own disc or the board edge
								// ends the walk with nothing recorded.
								bool eated = false;
								for(int range=1;range<=8;range++){
									toX=j+k*range;
									toY=i+l*range;
									if(isInBoard(toX,toY)){
										if(isEmpty(toX,toY,othello_manager.board)){
											// Example: an allyTeam disc at (3,3), enemies at (4,3)
											// and (5,3) and an empty (6,3) record (6,3).
											if(eated&&!check[toY,toX]){
												othello_manager.pointCollector.pointData[num,0]=toX;
												othello_manager.pointCollector.pointData[num,1]=toY;
												num++;
												check[toY,toX]=true;

											}
											break;
										}else if(isEnemy(toX,toY,allyTeam,othello_manager.board)){
											eated=true;
										}else{
											break;
										}
									}else{
										break;
									}
								}
							}
						}
					}
				}
			}
		}
		if(num!=0){
			othello_manager.pointCollector.pointNum=num;
			othello_manager.pointCollector.active=true;
			return true;
		}
		return false;
	}




	/// <summary>
	/// Undoes one othello entry by restoring a full board snapshot; unlike the other games it sets
	/// no preving flag and gives back no captured chips. When prevCount drops below 0, the count is
	/// held at 0 and nothing else changes.
	/// </summary>
	public static void othello_PrevTurn(){
		othello_manager.prevCount--;

		if(othello_manager.prevCount<0){
			othello_manager.prevCount=0;
		}else{
			
			myAudio.PlaySound("light move 1", 1);


			othello_prevEnd();

			othello_manager.currentTurn=othello_manager.prevTurn[othello_manager.prevCount];
			//보드 복구
			othello_LoadOldBoard();
			//칩 교체
			othello_manager.PlaceChip();
			//차례 시작
			othello_manager.launchTurn();
		}
	}

	public static void othello_prevEnd(){
		// Same as prevEnd, for the othello manager.
		if(othello_manager.gameEnded){
			othello_manager.gameEnded = false;
		}
	}
		
	/// <summary>
	/// Copies the whole team layout of snapshot prevCount from prevBoard, indexed in the same order
	/// as board, and sets every type slot to 0.
	/// </summary>
	public static void othello_LoadOldBoard(){
		int i = othello_manager.prevCount;
		for(int x=0;x<8;x++){
			for(int y=0;y<8;y++){
				othello_manager.board[x, y, 0] = othello_manager.prevBoard[i,x,y];
				othello_manager.board[x, y, 1] = 0;

			}
		}
	}
}

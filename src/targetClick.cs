/*
 * Turns a click on a move-target marker into a board change for whichever game manager is assigned
 * in the inspector. OnMouseDown reads the target's row from the parent chip's pointData and hands
 * it to one routine per game. Each routine edits that manager's board array, plays a sound and
 * calls the manager's EndTurn. The chess-like routines also append an undo record at index
 * prevCount before editing. Each manager that is not null is handled in turn, so assigning more
 * than one would apply the same click to several boards.
 */
using UnityEngine;
 
 public class targetClick : MonoBehaviour
 {
 	/// <summary>
 	/// At most one of these manager fields is expected to be set on a given marker; the null checks
 	/// in OnMouseDown pick the game.
 	/// </summary>
 	public manager manager;
 	public thChessManager thChessManager;
 	public neebManager neebManager;
 	public othelloManager othelloManager;
 	public fadeIn fade;
    /// <summary>
    /// Unity calls this when the marker's collider is clicked. The marker's GameObject name must be
    /// a plain integer, because int.Parse turns it into the row of the parent chip's pointData. A
    /// non-numeric name throws a FormatException.
    /// </summary>
    private void OnMouseDown(){
		if(manager != null){
			chip parentData = transform.parent.GetComponent<chip>();
			int targetIndex = int.Parse(name);
			// Columns 0 to 4 of the pointData row are passed as destination X, destination Y, move
			// type, captured X and captured Y, in that order.
			hos_DoChange (parentData.name,parentData.x,parentData.y,parentData.pointData[targetIndex,0],parentData.pointData[targetIndex,1],parentData.pointData[targetIndex,2],parentData.pointData[targetIndex,3],parentData.pointData[targetIndex,4]);
		}
		if(thChessManager != null){
			chip parentData = transform.parent.GetComponent<chip>();
			int targetIndex = int.Parse(name);
			thChess_doChange (parentData.name,parentData.x,parentData.y,parentData.pointData[targetIndex,0],parentData.pointData[targetIndex,1],parentData.pointData[targetIndex,2],parentData.pointData[targetIndex,3],parentData.pointData[targetIndex,4]);
		}
		if(neebManager != null){
			chip parentData = transform.parent.GetComponent<chip>();
			int targetIndex = int.Parse(name);
			neeb_doChange (parentData.name,parentData.x,parentData.y,parentData.pointData[targetIndex,0],parentData.pointData[targetIndex,1],parentData.pointData[targetIndex,2],parentData.pointData[targetIndex,3],parentData.pointData[targetIndex,4]);
		}
		if(othelloManager != null){
			chip parentData = transform.parent.GetComponent<chip>();
			int targetIndex = int.Parse(name);
			// Othello only needs the destination, so columns 2 to 4 of the row are ignored here.
			othello_doChange (parentData.pointData[targetIndex,0],parentData.pointData[targetIndex,1]);
		}
    }

	/// <summary>
	/// Records an undo entry, then applies one of four move types: 0 plain move, 1 capture, 2 move
	/// with the "hos" change, 3 capture plus "hos". Undo columns 4 to 7 default to -1 and column 8
	/// to 0, so a plain move leaves them marking "nothing captured".
	/// </summary>
	private void hos_DoChange(string parentName,int fromX,int fromY,int pointToX,int pointToY,int pointType,int pointEatX,int pointEatY){
		// The chip is looked up by name, so chip names must be unique in the scene or Find may
		// return a different object.
		GameObject.Find(parentName).GetComponent<chip>().moved = true;
		// prevCount is the next free undo slot. It is used as an array index with no bound check,
		// so the prev arrays must be larger than the number of moves played.
		int count = manager.prevCount;
		manager.prevChange[count,0] = fromX;
		manager.prevChange[count,1] = fromY;
		manager.prevChange[count,2] = pointToX;
		manager.prevChange[count,3] = pointToY;
		manager.prevChange[count,4] = -1;
		manager.prevChange[count,5] = -1;
		manager.prevChange[count,6] = -1;
		manager.prevChange[count,7] = -1;
		manager.prevChange[count,8] = 0;
		manager.prevEat[count] = -1;
		manager.prevTurn[count] = manager.currentTurn;

		switch(pointType){
		case 0:
			print ("move from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			// The board is indexed [y, x, slot]. Slot 0 holds the owning team, which also indexes
			// chipLeft and loseTeam, and -1 in both slots marks an empty square.
			manager.board[pointToY,pointToX,0] = manager.board[fromY,fromX,0];
			manager.board[pointToY,pointToX,1] = manager.board[fromY,fromX,1];
			manager.board[fromY,fromX,0] = -1;
			manager.board[fromY,fromX,1] = -1;
			myAudio.PlaySound("light move 1", 1);
			break;
		case 1:
			manager.chipOnBoard[pointEatY,pointEatX].GetComponent<chip>().moved = true;
			print ("eat from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			// pointEatX and pointEatY can differ from the destination, so the captured piece is
			// read from its own square rather than from where the mover lands.
			manager.chipLeft[manager.board[pointEatY,pointEatX,0]] -= 1;
			manager.prevEat[count] = manager.board[pointEatY,pointEatX,0];
			// countChain counts teams that have not yet lost, before the newly emptied team is
			// marked. For example, with four entries in loseTeam and one earlier loser, countChain
			// is 3 when the second team falls, so play continues. When the third falls it is 2,
			// and gameEnded is set.
			if(manager.chipLeft[manager.board[pointEatY,pointEatX,0]] <= 0){
				int countChain = 0;
				foreach(int i in manager.loseTeam){
					if(i == 0){
						countChain += 1;
					}
				}
				if(countChain<= 2){
					manager.gameEnded = true;
				}
				manager.loseTeam[manager.board[pointEatY,pointEatX,0]] = 1;
			}
			// The captured piece's team and second slot must be copied here, before the square is
			// overwritten with -1 just below. Otherwise the undo record would only hold -1.
			manager.prevChange[count,4] = pointEatX;
			manager.prevChange[count,5] = pointEatY;
			manager.prevChange[count,6] = manager.board[pointEatY,pointEatX,0];
			manager.prevChange[count,7] = manager.board[pointEatY,pointEatX,1];
			manager.board[pointEatY,pointEatX,0] = -1;
			manager.board[pointEatY,pointEatX,1] = -1;
			manager.board[pointToY,pointToX,0] = manager.board[fromY,fromX,0];
			manager.board[pointToY,pointToX,1] = manager.board[fromY,fromX,1];
			manager.board[fromY,fromX,0] = -1;
			manager.board[fromY,fromX,1] = -1;
			// The landing square is stored so the manager can refer to the piece that just
			// captured.
			manager.eaterChipX = pointToX;
			manager.eaterChipY = pointToY;
			myAudio.PlaySound("light move 2", 1);
			break;
		case 2:
			print ("hos from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			// Column 8 = 1 flags that the mover's second slot was replaced. The value it had
			// before is not kept in this record.
			manager.prevChange[count,8] = 1;
			manager.board[pointToY,pointToX,0] = manager.board[fromY,fromX,0];
			// Type 2 keeps the owner but forces the second slot to 1, instead of copying it from
			// the source square.
			manager.board[pointToY,pointToX,1] = 1;
			manager.board[fromY,fromX,0] = -1;
			manager.board[fromY,fromX,1] = -1;
			myAudio.PlaySound("light move 1", 1);
			break;
		case 3:
			manager.chipOnBoard[pointEatY,pointEatX].GetComponent<chip>().moved = true;
			print ("eat and hos from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			manager.chipLeft[manager.board[pointEatY,pointEatX,0]] -= 1;
			manager.prevEat[count] = manager.board[pointEatY,pointEatX,0];
			if(manager.chipLeft[manager.board[pointEatY,pointEatX,0]] <= 0){
				int countChain = 0;
				foreach(int i in manager.loseTeam){
					if(i == 0){
						countChain += 1;
					}
				}
				if(countChain<= 2){
					manager.gameEnded = true;
				}
				manager.loseTeam[manager.board[pointEatY,pointEatX,0]] = 1;
			}
			manager.prevChange[count,4] = pointEatX;
			manager.prevChange[count,5] = pointEatY;
			manager.prevChange[count,6] = manager.board[pointEatY,pointEatX,0];
			manager.prevChange[count,7] = manager.board[pointEatY,pointEatX,1];
			manager.prevChange[count,8] = 1;
			manager.board[pointToY,pointToX,0] = manager.board[fromY,fromX,0];
			manager.board[pointToY,pointToX,1] = 1;
			manager.board[pointEatY,pointEatX,0] = -1;
			manager.board[pointEatY,pointEatX,1] = -1;
			manager.board[fromY,fromX,0] = -1;
			manager.board[fromY,fromX,1] = -1;
			// After a capture with the "hos" change, eaterChipX is reset to -1 instead of pointing
			// at the landing square as in case 1.
			manager.eaterChipX = -1;
			myAudio.PlaySound("light move 2", 1);
			break;
		}
		// The undo counter is advanced before EndTurn, so the manager sees the record just
		// written.
		manager.prevCount += 1;
		manager.EndTurn ();
	}

	/// <summary>
	/// Same record-then-apply flow as the routine above, but with a larger undo snapshot. Here a
	/// team losing its last piece ends the game at once, with no count of remaining teams.
	/// </summary>
	private void thChess_doChange(string parentName,int fromX,int fromY,int pointToX,int pointToY,int pointType,int pointEatX,int pointEatY){
		GameObject.Find(parentName).GetComponent<chip>().moved = true;	
		int count = thChessManager.prevCount;
		thChessManager.prevChange[count,0] = fromX;
		thChessManager.prevChange[count,1] = fromY;
		thChessManager.prevChange[count,2] = pointToX;
		thChessManager.prevChange[count,3] = pointToY;
		thChessManager.prevChange[count,4] = -1;
		thChessManager.prevChange[count,5] = -1;
		thChessManager.prevChange[count,6] = -1;
		thChessManager.prevChange[count,7] = -1;
		thChessManager.prevChange[count,8] = 0;
		thChessManager.prevEat[count] = -1;
		thChessManager.prevTurn[count] = thChessManager.currentTurn;
		// The three prevCheckMateAbb entries are cleared for this slot, ready to be filled after
		// the move.
		for(int i = 0; i < 3; i++){
			thChessManager.prevCheckMateAbb[count,i] = 0;
		}
		// Each team's current color is saved, and prevTakeOverOf starts at -1 per team, so undo
		// can restore those values.
		for(int i = 0; i < thChessManager.numOfTeam; i++){
			thChessManager.prevColor[count,i] = thChessManager.color[i];
			thChessManager.prevTakeOverOf[count,i] = -1;
		}
		
		switch(pointType){
		case 0:
			print ("move from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			thChessManager.board[pointToY,pointToX,0] = thChessManager.board[fromY,fromX,0];
			thChessManager.board[pointToY,pointToX,1] = thChessManager.board[fromY,fromX,1];
			thChessManager.board[fromY,fromX,0] = -1;
			thChessManager.board[fromY,fromX,1] = -1;
			myAudio.PlaySound("hard move 1", 1);
			break;
		case 1:
			thChessManager.chipOnBoard[pointEatY,pointEatX].GetComponent<chip>().moved = true;
			print ("eat from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			thChessManager.chipLeft[thChessManager.board[pointEatY,pointEatX,0]] -= 1;
			thChessManager.prevEat[count] = thChessManager.board[pointEatY,pointEatX,0];
			if(thChessManager.chipLeft[thChessManager.board[pointEatY,pointEatX,0]] <= 0){
				thChessManager.loseTeam[thChessManager.board[pointEatY,pointEatX,0]] = 1;
				thChessManager.gameEnded = true;
			}
			thChessManager.prevChange[count,4] = pointEatX;
			thChessManager.prevChange[count,5] = pointEatY;
			thChessManager.prevChange[count,6] = thChessManager.board[pointEatY,pointEatX,0];
			thChessManager.prevChange[count,7] = thChessManager.board[pointEatY,pointEatX,1];
			thChessManager.board[pointEatY,pointEatX,0] = -1;
			thChessManager.board[pointEatY,pointEatX,1] = -1;
			thChessManager.board[pointToY,pointToX,0] = thChessManager.board[fromY,fromX,0];
			thChessManager.board[pointToY,pointToX,1] = thChessManager.board[fromY,fromX,1];
			thChessManager.board[fromY,fromX,0] = -1;
			thChessManager.board[fromY,fromX,1] = -1;
			myAudio.PlaySound("hard move 2", 1);
			break;
		case 2:
			print ("hos from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			thChessManager.prevChange[count,8] = 1;
			thChessManager.board[pointToY,pointToX,0] = thChessManager.board[fromY,fromX,0];
			// The "hos" change in this game writes 6 into the mover's second slot.
			thChessManager.board[pointToY,pointToX,1] = 6;
			thChessManager.board[fromY,fromX,0] = -1;
			thChessManager.board[fromY,fromX,1] = -1;
			myAudio.PlaySound("hard move 1", 1);
			break;
		case 3:
			thChessManager.chipOnBoard[pointEatY,pointEatX].GetComponent<chip>().moved = true;
			print ("eat and hos from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
			thChessManager.chipLeft[thChessManager.board[pointEatY,pointEatX,0]] -= 1;
			thChessManager.prevEat[count] = thChessManager.board[pointEatY,pointEatX,0];
			if(thChessManager.chipLeft[thChessManager.board[pointEatY,pointEatX,0]] <= 0){
				thChessManager.loseTeam[thChessManager.board[pointEatY,pointEatX,0]] = 1;
				thChessManager.gameEnded = true;
			}
			thChessManager.prevChange[count,4] = pointEatX;
			thChessManager.prevChange[count,5] = pointEatY;
			thChessManager.prevChange[count,6] = thChessManager.board[pointEatY,pointEatX,0];
			thChessManager.prevChange[count,7] = thChessManager.board[pointEatY,pointEatX,1];
			thChessManager.prevChange[count,8] = 1;
			thChessManager.board[pointToY,pointToX,0] = thChessManager.board[fromY,fromX,0];
			thChessManager.board[pointToY,pointToX,1] = 6;
			thChessManager.board[fromY,fromX,0] = -1;
			thChessManager.board[fromY,fromX,1] = -1;
			myAudio.PlaySound("hard move 2", 1);
			break;
		}
		thChessManager.prevCount += 1;
		thChessManager.EndTurn ();
	}
	
	/// <summary>
	/// Single move type: the piece moves with no capture. The mover's new square is then published
	/// in moverChipX/Y for the manager to use in EndTurn.
	/// </summary>
	private void neeb_doChange(string parentName,int fromX,int fromY,int pointToX,int pointToY,int pointType,int pointEatX,int pointEatY){
		GameObject.Find(parentName).GetComponent<chip>().moved = true;	
		int count = neebManager.prevCount;
		neebManager.prevChange[count,0] = fromX;
		neebManager.prevChange[count,1] = fromY;
		neebManager.prevChange[count,2] = pointToX;
		neebManager.prevChange[count,3] = pointToY;
		neebManager.prevChange[count,4] = -1;
		neebManager.prevChange[count,5] = -1;
		neebManager.prevChange[count,6] = -1;
		// Unlike the other games, column 7 defaults to 0 here.
		neebManager.prevChange[count,7] = 0;
		neebManager.prevChange[count,8] = 0;
		neebManager.prevEat[count] = -1;
		neebManager.prevTurn[count] = neebManager.currentTurn;
		
		print ("move from "+fromX + "-" + fromY + " to "  + pointToX + "-" + pointToY);
		neebManager.board[pointToY,pointToX,0] = neebManager.board[fromY,fromX,0];
		neebManager.board[pointToY,pointToX,1] = neebManager.board[fromY,fromX,1];
		neebManager.board[fromY,fromX,0] = -1;
		neebManager.board[fromY,fromX,1] = -1;
		neebManager.moverChipX = pointToX;
		neebManager.moverChipY = pointToY;
		myAudio.PlaySound("light move 1", 1);
		
		neebManager.EndTurn ();
	}

	/// <summary>
	/// Places a new piece for the side whose turn it is. Any flipping is left to the manager, which
	/// reads the placed square from moverChipX/Y.
	/// </summary>
	private void othello_doChange(int placeAtX,int placeAtY){
		print ("place at from "+placeAtX + "-" + placeAtY);
		othelloManager.board[placeAtY,placeAtX,0] = othelloManager.currentTurn;
		// The new piece's second slot starts at 0.
		othelloManager.board[placeAtY,placeAtX,1] = 0;
		othelloManager.moverChipX = placeAtX;
		othelloManager.moverChipY = placeAtY;
		myAudio.PlaySound("light move 1", 1);
		
		othelloManager.EndTurn ();
	}

}

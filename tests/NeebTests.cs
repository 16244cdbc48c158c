/*
 * Plays the neeb levels and checks straight moves, capture by landing beside enemy pieces, the
 * last capture ending the game, and undo restoring each of these. Position resets the counts and
 * gives the turn to team 0, so each laid board starts from the same state.
 */
using System;
using UnityEngine;
using Xunit;

public class NeebTests
{
	static neebManager Manager() { return Play.Script<neebManager>(); }

	static Action Position(int[] chipLeft, params string[] rows)
	{
		return () =>
		{
			neebManager m = Manager();
			Play.Lay(m.board, rows);
			m.chipLeft = chipLeft;
			m.currentTurn = 0;
			m.PlaceChip();
			m.launchTurn();
		};
	}

	static Func<string> To(int fromX, int fromY, int x, int y) { return Play.Marker(() => Manager().chipOnBoard[fromY, fromX], x, y); }

	const string empty = ". . . . . . . .";

	[Fact]
	public void RookMoveStopsBeforeAPiece()
	{
		// From (2,0) the piece has three markers, and the move to (4,0) takes nothing.
		Play.Run("load neeb2", "click 2 0", () => Assert.Equal(3, Manager().chipOnBoard[0, 2].pointNum), To(2, 0, 4, 0), "quit");
		Assert.Equal(0, Manager().board[0, 4, 0]);
		Assert.Equal(16, Manager().chipLeft[1]);
		Assert.Equal(1, Manager().currentTurn);
	}

	[Fact]
	public void EachCaptureAndTheUndoOfOne()
	{
		Play.Run("load neeb2",
			Position(new[] { 16, 16 }, ". . . 00 . . . .", empty, empty, ". . 10 . 10 . . .", empty, empty, empty, empty),
			"click 3 0", To(3, 0, 3, 3), () =>
			{
				// Landing on (3,3) between team 1's (2,3) and (4,3) removes both, taking 16 down
				// to 14.
				Assert.Equal(-1, Manager().board[3, 2, 0]);
				Assert.Equal(-1, Manager().board[3, 4, 0]);
				Assert.Equal(14, Manager().chipLeft[1]);
			},
			Position(new[] { 16, 16 }, empty, empty, ". . . 10 . . . .", "00 . . . . . . .", ". . . 10 . . . .", empty, empty, empty),
			"click 0 3", To(0, 3, 3, 3), () =>
			{
				// In the second position the piece reaches (3,3) along row 3 and removes the
				// pieces on (3,2) and (3,4).
				Assert.Equal(-1, Manager().board[2, 3, 0]);
				Assert.Equal(-1, Manager().board[4, 3, 0]);
				Assert.Equal(14, Manager().chipLeft[1]);
			},
			Position(new[] { 16, 16 }, ". . . 00 . . . .", empty, empty, ". . . . 10 00 . .", empty, empty, empty, empty),
			"click 3 0", To(3, 0, 3, 3), () =>
			{
				// In the third position (4,3) lies between the landing square and team 0's own
				// (5,3), so only that piece goes, leaving 15.
				Assert.Equal(-1, Manager().board[3, 4, 0]);
				Assert.Equal(0, Manager().board[3, 5, 0]);
				Assert.Equal(15, Manager().chipLeft[1]);
			}, "tap 360 64", "quit");
		// The undo restores the third position: (4,3) is back, the mover is on (3,0), the count is
		// 16 and the turn is team 0's.
		Assert.Equal(1, Manager().board[3, 4, 0]);
		Assert.Equal(0, Manager().board[0, 3, 0]);
		Assert.Equal(16, Manager().chipLeft[1]);
		Assert.Equal(0, Manager().currentTurn);
	}

	[Fact]
	public void LastCaptureEndsTheGameAndIsUndone()
	{
		// With team 1 down to one piece, the same capture empties it and ends the game.
		Play.Run("load neeb2",
			Position(new[] { 2, 1 }, ". . . 00 . . . .", empty, empty, ". . . . 10 00 . .", empty, empty, empty, empty),
			"click 3 0", To(3, 0, 3, 3), () =>
			{
				Assert.True(Manager().gameEnded);
				Assert.Equal("win", Play.Sign());
				Assert.Equal(0, Manager().currentTurn);
			}, "tap 360 64", "quit");
		Assert.False(Manager().gameEnded);
		Assert.Equal("move", Play.Sign());
		Assert.Equal(1, Manager().board[3, 4, 0]);
		Assert.Equal(0, Manager().board[0, 3, 0]);
		Assert.Equal(1, Manager().chipLeft[1]);
		Assert.Equal(0, Manager().loseTeam[1]);
	}
}

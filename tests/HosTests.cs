/*
 * Plays the hos levels through typed clicks and checks board, piece counts, turn and loss state
 * after moves, captures, chains, promotion and undo. Position lays a board and sets each team's
 * remaining count but leaves the turn as loaded. To chooses a move by its destination square
 * rather than by marker index.
 */
using System;
using UnityEngine;
using Xunit;

public class HosTests
{
	static manager Manager() { return Play.Script<manager>(); }

	static Action Position(int[] chipLeft, params string[] rows)
	{
		return () =>
		{
			manager m = Manager();
			Play.Lay(m.board, rows);
			m.chipLeft = chipLeft;
			m.PlaceChip();
			m.launchTurn();
		};
	}

	/// <summary>
	/// The piece is looked up at chipOnBoard[fromY, fromX] only when the step runs, after its click
	/// has shown the markers. For example, To(1, 0, 2, 1) clicks whichever marker leads to (2,1).
	/// </summary>
	static Func<string> To(int fromX, int fromY, int x, int y) { return Play.Marker(() => Manager().chipOnBoard[fromY, fromX], x, y); }

	const string empty = ". . . . . . . .";

	[Fact]
	public void PlainMoveFromTheOpening()
	{
		Play.Run("load hos2", "click 1 0", To(1, 0, 2, 1), "quit");
		Assert.Equal(0, Manager().board[1, 2, 0]);
		Assert.Equal(-1, Manager().board[0, 1, 0]);
		Assert.Equal(1, Manager().currentTurn);
	}

	[Fact]
	public void CaptureThenChainOfTwoKeepsTheTurn()
	{
		// Team 0 jumps from (1,2) over (2,3) to (3,4) and keeps the turn, then jumps over (4,3) to
		// (5,2). Team 1's piece on (7,0) keeps it in the game.
		Play.Run("load hos2", Position(new[] { 1, 3 }, ". . . . . . . 10", empty, ". 00 . . . . . .", ". . 10 . 10 . . .", empty, empty, empty, empty),
			"click 1 2", To(1, 2, 3, 4), () =>
			{
				Assert.Equal(-1, Manager().board[3, 2, 0]);
				Assert.Equal(2, Manager().chipLeft[1]);
				Assert.Equal(0, Manager().currentTurn);
			}, "click 3 4", To(3, 4, 5, 2), "quit");
		Assert.Equal(-1, Manager().board[3, 4, 0]);
		Assert.Equal(0, Manager().board[2, 5, 0]);
		Assert.Equal(1, Manager().chipLeft[1]);
		Assert.Equal(1, Manager().currentTurn);
	}

	[Fact]
	public void PromotionOnTheFarEdge()
	{
		Play.Run("load hos2", Position(new[] { 1, 1 }, empty, ". . . . . . 00 .", empty, empty, empty, empty, empty, ". 10 . . . . . ."),
			"click 6 1", To(6, 1, 7, 0), "quit");
		// Ending on row 0 turns team 0's piece into kind 1.
		Assert.Equal(1, Manager().board[0, 7, 1]);
	}

	[Fact]
	public void LastCaptureWinsAndUndoBringsItBack()
	{
		Play.Run("load hos2", Position(new[] { 1, 1 }, empty, empty, ". 00 . . . . . .", ". . 10 . . . . .", empty, empty, empty, empty),
			"click 1 2", To(1, 2, 3, 4), () =>
			{
				Assert.Equal("win", Play.Sign());
				Assert.Equal(0, Manager().currentTurn);
			}, "tap 360 64", "quit");
		Assert.False(Manager().gameEnded);
		Assert.Equal("move", Play.Sign());
		Assert.Equal(1, Manager().board[3, 2, 0]);
		Assert.Equal(1, Manager().chipLeft[1]);
		Assert.Equal(0, Manager().loseTeam[1]);
		// The moving piece's object is back on (1,2) and active again.
		Assert.True(Manager().chipOnBoard[2, 1].active);
	}

	[Fact]
	public void FourTeamTurnPassesOverALostTeam()
	{
		Play.Run("load hos4", Position(new[] { 1, 1, 1, 1 }, empty, empty, ". 00 . . . . . .", ". . 10 . . . . .", ". . . . . . . 20", empty, ". 30 . . . . . .", empty),
			"click 1 2", To(1, 2, 3, 4), "quit");
		Assert.Equal(1, Manager().loseTeam[1]);
		Assert.False(Manager().gameEnded);
		// Team 1 lost its only piece, so the turn goes from team 0 straight to team 2.
		Assert.Equal(2, Manager().currentTurn);
	}

	[Fact]
	public void ChainEndsWhenOnlyAnOwnPieceLeadsToAnEnemy()
	{
		// After jumping (3,2) the piece lands on (4,3). Its next diagonal holds team 0's own (5,4)
		// before team 1's (6,5), so there is no further capture and the turn passes.
		Play.Run("load hos2", Position(new[] { 1, 2 }, empty, ". . 01 . . . . .", ". . . 10 . . . .", empty, ". . . . . 00 . .", ". . . . . . 10 .", empty, empty),
			"click 2 1", To(2, 1, 4, 3), "quit");
		Assert.Equal(1, Manager().currentTurn);
		Assert.False(Manager().gameEnded);
	}
}

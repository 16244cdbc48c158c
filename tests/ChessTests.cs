/*
 * Drives the chess levels through typed clicks and checks the chess manager's board, turn, loss
 * and takeover state afterwards. Boards are indexed [y, x, field], with field 0 the team and field
 * 1 the kind. "click x y" picks the piece on square x,y and "click n" picks its marker n. Position
 * returns a delegate that replaces the loaded board partway through a run, so several positions
 * can be played in one run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChessTests
{
	static thChessManager Manager() { return Play.Script<thChessManager>(); }

	/// <summary>
	/// Returns a step rather than acting at once, so the manager is looked up only after an earlier
	/// step has loaded the level. The board is filled before PlaceChip and launchTurn run.
	/// </summary>
	static Action Position(int turn, params string[] rows)
	{
		return () =>
		{
			thChessManager m = Manager();
			Play.Lay(m.board, rows);
			m.currentTurn = turn;
			m.PlaceChip();
			m.launchTurn();
		};
	}

	// Team 0's maa (kind 3) on (4,4) goes to (5,6), marker 5, and attacks team 1's kun on (7,7).
	static readonly string[] mate = {
		"05 . . . . . 04 .", ". . . . . . . .", ". . . . . . . .", ". . . . . . . .",
		". . . . 03 . . .", ". . . . . . . .", ". . . . . . . 10", ". . . . . . 14 15" };

	[Fact]
	public void SelectShowsMarkersThenMoveAndCapture()
	{
		// Team 0 moves 2-0 to 3-0, team 1 answers from 5-1, then the same team 0 piece goes on
		// from 3-0 to take on 4-1. The screen check runs while the first piece's markers are
		// showing.
		string output = Play.Run("load thChess2", "click 2 0",
			() => Assert.Contains(Play.Screen(), l => l.StartsWith("object '0' at (3.74, 2, 0) angles (270, 0, 0)")),
			"click 0", "click 5 1", "click 0", "click 3 0", "click 1", "quit");
		Assert.Contains("move from 2-0 to 3-0", output);
		Assert.Contains("eat from 3-0 to 4-1", output);
		Assert.Equal(0, Manager().board[1, 4, 0]);
		Assert.Equal(15, Manager().chipLeft[1]);
		// Three plies leave the turn with team 1.
		Assert.Equal(1, Manager().currentTurn);
	}

	[Fact]
	public void CheckThenCheckmateWins()
	{
		string[] check = (string[])mate.Clone();
		// This row is the only change from mate: team 1's kind-4 piece stands on x=5, leaving
		// (6,7) empty, and the same knight move then gives check rather than mate.
		check[7] = ". . . . . 14 . 15";
		Play.Run("load thChess2", Position(0, check), "click 4 4", "click 5",
			() => Assert.Equal("check", Play.Sign()),
			Position(0, mate), "click 4 4", "click 5", "quit");
		Assert.Equal("win", Play.Sign());
		Assert.True(Manager().gameEnded);
		Assert.Equal(1, Manager().loseTeam[1]);
		// After the win the turn stays with team 0.
		Assert.Equal(0, Manager().currentTurn);
	}

	[Fact]
	public void FourTeamCheckmateHandsTheTeamToTheAttacker()
	{
		Color before = Color.white;
		// color[1] is read before the position is laid, so the takeover colour can be compared
		// against it.
		string output = Play.Run("load thChess4", () => { before = Manager().color[1]; }, Position(0,
			". . . . . . 14 15", ". . . . . . . 10", ". . . . . . . .", ". . . . 03 . . .",
			"35 . . . . . . .", ". . . . . . . .", ". . 25 . . . . .", "05 . . . . . 04 ."),
			"click 4 3", "click 4", "quit");
		Assert.Contains("1IS TAKEOVERED BY 0", output);
		Assert.Equal(0, Manager().takeOverOf[1]);
		// The new colour is the mean of the two teams' colours. For example, (1,0,0) and (0,0,1)
		// give (0.5,0,0.5).
		Assert.True(before / 2 + Manager().color[0] / 2 == Manager().color[1]);
		Assert.True(Manager().color[1] == GameObject.Find("7 1").renderer.material.color);
	}

	[Fact]
	public void PromotingCaptureOfATeamsLastPieceEndsTheGame()
	{
		// chipLeft[1] is set to 1 first, because Position leaves the counts alone; this single
		// capture therefore empties team 1.
		Play.Run("load thChess4", () => Manager().chipLeft[1] = 1, Position(0, "05 . . . . . . .", ". . . . . . . .", ". . . . . . . .",
			". . . . 00 . . .", ". . . . . 10 . .", ". . . . . . . .", ". . . . . . . .", "35 . . . . . . 25"),
			"click 4 3", Play.Marker(() => Manager().chipOnBoard[3, 4], 5, 4), "quit");
		// Team 0's kind-0 piece now stands on (5,4) as kind 6.
		Assert.Equal(6, Manager().board[4, 5, 1]);
		Assert.Equal(1, Manager().loseTeam[1]);
		Assert.True(Manager().gameEnded);
	}

	[Fact]
	public void GameIsSavedAcrossARestartAndRestartClearsIt()
	{
		Play.Run("load thChess2", "click 2 0", "click 0", "quit");
		// Prefs are kept this time, so reloading the level brings back the saved move and turn.
		Play.Run(new string[0], false, "load thChess2", () =>
		{
			Assert.Equal(0, Manager().board[0, 3, 0]);
			Assert.Equal(1, Manager().currentTurn);
		}, Play.TapOn("guiTexture/pause"), "frames 1", Play.TapOn("guiTexture/restart"), "frames 1", "quit");
		Assert.Equal(-1, Manager().board[0, 3, 0]);
		Assert.Equal(0, Manager().currentTurn);
	}

	[Fact]
	public void UndoButtonTakesBackAMove()
	{
		// The tap at 360 64 is the undo that puts the piece back on (2,0) and returns the turn to
		// team 0.
		Play.Run("load thChess2", "click 2 0", "click 0", "tap 360 64", "quit");
		Assert.Equal(0, Manager().board[0, 2, 0]);
		Assert.Equal(-1, Manager().board[0, 3, 0]);
		Assert.Equal(0, Manager().currentTurn);
	}

	[Fact]
	public void ResumedGameStillEndsInCheckmate()
	{
		// Even after the level is reloaded within the same run, the knight move still mates from
		// the laid position.
		Play.Run("load thChess2", Position(0, mate), "load thChess2", "click 4 4", "click 5", "quit");
		Assert.Equal("win", Play.Sign());
		Assert.Equal(1, Manager().loseTeam[1]);
	}

	[Fact]
	public void CheckPastOneHundredAndFivePliesIsRecorded()
	{
		string[] check = (string[])mate.Clone();
		check[7] = ". . . . . 14 . 15";
		Play.Run("load thChess2", () => Manager().prevCount = 120, Position(0, check), "click 4 4", "click 5", "quit");
		// With prevCount at 120, the checking ply is stored at index 121 and its check flag in
		// column 0.
		Assert.Equal(1, Manager().prevCheckMateAbb[121, 0]);
	}

	[Fact]
	public void UndoAfterAnUndoneCheckmateTakesBackOnePly()
	{
		// Mate is undone and the knight goes to its marker 0 instead. Team 1 then moves its pawn
		// from (7,6), and the second undo takes back only that pawn move.
		Play.Run("load thChess2", Position(0, mate), "click 4 4", "click 5", "tap 360 64",
			"click 4 4", "click 0", "click 7 6", "click 0", "tap 360 64", "quit");
		Assert.Equal(1, Manager().currentTurn);
		Assert.Equal(0, Manager().board[2, 3, 0]);
		Assert.Equal(1, Manager().board[6, 7, 0]);
	}
}

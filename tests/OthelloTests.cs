/*
 * Plays the othello level and checks legal-square markers, flips, score, passing, the end-of-game
 * sign and undo. Position lays a board with team 0 to move, and At places a piece by clicking the
 * collector marker that leads to the chosen square.
 */
using System;
using UnityEngine;
using Xunit;

public class OthelloTests
{
	static othelloManager Manager() { return Play.Script<othelloManager>(); }

	static Action Position(params string[] rows)
	{
		return () =>
		{
			othelloManager m = Manager();
			Play.Lay(m.board, rows);
			m.currentTurn = 0;
			m.PlaceChip();
			m.launchTurn();
		};
	}

	/// <summary>
	/// Every legal square hangs off one pointCollector, so this finds the marker index for x,y when
	/// the step runs.
	/// </summary>
	static Func<string> At(int x, int y) { return Play.Marker(() => Manager().pointCollector, x, y); }

	const string empty = ". . . . . . . .";

	[Fact]
	public void OpeningSquaresPlacementAndUndo()
	{
		Play.Run("load othello2", () =>
		{
			Assert.Equal(4, Manager().pointCollector.pointNum);
			// Marker positions are x times 1.248 and -y times 1.248, so (3.74, 2, -2.5) is square
			// (3,2).
			foreach (string square in new[] { "(3.74, 2, -2.5)", "(2.5, 2, -3.74)", "(6.24, 2, -4.99)", "(4.99, 2, -6.24)" })
			{
				Assert.Contains(Play.Screen(), l => l.Contains("at " + square + " "));
			}
		}, At(3, 2), () =>
		{
			Assert.Equal(0, Manager().board[3, 3, 0]);
			// Placing on (3,2) flips (3,3), so the score goes from 2-2 to 4-1.
			Assert.Equal(new[] { 4, 1 }, Manager().score);
			Assert.Equal(1, Manager().currentTurn);
		}, "tap 360 64", "quit");
		Assert.Equal(1, Manager().board[3, 3, 0]);
		Assert.Equal(-1, Manager().board[2, 3, 0]);
		Assert.Equal(new[] { 2, 2 }, Manager().score);
		Assert.Equal(0, Manager().currentTurn);
	}

	[Fact]
	public void PlacementTurnsTwoLinesAtOnce()
	{
		Play.Run("load othello2", Position(empty, empty, ". . . . 00 . . .", ". . . . 10 . . .", ". . 00 10 . . . .", empty, ". . . . . . 00 .", ". . . . . . . 10"),
			At(4, 4), "quit");
		// Placing on (4,4) flips (4,3) along the column and (3,4) along the row, so team 0 has 3 +
		// 1 + 2 = 6 pieces.
		Assert.Equal(0, Manager().board[4, 3, 0]);
		Assert.Equal(0, Manager().board[3, 4, 0]);
		Assert.Equal(new[] { 6, 1 }, Manager().score);
		Assert.Equal(1, Manager().currentTurn);
	}

	[Fact]
	public void PassThenTheEndInTheWinnersColour()
	{
		string output = Play.Run("load othello2", Position("10 10 00 . . . . .", empty, empty, empty, empty, empty, empty, empty),
			() => Assert.Equal(1, Manager().currentTurn), At(3, 0), "quit");
		Assert.Contains("PASS", output);
		Assert.True(Manager().gameEnded);
		Assert.Equal(new[] { 0, 4 }, Manager().score);
		Assert.Equal("win", Play.Sign());
		Assert.Contains(Play.Screen(), l => l.Contains("bg=signTexture/sign03 color=RGBA(0.95, 0.95, 0.95, 1)"));
	}

	[Fact]
	public void AnEqualEndShowsTheScoreAndNoWinner()
	{
		string output = Play.Run("load othello2", Position("00 10 . . . . . .", empty, empty, empty, empty, empty, empty, "10 10 10 . . . . ."),
			At(2, 0), "quit");
		// Placing on (2,0) flips (1,0) and leaves 3 each, so the game ends on a score sign with no
		// winner's texture and no interstitial.
		Assert.True(Manager().gameEnded);
		Assert.Equal(new[] { 3, 3 }, Manager().score);
		Assert.Equal("score", Play.Sign());
		Assert.DoesNotContain(Play.Screen(), l => l.Contains("signTexture/sign03"));
		Assert.DoesNotContain("interstitial", output);
	}
}

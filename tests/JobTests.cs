/*
 * Runs the scenes outside the board games, along with the shared pause and camera controls, and
 * checks the loaded level, drawn buttons, object state and printed lines. Scenes covered are the
 * splash, the free board, the train game, the pause menu and board choice, the level generator and
 * the ads test. Each run starts with cleared prefs unless it passes false.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// World position of a free-board block, with 1.248 units per square; Block(3,3) is (3.744, 1,
	/// -3.744).
	/// </summary>
	static Vector3 Block(int x, int y) { return new Vector3(1.248f * x, 1, -1.248f * y); }

	[Fact]
	public void SplashFadesAndLevelOneLoads()
	{
		Play.Run("frames 200", () =>
		{
			Assert.Equal("freeBoard", Application.loadedLevelName);
			// After 200 frames this button's line must not end in opaque black, so the splash fade
			// has moved on.
			Assert.Contains(Play.Screen(), l => l.StartsWith("Button (495, 1100, 225, 180)") && !l.EndsWith("RGBA(0, 0, 0, 1)"));
		}, "frames 600", "quit");
		Assert.True(GameObject.Find("splash") == null);
	}

	[Fact]
	public void FreeBoardPlacesMovesRecoloursAndThrowsAway()
	{
		// Dragging a new kon onto block 3 3 places it there turned about y, with its pointer
		// hidden.
		Play.Run("click kon", "press block 3 3", "move 100 100", "release", () =>
		{
			Transform placed = GameObject.Find("kon(Clone)").transform;
			Assert.True(placed.position == Block(3, 3));
			Assert.NotEqual(0, (int)Math.Round(placed.eulerAngles.y));
			Assert.False(placed.FindChild("pointer").GetComponent<showHide>().show);
		}, "click kon(Clone)", "click block 5 5", () =>
		{
			Assert.True(GameObject.Find("kon(Clone)").transform.position == Block(5, 5));
			// Moving the piece leaves its old block empty.
			Assert.True(GameObject.Find("block 3 3").GetComponent<clickDetect>().chipOnBlock == null);
		}, "press med", "frames 60", Play.MoveOn("color=RGBA(0.8, 0.2, 0.2, 1)"), "release", () =>
		{
			Assert.True(GameObject.Find("bia").renderer.material.color == new Color(0.8f, 0.2f, 0.2f, 1));
		}, "click kon(Clone)", "click trash", "quit");
		GameObject thrown = GameObject.Find("kon(Clone)");
		// Thrown into the trash, the piece loses its freeChip and gains a rigidbody, and its block
		// is emptied.
		Assert.True(thrown.GetComponent<freeChip>() == null);
		Assert.True(thrown.rigidbody != null);
		Assert.True(GameObject.Find("block 5 5").GetComponent<clickDetect>().chipOnBlock == null);
	}

	[Fact]
	public void TrainButtonsMoveCatchAndWin()
	{
		trainManager m = null;
		// The lambdas are cast to Action because they sit in an object array. Eight taps at 360
		// 1152 leave team 1 with 7, and seven more end the game with team 0 winning.
		Play.Run(new object[] { "load train2", "tap 360 128", (Action)(() =>
		{
			m = Play.Script<trainManager>();
			Assert.Equal(new[] { 0, 1 }, new[] { m.headPos[1, 0], m.headPos[1, 1] });
		}) }.Concat(Enumerable.Repeat("tap 360 1152", 8)).Concat(new object[] { (Action)(() => Assert.Equal(7, m.chipLeft[1])) })
			.Concat(Enumerable.Repeat("tap 360 1152", 7)).Concat(new object[] { "frames 1", "quit" }).ToArray());
		Assert.True(m.gameEnded);
		Assert.Equal("win", Play.Sign());
		Assert.Equal(0, m.currentTurn);
	}

	[Fact]
	public void PauseMenuOpensResumesMutesAndRestarts()
	{
		// While the pause menu shows, a click on 2 0 selects nothing. After muting, a move still
		// prints but no sound lines appear.
		string output = Play.Run("load thChess2", Play.TapOn("guiTexture/pause"), "frames 1", () => Assert.False(Play.Script<signGUI>().enabled),
			Play.TapOn("guiTexture/resumeButton"), () => Assert.False(Play.Script<pauseMenuBackground>().show),
			"key Menu", () => Assert.True(Play.Script<pauseMenuBackground>().show), "click 2 0",
			() => Assert.True(Play.Script<thChessManager>().selectedChip == null),
			Play.TapOn("guiTexture/mute0"), Play.TapOn("guiTexture/resumeButton"), "frames 1", "click 2 0", "click 0",
			"key Menu", Play.TapOn("guiTexture/restart"), "frames 1", "quit");
		Assert.Contains("AdmobVNTIS banner shown", output);
		Assert.Contains("move from 2-0 to 3-0", output);
		Assert.DoesNotContain("sound:", output);
		// Restart puts team 0's piece back on (2,0) and hides the menu.
		Assert.Equal(0, Play.Script<thChessManager>().board[0, 2, 0]);
		Assert.False(Play.Script<pauseMenuBackground>().show);
	}

	[Fact]
	public void PauseMenuBoardColourPromoAndBoardChoice()
	{
		// The mini0 swatch swaps both the board and the side board materials; the tap at 360 640
		// prints a market link, and board000 loads freeBoard.
		string output = Play.Run("load thChess2", "key Menu", Play.TapOn("bg=miniBoard/mini0"), () =>
		{
			Assert.Equal("miniBoard/board1", GameObject.Find("board").renderer.material.name);
			Assert.Equal("miniBoard/sideBoard1", GameObject.Find("sideBoardR").renderer.material.name);
		}, "tap 360 640", Play.TapOn("bg=boardTexture/board000"), "frames 1", "quit");
		Assert.Contains("open market://", output);
		Assert.Equal("freeBoard", Application.loadedLevelName);
		// Halfway through the banners' slide, a touch on the right half lies on the first banner, and it opens once.
		output = Play.Run(new[] { "--android" }, true, "load thChess2", "key Menu", "frames 90", "tap 600 640", "quit");
		// Only one "open" line may be printed.
		Assert.Equal(new[] { "open market://details?id=com.example.boardgame" }, output.Split('\n').Where(l => l.StartsWith("open")));
	}

	[Fact]
	public void AndroidBoardListSwipesToAnotherBoard()
	{
		// The thirteen drag moves run x from 60 to 660 in steps of 50 along y 300.
		Play.Run(new[] { "--android" }, true, new object[] { "load thChess2", "frames 3", "tap 697 147", "frames 2", "press conceal" }
			.Concat(Enumerable.Range(0, 13).Select(i => "move " + (60 + 50 * i) + " 300"))
			.Concat(new object[] { "release", "frames 120", "tap 360 345", "frames 3", "quit" }).ToArray());
		Assert.Equal("hos2", Application.loadedLevelName);
	}

	static bool SideBoardAt(Func<sideBoard, Vector3> target)
	{
		sideBoard s = GameObject.Find("sideBoardL").GetComponent<sideBoard>();
		// True when sideBoardL is within 0.1 units of the chosen position.
		return Vector3.Distance(s.transform.position, target(s)) < 0.1f;
	}

	[Fact]
	public void CameraSideBoardAndZoom()
	{
		// The tap at 72 64 turns the camera so that its up points along -z. Two clicks on the side
		// board show it and then hide it again.
		Play.Run("load thChess2", "tap 72 64", "frames 120",
			() => Assert.True(Camera.main.transform.rotation * Vector3.up == new Vector3(0, 0, -1)),
			"click sideBoardL", "frames 120", () => Assert.True(SideBoardAt(s => s.showPos)),
			"click sideBoardL", "frames 120", () => Assert.True(SideBoardAt(s => s.hidePos)), "load train2", "frames 150", "quit");
		// In train2 there is no camDist on the script object, yet all four corners still fall
		// inside the 720 by 1280 screen.
		Assert.True(Play.Script<camDist>() == null);
		foreach (Vector3 p in Enumerable.Range(0, 4).Select(i => Camera.main.WorldToScreenPoint(GameObject.Find("corner" + i).transform.position)))
		{
			Assert.InRange(p.x, 0, 720);
			Assert.InRange(p.y, 0, 1280);
		}
	}

	[Fact]
	public void GenerateMenuLoadsALevelByName()
	{
		// The quotes match the button label as it appears in the drawn line.
		Play.Run(Play.TapOn("'Generate'"), "frames 400", Play.TapOn("'hos2'"), "frames 1", "quit");
		Assert.Equal("hos2", Application.loadedLevelName);
	}

	[Fact]
	public void AdsTestButtons()
	{
		string output = Play.Run("load adsTest", "click showBanner", "click hideBanner", "click showMargin", "click showMarginAndThenAlign",
			"click showRules", "click loadInterstitial", "quit");
		Assert.Contains("AdmobVNTIS banner shown", output);
		Assert.Contains("AdmobVNTIS banner hidden", output);
		Assert.Contains("AdmobVNTIS margins 0.3 0.3", output);
		Assert.Contains("AdmobVNTIS rules ALIGN_PARENT_BOTTOM", output);
		Assert.Contains("AdmobVNTIS rules ALIGN_PARENT_LEFT CENTER_VERTICAL", output);
		Assert.Contains("AdmobVNTIS interstitial shown", output);
		// The showBanner label ends as "216 384".
		Assert.Equal("216 384", GameObject.Find("showBanner").GetComponent<GUIText>().text);
	}
}

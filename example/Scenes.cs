// The host's part: builds each level of ../shared/scenes.md in code, with the project's own components
// and the values an inspector would hold.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each level is a builder registered by name; a builder only creates GameObjects and fills the
/// fields an inspector would hold.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The spacing of squares, the same 1.248 the managers use when they place chips.
	/// </summary>
	const float dist = 1.248f;
	/// <summary>
	/// Squares run from 0 to 7, so the middle is 3.5 squares along each axis: (4.368, 0, -4.368).
	/// </summary>
	static readonly Vector3 centre = new Vector3(dist * 3.5f, 0, -dist * 3.5f);
	/// <summary>
	/// The spot where templates wait, the same point the managers park unused pool objects at.
	/// </summary>
	static readonly Vector3 away = new Vector3(100, 100, 100);
	static readonly string[] sounds = { "select", "deselect", "light move 1", "light move 2", "hard move 1", "hard move 2", "deploy", "drop", "desk" };
	/// <summary>
	/// The index of each kind is its chip type in Chess and its dexOfChip in FreeBoard; FreeBoard
	/// finds that index by name, so the names must stay distinct.
	/// </summary>
	static readonly string[] chessKinds = { "bia", "med", "kon", "maa", "rua", "kun", "biaKwum" };
	/// <summary>
	/// Levels take the first two or four of these with Take(teams).
	/// </summary>
	static readonly Color[] teamColors = { new Color(0.9f, 0.9f, 0.8f, 1), new Color(0.8f, 0.2f, 0.2f, 1), new Color(0.2f, 0.4f, 0.9f, 1), new Color(0.3f, 0.8f, 0.3f, 1) };

	public static void Register()
	{
		// Each name here must match the entries of generateGUI.menu in FreeBoard.
		Host.AddLevel("splash", Splash);
		Host.AddLevel("freeBoard", FreeBoard);
		Host.AddLevel("thChess2", () => Chess("thChess2", 2));
		Host.AddLevel("thChess4", () => Chess("thChess4", 4));
		Host.AddLevel("hos2", () => Hos("hos2", 2));
		Host.AddLevel("hos4", () => Hos("hos4", 4));
		Host.AddLevel("neeb2", Neeb);
		Host.AddLevel("othello2", Othello);
		Host.AddLevel("train2", Train);
		Host.AddLevel("adsTest", AdsTest);
	}

	static GameObject Make(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Square y grows toward negative z; Square(7, 7) is (8.736, 0, -8.736).
	/// </summary>
	static Vector3 Square(float x, float y) { return new Vector3(dist * x, 0, -dist * y); }

	/// <summary>What every level from 1 to 8 holds; returns "script".</summary>
	static GameObject Common()
	{
		// Ten above the board centre, pitched straight down; orthographicSize 9 gives a view 18
		// units high, over a board about 10 across.
		GameObject cam = Make("Main Camera", centre + new Vector3(0, 10, 0));
		cam.AddComponent<Camera>().orthographicSize = 9;
		cam.transform.rotation = Quaternion.Euler(90, 90, 0);

		GameObject script = Make("script", Vector3.zero);
		script.AddComponent<pauseMenuBackground>().skin = new GUISkin { name = "pauseBackground" };
		script.AddComponent<pauseMenuPause>();
		script.AddComponent<pauseMenuButton>();
		script.AddComponent<pauseMenuFrame>().skin = new GUISkin { name = "pauseFrame" };
		script.AddComponent<pauseMenuBoard>().skin = new GUISkin { name = "pauseBoard" };
		script.AddComponent<pauseMenuMiniBoard>();
		script.AddComponent<rotateCameraButton>();
		script.AddComponent<myAudio>().sounds_get = sounds.Select(s => new AudioClip { name = s }).ToArray();

		// Sits 0.1 below the centre, and the managers set chips at height 0.1.
		GameObject board = Make("board", centre + new Vector3(0, -0.1f, 0));
		board.AddComponent<Renderer>();
		board.AddComponent<boardStartTexture>();
		SideBoard("sideBoardL", 1);
		SideBoard("sideBoardR", -1);

		// A box over all 64 squares, five above the board, between it and the camera at ten.
		GameObject conceal = Make("conceal", centre + new Vector3(0, 5, 0));
		conceal.AddComponent<BoxCollider>().size = new Vector3(8 * dist, 1, 8 * dist);
		conceal.AddComponent<colliderConceal>();

		Make("AdmobVNTISObject", away).AddComponent<AdmobVNTIS>();
		Make("AdmobMIRETRAObject", away).AddComponent<AdmobMIRETRA>();
		Make("AdmobMIRETRAInterstitialObject", away).AddComponent<AdmobMIRETRA_Interstitial>();
		return script;
	}

	static void SideBoard(string name, int side)
	{
		// Side 1 hides at a z offset of 6.5 and shows at 4.5; side -1 hides at -6.5 and shows at
		// -4.5, so each slides two units toward the board.
		Vector3 hide = centre + new Vector3(0, -0.2f, side * 6.5f);
		GameObject go = Make(name, hide);
		go.AddComponent<Renderer>();
		go.AddComponent<BoxCollider>();
		sideBoard s = go.AddComponent<sideBoard>();
		s.hidePos = hide;
		s.showPos = hide + new Vector3(0, 0, -side * 2);
	}

	static GameObject Pointer(GameObject parent)
	{
		GameObject pointer = Make("pointer", parent.transform.position);
		pointer.AddComponent<Renderer>();
		pointer.AddComponent<showHide>();
		// Parented, so the pointer moves with its piece.
		pointer.transform.parent = parent.transform;
		return pointer;
	}

	/// <summary>The four marker templates: move, capture, promotion, capture and promotion.</summary>
	static GameObject[] Markers(Action<targetClick> setManager)
	{
		GameObject[] point = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			point[i] = Make("point" + i, away);
			setManager(point[i].AddComponent<targetClick>());
			point[i].AddComponent<fadeIn>();
			point[i].AddComponent<SphereCollider>();
			point[i].AddComponent<Renderer>();
		}
		return point;
	}

	/// <summary>
	/// Piece builds a template parked away; the managers Instantiate their pool copies from these.
	/// </summary>
	static GameObject Piece(string name, int type, GameObject[] point, Action<chip> setManager)
	{
		GameObject go = Make(name, away);
		chip c = go.AddComponent<chip>();
		c.type = type;
		c.point = point;
		setManager(c);
		go.AddComponent<Renderer>();
		go.AddComponent<BoxCollider>();
		c.pointer = Pointer(go).GetComponent<showHide>();
		return go;
	}

	/// <summary>The script object of a game level, with its sign and undo button; the manager comes after.</summary>
	static GameObject Game()
	{
		GameObject script = Common();
		script.AddComponent<signGUI>();
		script.AddComponent<prevNextButton>();
		return script;
	}

	static void Chess(string mode, int teams)
	{
		thChessManager m = Game().AddComponent<thChessManager>();
		m.mode = mode;
		m.numOfTeam = teams;
		m.color = teamColors.Take(teams).ToArray();
		// The markers come first because every piece shares the same point array.
		GameObject[] point = Markers(t => t.thChessManager = m);
		// The array index is the type: "bia" is 0 and "biaKwum" is 6.
		m.chip = chessKinds.Select((k, i) => Piece(k, i, point, c => c.thChessManager = m)).ToArray();
	}

	static void Hos(string mode, int teams)
	{
		manager m = Game().AddComponent<manager>();
		m.mode = mode;
		m.numOfTeam = teams;
		m.color = teamColors.Take(teams).ToArray();
		GameObject[] point = Markers(t => t.manager = m);
		// manager pools from chip[0] and chip[1], indexed by a square's kind, so exactly two
		// templates: cowrie for kind 0 and flipCowrie for kind 1.
		m.chip = new[] { Piece("cowrie", 0, point, c => c.manager = m), Piece("flipCowrie", 1, point, c => c.manager = m) };
	}

	static void Neeb()
	{
		// numOfTeam is not set here; neebManager.Generate sets it to 2 for "neeb2", and its pool
		// uses chip[0] only.
		neebManager m = Game().AddComponent<neebManager>();
		m.mode = "neeb2";
		m.color = teamColors.Take(2).ToArray();
		GameObject[] point = Markers(t => t.neebManager = m);
		m.chip = new[] { Piece("cowrie", 0, point, c => c.neebManager = m) };
	}

	static void Othello()
	{
		// othelloManager finds its chip by the name "pointCollector", so this name must stay.
		GameObject collector = Make("pointCollector", away);
		GameObject script = Game();
		othelloManager m = script.AddComponent<othelloManager>();
		// Team 0 takes the dark colour.
		m.color = new[] { new Color(0.1f, 0.1f, 0.1f, 1), new Color(0.95f, 0.95f, 0.95f, 1) };
		chip c = collector.AddComponent<chip>();
		c.othelloManager = m;
		c.point = Markers(t => t.othelloManager = m);
		c.pointer = Pointer(collector).GetComponent<showHide>();
		m.chip = Make("disc", away);
		m.chip.AddComponent<Renderer>();
	}

	static void Train()
	{
		GameObject script = Common();
		trainManager m = script.AddComponent<trainManager>();
		m.mode = "train2";
		m.numOfTeam = 2;
		m.color = teamColors.Take(2).ToArray();
		// Eight templates: the seven kinds plus a second "bia", so two objects are named "train
		// bia".
		m.chip = chessKinds.Concat(new[] { "bia" }).Select((k, i) =>
		{
			GameObject go = Make("train " + k, away);
			go.AddComponent<Renderer>();
			return go;
		}).ToArray();
		script.AddComponent<signGUI>();
		// camDist gets four corner objects, at squares (0,0), (7,0), (0,7) and (7,7).
		script.AddComponent<camDist>().area = new[] { Square(0, 0), Square(7, 0), Square(0, 7), Square(7, 7) }
			.Select((p, i) => Make("corner" + i, p)).ToArray();
	}

	static void FreeBoard()
	{
		GameObject script = Common();
		freeBoardManager m = script.AddComponent<freeBoardManager>();
		m.color = teamColors[0];
		generateGUI g = script.AddComponent<generateGUI>();
		g.menu = new[] { "thChess2", "thChess4", "hos2", "hos4", "neeb2", "othello2", "train2", "adsTest" };
		Make("advertOnPause", away).AddComponent<advertOnPause>();
		for (int y = 0; y < 8; y++)
		{
			for (int x = 0; x < 8; x++)
			{
				// One clickable block per square, named "block x y", each reporting to the
				// free-board manager.
				GameObject block = Make("block " + x + " " + y, Square(x, y));
				block.AddComponent<BoxCollider>();
				block.AddComponent<clickDetect>().manager = m;
			}
		}
		// The main chips beside the board, then the templates that new chips are made from, of the same make, off the board.
		GameObject[] chips = chessKinds.Select((k, i) => Make(k, Square(-1.5f, i))).ToArray();
		m.chipPref = chessKinds.Select(k => Make(k, away)).ToArray();
		foreach (GameObject go in chips.Concat(m.chipPref))
		{
			// Both sets carry the kind's name, so IndexOf gives the kind for either, and the
			// reference test marks only the object in chips as the main chip.
			int i = Array.IndexOf(chessKinds, go.name);
			freeChip f = go.AddComponent<freeChip>();
			f.mainChip = go == chips[i];
			f.dexOfChip = i;
			f.manager = m;
			dragColor d = go.AddComponent<dragColor>();
			d.manager = m;
			d.chips = chips;
			d.color = teamColors;
			go.AddComponent<Animation>();
			go.AddComponent<Renderer>().material.color = teamColors[0];
			go.AddComponent<BoxCollider>();
			f.pointer = Pointer(go).GetComponent<showHide>();
		}
		// Just right of the board, beside its middle row.
		GameObject trash = Make("trash", Square(9, 3.5f));
		trash.AddComponent<BoxCollider>();
		trash.AddComponent<trashCollider>().manager = m;
		GameObject decoration = Make("decoration", Square(8.5f, 7));
		decoration.AddComponent<Renderer>();
		// Loads four textures, sign00 to sign03.
		decoration.AddComponent<sprite>().text = Enumerable.Range(0, 4).Select(i => Resources.Load<Texture2D>("signTexture/sign0" + i)).ToArray();
	}

	static void Splash()
	{
		GameObject splash = Make("splash", Vector3.zero);
		splash.AddComponent<splashScene>();
		splashScreen s = splash.AddComponent<splashScreen>();
		// One unit each for waiting, appearing and disappearing.
		s.waitTime = 1;
		s.appTime = 1;
		s.disapTime = 1;
		s.skin = new GUISkin { name = "splash" };
		s.logo = Resources.Load<Texture2D>("guiTexture/promoLikeThisGame");
		Make("ads", Vector3.zero).AddComponent<AdsManager>();
	}

	static void AdsTest()
	{
		Make("AdmobVNTISObject", away).AddComponent<AdmobVNTIS>();
		Make("AdmobVNTISInterstitialObject", away).AddComponent<AdmobVNTIS_Interstitial>();
		GameObject show = Make("showBanner", Vector3.zero);
		show.AddComponent<clickToShowBanner>();
		show.AddComponent<GUIText>();
		Make("hideBanner", Vector3.zero).AddComponent<clickToHideBanner>();
		Make("showMargin", Vector3.zero).AddComponent<clickToShowMargin>();
		Make("showMarginAndThenAlign", Vector3.zero).AddComponent<clickToShowMarginAndThenAlign>();
		Make("showRules", Vector3.zero).AddComponent<clickToShowRules>();
		Make("loadInterstitial", Vector3.zero).AddComponent<clicktoloadinterstitial>();
		// GameObject.Find depends on these names matching the objects made just above.
		foreach (string name in new[] { "showBanner", "hideBanner", "showMargin", "showMarginAndThenAlign", "showRules", "loadInterstitial" })
		{
			GameObject.Find(name).AddComponent<BoxCollider>();
		}
	}
}

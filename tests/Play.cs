using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start with typed commands; a delegate among them runs at that point, to look or to set up a position,
/// and one that returns a string gives the command.</summary>
public static class Play
{
	class Steps : TextReader
	{
		readonly Queue<object> steps;
		public Steps(object[] steps) { this.steps = new Queue<object>(steps); }
		public override string ReadLine()
		{
			while (steps.Count > 0)
			{
				object step = steps.Dequeue();
				if (step is string) return (string)step;
				if (step is Func<string>) return ((Func<string>)step)();
				((Delegate)step).DynamicInvoke();
			}
			return null;
		}
	}

	/// <summary>Plays the steps from a clean start and returns what was printed; nothing may go to the error output.</summary>
	public static string Run(params object[] steps) { return Run(new string[0], true, steps); }

	public static string Run(string[] args, bool clearPrefs, params object[] steps)
	{
		TextWriter oldOut = Console.Out, oldError = Console.Error;
		StringWriter output = new StringWriter(), error = new StringWriter();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "boardgame-tests-prefs.txt");
		if (clearPrefs) PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Console.SetError(error);
		try { Program.Run(args, new Steps(steps)); }
		finally { Console.SetOut(oldOut); Console.SetError(oldError); }
		Assert.Equal(string.Empty, error.ToString());
		return output.ToString();
	}

	public static T Script<T>() where T : Component { return GameObject.Find("script").GetComponent<T>(); }

	public static string Sign() { return Script<signGUI>().sign; }

	/// <summary>Lays out a board from rows of text, y down, x across: '.' empty, else team digit and kind digit pairs separated by spaces.</summary>
	public static void Lay(int[,,] board, params string[] rows)
	{
		for (int y = 0; y < 8; y++)
		{
			string[] cells = rows[y].Split(' ');
			for (int x = 0; x < 8; x++)
			{
				board[y, x, 0] = cells[x] == "." ? -1 : cells[x][0] - '0';
				board[y, x, 1] = cells[x] == "." ? -1 : cells[x][1] - '0';
			}
		}
	}

	public static List<string> Screen() { return Host.Shown(); }

	/// <summary>A click on the marker of the piece that leads to square x,y, found when the step comes.</summary>
	public static Func<string> Marker(Func<chip> piece, int x, int y)
	{
		return () =>
		{
			chip c = piece();
			for (int i = 0; i < c.pointNum; i++) if (c.pointData[i, 0] == x && c.pointData[i, 1] == y) return "click " + i;
			throw new InvalidOperationException("no marker to " + x + "," + y);
		};
	}

	/// <summary>A tap at the centre of the first GUI button drawn last frame whose line holds the text.</summary>
	public static Func<string> TapOn(string text) { return () => "tap " + Centre(text); }

	/// <summary>The mouse to the centre of that button.</summary>
	public static Func<string> MoveOn(string text) { return () => "move " + Centre(text); }

	static string Centre(string text)
	{
		string line = Screen().First(l => l.StartsWith("Button") && l.Contains(text));
		float[] r = line.Substring(line.IndexOf('(') + 1, line.IndexOf(')') - line.IndexOf('(') - 1).Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		return (r[0] + r[2] / 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (r[1] + r[3] / 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}

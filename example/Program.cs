// The start: builds the levels, loads the splash and plays from typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args) { Run(args, Console.In); }

	/// <summary>
	/// Resets the host, registers the levels, picks the platform from a "--android" argument, loads
	/// level index 0 and runs two frames before the first command is read.
	/// </summary>
	public static void Run(string[] args, TextReader input)
	{
		Host.Reset();
		Scenes.Register();
		Application.platform = Array.IndexOf(args, "--android") >= 0 ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Host.Load(0);
		Host.Frame(2);
		string line;
		// Commands that act end in break and get one more frame at the bottom of the loop; blank
		// lines, "frames", "screen" and unknown commands use continue and skip that frame.
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			int cut = line.IndexOf(' ');
			string command = cut < 0 ? line : line.Substring(0, cut);
			string rest = cut < 0 ? string.Empty : line.Substring(cut + 1).Trim();
			// For example "move 3.5 2" gives command "move", rest "3.5 2" and words {"3.5", "2"}.
			string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (command)
			{
				case "":
					continue;
				case "quit":
					PlayerPrefs.Save();
					return;
				case "frames":
					Host.Frame(int.Parse(rest));
					continue;
				case "screen":
					foreach (string shown in Host.Shown()) Console.WriteLine(shown);
					continue;
				case "click":
					if (!Host.Click(rest)) Console.WriteLine("nothing to click named '" + rest + "'");
					break;
				case "press":
					if (!Host.Press(rest)) Console.WriteLine("nothing to press named '" + rest + "'");
					break;
				case "move":
					// Needs at least two numbers after the command; with fewer, words[1] throws
					// and the exception leaves Run.
					Host.Move(Number(words[0]), Number(words[1]));
					break;
				case "release":
					Host.Release();
					break;
				case "tap":
					Host.Tap(Number(words[0]), Number(words[1]));
					// On Android the touch lasts two frames, then the finger lifts.
					if (Application.platform == RuntimePlatform.Android) Host.Frame(2);
					break;
				case "key":
					Host.Key(rest);
					break;
				case "load":
					int index;
					// A number loads by index, any other text loads by level name.
					if (int.TryParse(rest, out index)) Application.LoadLevel(index);
					else Application.LoadLevel(rest);
					// With the frame at the end of the loop, a load gets two frames.
					Host.Frame(1);
					break;
				default:
					Console.WriteLine("unknown command: " + command);
					continue;
			}
			Host.Frame(1);
		}
		// Reaching the end of input saves PlayerPrefs just as "quit" does.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Invariant culture, so "1.5" reads the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
}

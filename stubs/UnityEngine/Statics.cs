// A stand-in for the Unity engine: time, screen, input, application, player prefs, resources, debug and the immediate GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
	}

	/// <summary>Set by the host; 720x1280 by default.</summary>
	public static class Screen
	{
		public static int width = 720, height = 1280;
	}

	public enum KeyCode { None, Mouse0, Menu }
	public enum RuntimePlatform { LinuxPlayer, Android }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string>();
		/// <summary>Pixels from the bottom-left.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		/// <summary>True on the frame of the press only.</summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString()); }
		public static bool GetKey(string name) { return keys.Contains(name); }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool runInBackground;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = string.Empty;
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.levels.Count) Console.Error.WriteLine("Level " + index + " is not in the list of levels");
			else Host.pendingLevel = index;
		}
		public static void LoadLevel(string name) { LoadLevel(Host.levels.FindIndex(l => l.Key == name)); }
		/// <summary>No store here: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	/// <summary>Kept in a plain text file, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;
		static string loadedPath;
		internal static bool dirty;

		static Dictionary<string, int> Values()
		{
			if (values == null || loadedPath != path)
			{
				values = new Dictionary<string, int>();
				loadedPath = path;
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int cut = line.LastIndexOf('=');
						if (cut > 0) values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
					}
				}
			}
			return values;
		}
		public static int GetInt(string key) { int v; return Values().TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { Values()[key] = value; dirty = true; }
		public static void DeleteAll() { Values().Clear(); dirty = true; Save(); }
		public static void Save()
		{
			if (!dirty || values == null) return;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
			dirty = false;
		}
	}

	/// <summary>Blank placeholders under the program's Resources folder: .png textures, .mat materials, .guiskin skins,
	/// .fontsettings fonts. One object a path; null when there is no file.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (loaded.TryGetValue(path, out o)) return o;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			switch (Path.GetExtension(file))
			{
				case ".png":
					byte[] b = File.ReadAllBytes(file);
					o = new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
					break;
				case ".mat": o = new Material(path); break;
				case ".guiskin": o = new GUISkin(); break;
				default: o = new Font(); break;
			}
			o.name = path;
			loaded[path] = o;
			return o;
		}
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Records what it draws; a button takes the frame's tap when the tap, taken back through matrix,
	/// lies in its rect, and the first one to take it uses it up (the host runs the lowest depth first).</summary>
	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin current;
		internal static Vector2? tap;
		internal static List<string> drawing = new List<string>(), drawn = new List<string>();

		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		internal static void Reset()
		{
			current = null;
			depth = 0;
			matrix = Matrix4x4.identity;
			color = backgroundColor = contentColor = Color.white;
		}

		static void Record(string kind, Rect r, string text, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height));
			Rect s = new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(a.x - b.x), Math.Abs(a.y - b.y));
			Texture2D bg = style.normal.background;
			drawing.Add(kind + " " + s + " '" + text + "' bg=" + (bg == null ? "none" : bg.name) + " color=" + color);
		}

		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text, skin.button);
			if (tap == null || !position.Contains(matrix.inverse.MultiplyPoint(tap.Value))) return false;
			tap = null;
			return true;
		}
		public static void Box(Rect position, string text) { Box(position, text, skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style); }
	}
}

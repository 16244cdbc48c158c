// A stand-in for the Unity engine: the host-facing part (levels, frames, input by object name or screen point,
// what is shown), for example/ and the tests only; the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static int? pendingLevel;
		internal static bool loading;
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static GameObject pressed;
		static bool held;
		static Vector2? pendingTap;
		static int tapFrames;
		static readonly HashSet<string> pendingKeys = new HashSet<string>();

		/// <summary>Registers the next level: its index is the order of registration.</summary>
		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Drops every object, level and pending input, as at a new start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			levels.Clear();
			pendingLevel = null;
			pressed = null;
			held = false;
			pendingTap = null;
			pendingKeys.Clear();
			GUI.drawn.Clear();
			Input.mousePosition = Vector3.zero;
			Time.time = 0;
		}

		/// <summary>Loads a level now: every object not kept is dropped, the builder sets every field, then Awake runs for all.</summary>
		public static void Load(int index)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.keep).ToList()) Remove(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].Key;
			int first = objects.Count;
			loading = true;
			try { levels[index].Value(); }
			finally { loading = false; }
			Awake(objects.Skip(first).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList());
		}

		internal static void Awake(List<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		internal static MethodInfo Message(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[key] = m;
			}
			return m;
		}

		/// <summary>Calls a message by name; as in the engine, an exception is reported and the frame goes on.</summary>
		static void Send(Component c, string name)
		{
			MethodInfo m = Message(c.GetType(), name);
			if (m == null) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>();
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Console.Error.WriteLine(e); c.done = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		/// <summary>Runs frames: Start, OnMouseDrag, Update, coroutines, OnGUI (lowest GUI.depth of the last frame first),
		/// then deferred destroys and a pending level load.</summary>
		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				if (pendingTap != null)
				{
					Vector2 p = pendingTap.Value;
					bool android = Application.platform == RuntimePlatform.Android;
					Input.mousePosition = new Vector3(p.x, Screen.height - p.y, 0);
					if (android) Input.touches = new[] { new Touch { position = Input.mousePosition } };
					if (tapFrames++ == 0) Input.keys.Add(KeyCode.Mouse0.ToString());
					if (!android || tapFrames == 2)
					{
						GUI.tap = p;
						pendingTap = null;
					}
				}
				else if (held && Application.platform == RuntimePlatform.Android) Input.touches = new[] { new Touch { position = Input.mousePosition } };
				Input.keys.UnionWith(pendingKeys);
				pendingKeys.Clear();

				foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
				{
					b.started = true;
					Send(b, "Start");
				}
				if (pressed != null) SendTo(pressed, "OnMouseDrag");
				foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started)) Send(b, "Update");
				foreach (Coroutine c in coroutines.ToList())
				{
					if (c.owner.destroyed) c.done = true;
					else if (Time.time >= c.resumeAt) Step(c);
				}
				coroutines.RemoveAll(c => c.done);
				GUI.drawing = new List<string>();
				foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started).OrderBy(b => b.guiDepth).ToList())
				{
					GUI.Reset();
					Send(b, "OnGUI");
					b.guiDepth = GUI.depth;
				}
				GUI.drawn = GUI.drawing;

				foreach (Object o in destroyQueue.ToList())
				{
					if (o is GameObject) Remove((GameObject)o);
					else if (o is Component && !(o is Transform))
					{
						((Component)o).gameObject.components.Remove((Component)o);
						o.destroyed = true;
					}
				}
				destroyQueue.Clear();
				Input.keys.Clear();
				Input.touches = new Touch[0];
				GUI.tap = null;
				Time.time += Time.deltaTime;
				PlayerPrefs.Save();
				if (pendingLevel != null) Load(pendingLevel.Value);
			}
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			if (pressed == go) pressed = null;
		}

		static void SendTo(GameObject go, string message)
		{
			foreach (Component c in go.components.ToList()) Send(c, message);
		}

		/// <summary>The live object of that name with an enabled collider that is nearest in front of the camera.</summary>
		static GameObject Target(string name)
		{
			Camera cam = Camera.main;
			return objects.Where(o => o.name == name && o.collider != null && o.collider.enabled)
				.Select(o => new { o, p = cam == null ? new Vector3(0, 0, 1) : cam.WorldToScreenPoint(o.transform.position) })
				.Where(t => t.p.z > 0).OrderBy(t => t.p.z).Select(t => t.o).FirstOrDefault();
		}

		/// <summary>Presses the named object's screen point: the mouse moves there, and the nearest enabled collider that
		/// covers it, in front of the object or its own, gets OnMouseDown. On Android the press is also a finger on the
		/// screen at the pointer each frame until Release.</summary>
		public static bool Press(string name)
		{
			GameObject go = Target(name);
			if (go == null) return false;
			Camera cam = Camera.main;
			if (cam != null)
			{
				Vector3 p = cam.WorldToScreenPoint(go.transform.position), forward = cam.transform.rotation * Vector3.forward;
				Input.mousePosition = p;
				Vector3 origin = go.transform.position - forward * p.z;
				go = objects.Where(o => o.collider != null && o.collider.enabled).Select(o => new { o, t = o.collider.Hit(origin, forward) })
					.Where(h => h.t != null).OrderBy(h => h.t).Select(h => h.o).DefaultIfEmpty(go).First();
			}
			pressed = go;
			held = true;
			SendTo(go, "OnMouseDown");
			return true;
		}

		/// <summary>Moves the mouse to a screen point in GUI coordinates (y down).</summary>
		public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, Screen.height - y, 0); }

		public static void Release()
		{
			if (pressed != null) SendTo(pressed, "OnMouseUp");
			pressed = null;
			held = false;
		}

		public static bool Click(string name)
		{
			if (!Press(name)) return false;
			Release();
			return true;
		}

		/// <summary>A tap on the next frame at a screen point in GUI coordinates (y down); on Android a touch held for the next
		/// two frames, the tap taken on the second.</summary>
		public static void Tap(float x, float y)
		{
			pendingTap = new Vector2(x, y);
			tapFrames = 0;
		}

		/// <summary>A key held for the next frame: a KeyCode name such as Menu, or a key name such as up.</summary>
		public static void Key(string name) { pendingKeys.Add(name); }

		/// <summary>The camera, the objects with an enabled renderer that are on screen (with their texture, if any), the
		/// enabled GUITexts and the GUI drawn in the last frame.</summary>
		public static List<string> Shown()
		{
			List<string> lines = new List<string>();
			Camera cam = Camera.main;
			if (cam != null) lines.Add("camera at " + cam.transform.position + " angles " + cam.transform.eulerAngles + " size " + cam.orthographicSize.ToString("0.##"));
			foreach (GameObject o in objects)
			{
				Renderer r = o.renderer;
				if (r == null || !r.enabled) continue;
				Vector3 p = cam == null ? Vector3.zero : cam.WorldToScreenPoint(o.transform.position);
				if (cam != null && (p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height || p.z < 0)) continue;
				Texture t = r.material.mainTexture;
				lines.Add("object '" + o.name + "' at " + o.transform.position + " angles " + o.transform.eulerAngles + " " + r.material.color + " " + r.material.name + (t == null ? string.Empty : " texture=" + t.name));
			}
			foreach (GUIText g in objects.Select(o => o.GetComponent<GUIText>()).Where(g => g != null && g.enabled)) lines.Add("GUIText '" + g.name + "' '" + g.text + "'");
			lines.AddRange(GUI.drawn);
			return lines;
		}
	}
}

// A stand-in for the Unity engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, whereas Unity appends the type, as in Cube
		/// (UnityEngine.GameObject).
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>Copies a game object with its components and children; references into the original's
		/// hierarchy point into the copy, other references stay. Awake runs at once, Start before its first Update.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject or a Component can be copied; any other Object fails this cast,
			// whereas Unity can instantiate any Object.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component) ((Component)pair.Value).CopyFrom((Component)pair.Key, o => o != null && map.ContainsKey(o) ? map[o] : o);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!Host.loading) Host.Awake(map.Values.OfType<MonoBehaviour>().ToList());
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToList())
			{
				CopyTree(child.gameObject, map).transform.SetParentLocal(copy.transform, child);
			}
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if ((object)obj != null) Host.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public Transform transform { get; private set; }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (!Host.loading && c is MonoBehaviour) Host.Awake(new List<MonoBehaviour> { c as MonoBehaviour });
			return c;
		}
		/// <summary>A live object by its exact name, else null.</summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		/// <summary>Copies what the inspector would hold, re-pointed by map.</summary>
		internal virtual void CopyFrom(Component source, Func<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal override void CopyFrom(Component source, Func<Object, Object> map) { enabled = ((Behaviour)source).enabled; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>The GUI.depth that its last OnGUI left.</summary>
		internal int guiDepth;

		public static void print(object message) { Console.WriteLine(message); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Host.Message(GetType(), methodName);
			// A name with no parameterless method leaves m null, so this throws, whereas Unity
			// logs an error instead.
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.Step(c);
			if (!c.done) Host.coroutines.Add(c);
			return c;
		}

		/// <summary>Public fields of serializable kinds, as the inspector keeps them; others get their initial value.</summary>
		internal override void CopyFrom(Component source, Func<Object, Object> map)
		{
			base.CopyFrom(source, map);
			// Only public fields of value types, strings, Objects and one-dimensional arrays are
			// copied; Unity also copies private [SerializeField] fields, Lists and serializable
			// classes, which here keep their initial values.
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
				object v = f.GetValue(source);
				Type t = f.FieldType;
				if (v is Object) f.SetValue(this, map((Object)v));
				else if (t.IsArray && t.GetArrayRank() == 1 && v != null)
				{
					Array a = (Array)((Array)v).Clone();
					for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object) a.SetValue(map((Object)a.GetValue(i)), i);
					f.SetValue(this, a);
				}
				else if (t.IsValueType || t == typeof(string)) f.SetValue(this, v);
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal bool done;
	}

	public class YieldInstruction { }
	/// <summary>
	/// Host.Step resumes this, like any yield other than WaitForSeconds, on the next frame's
	/// coroutine pass rather than at the end of the current frame as Unity does.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// The parent's localScale is ignored here, and setting parent leaves localScale
			// unchanged; Unity applies the parent's scale in both cases.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform newParent, Transform like)
		{
			parentTransform = newParent;
			newParent.children.Add(this);
			localPosition = like.localPosition;
			localRotation = like.localRotation;
			localScale = like.localScale;
		}
		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>A direct child by name, or null.</summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}
}

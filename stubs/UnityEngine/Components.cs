// A stand-in for the Unity engine: the built-in components and assets that the scripts use; state only, no rendering, physics or sound.
using System;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
		internal Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;
		/// <summary>This renderer's own material.</summary>
		public Material material { get { return own ?? (own = new Material(gameObject.name)); } set { own = value; } }
		internal override void CopyFrom(Component source, Func<Object, Object> map)
		{
			Renderer r = (Renderer)source;
			enabled = r.enabled;
			own = new Material(r.material);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal override void CopyFrom(Component source, Func<Object, Object> map) { enabled = ((Collider)source).enabled; }
		/// <summary>A unit cube, but for a BoxCollider.</summary>
		internal virtual Vector3 Extent() { return Vector3.one; }

		/// <summary>How far along the ray (direction of unit length) it is entered, or null: a box of size times the
		/// object's scale, turned with the object.</summary>
		internal float? Hit(Vector3 origin, Vector3 direction)
		{
			Quaternion back = Quaternion.Inverse(transform.rotation);
			Vector3 o = back * (origin - transform.position), d = back * direction, s = Extent(), scale = transform.localScale;
			float[] from = { o.x, o.y, o.z }, along = { d.x, d.y, d.z }, half = { s.x * scale.x / 2, s.y * scale.y / 2, s.z * scale.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(along[i]) < 1e-6f)
				{
					if (Math.Abs(from[i]) > half[i]) return null;
					continue;
				}
				float a = (-half[i] - from[i]) / along[i], b = (half[i] - from[i]) / along[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far && near >= 0 ? near : (float?)null;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Extent() { return size; }
		internal override void CopyFrom(Component source, Func<Object, Object> map) { base.CopyFrom(source, map); size = ((BoxCollider)source).size; }
	}
	public class SphereCollider : Collider { }

	public class Rigidbody : Component
	{
		internal Vector3 torque;
		public void AddTorque(Vector3 torque) { this.torque = this.torque + torque; }
	}

	public class Animation : Component
	{
		internal string playing;
		public void Play(string clip) { playing = clip; }
		public void Stop(string clip) { if (playing == clip) playing = null; }
	}

	public class AudioClip : Object { }

	/// <summary>No speaker here: a played clip is printed.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		/// <summary>The camera of "Main Camera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.Find("Main Camera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		/// <summary>Orthographic: pixels from the bottom-left, half the screen height is orthographicSize; z is the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float scale = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
		}
		internal override void CopyFrom(Component source, Func<Object, Object> map) { base.CopyFrom(source, map); orthographicSize = ((Camera)source).orthographicSize; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle();
	}
}

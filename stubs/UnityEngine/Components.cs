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
	}
	public class BoxCollider : Collider { }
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

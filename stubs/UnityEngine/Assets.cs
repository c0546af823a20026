/*
 * Stand-in for the Unity engine (not rebuilt): the camera's orthographic mapping, renderers and
 * placeholder assets (nothing is drawn), and audio sources that only keep time.
 */
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name)
		{
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		double startedAt = -1;

		public void Play()
		{
			startedAt = Host.realTime;
		}

		public void Stop()
		{
			startedAt = -1;
		}

		// True after Play until the clip's length has passed, or until Stop when looping.
		public bool isPlaying
		{
			get { return startedAt >= 0 && clip != null && (loop || Host.realTime - startedAt < clip.length); }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// The drawn size in world units, centred on the object.
		public Vector3 size = new Vector3(1, 1, 0);

		public Bounds bounds
		{
			get { return new Bounds(transform.position, size); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// An orthographic camera over the whole screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 0.5f) * 2 * halfWidth, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * halfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}
}

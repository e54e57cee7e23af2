// Stand-in for the Unity engine (UnityEngine 4.6): the built-in components and services the scripts use.
// Drawn things are plain holders the host prints; sounds print a line when played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	// an orthographic camera looking along +z
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		float UnitsPerPixel
		{
			get { return 2 * orthographicSize / Screen.height; }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = transform.position;
			Vector3 point = new Vector3(eye.x + (position.x - Screen.width / 2f) * UnitsPerPixel, eye.y + (position.y - Screen.height / 2f) * UnitsPerPixel, eye.z);
			return new Ray(point, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - eye.x) / UnitsPerPixel, Screen.height / 2f + (position.y - eye.y) / UnitsPerPixel, position.z - eye.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// the nearest enabled box ahead of the ray's origin that the ray (along +z) passes through
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in Engine.Active())
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !box.enabled)
				{
					continue;
				}
				Vector3 p = g.transform.position;
				float ahead = p.z - ray.origin.z;
				if (Mathf.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Mathf.Abs(ray.origin.y - p.y) <= box.size.y / 2 && ahead >= 0 && ahead < nearest)
				{
					nearest = ahead;
					hit.transform = g.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;

		public void Play()
		{
			PlayOneShot(clip, 1);
		}

		public void PlayOneShot(AudioClip sound, float volumeScale)
		{
			// volumeScale is ignored here, while Unity scales the volume by it.
			Engine.Print("sound: " + sound.name + (pitch == 1 ? "" : " at pitch " + pitch) + " (" + name + ")");
		}

		// every sound here ends as soon as it is played
		public void Stop()
		{
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input
	{
		internal static bool mouseDown;
		public static Vector3 mousePosition;
		public static Gyroscope gyro = new Gyroscope();

		public static bool GetMouseButtonDown(int button)
		{
			// Buttons 1 and 2 always report false here, unlike Unity, which tracks the right and
			// middle buttons.
			return button == 0 && mouseDown;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// the level is loaded at the end of the frame
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Unity reports the real window size; this stub fixes it at 800 by 480, which also sets
		/// the camera's units per pixel.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	// kept in memory for the run
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		// a repeat of the line just printed is collapsed, as in Unity's console
		public static void Log(object message)
		{
			string line = "log: " + message;
			if (Engine.log.Count == 0 || Engine.log[Engine.log.Count - 1] != line)
			{
				Engine.Print(line);
			}
		}
	}

	// editor only: nothing is drawn in a running game
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}

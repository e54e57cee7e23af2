// Stand-in for the Unity engine (UnityEngine 4.6): the player loop that Unity runs, and the handles the host drives it by
// (build a scene when a level loads, step a frame, tap a screen point). Scripts' messages are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;

		public static TextWriter Out;							// where prints go as they happen (the host's console)
		public static List<string> log = new List<string>();	// everything printed
		public static List<string> errors = new List<string>();	// exceptions thrown by scripts, logged as Unity does
		public static Action<int> Builder;						// builds scene n into the emptied scene
		public static List<GameObject> roots = new List<GameObject>();
		public static List<string> gui = new List<string>();	// IMGUI controls drawn in the last frame

		internal static double time;
		internal static int frame;
		internal static int pendingLevel = -1;
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static Vector2? click;						// a tap in GUI space, until a control takes it

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		static List<Routine> routines = new List<Routine>();
		static HashSet<long> touching = new HashSet<long>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Print(string line)
		{
			log.Add(line);
			if (Out != null)
			{
				Out.WriteLine(line);
			}
		}

		public static void Reset()
		{
			Empty();
			log.Clear();
			errors.Clear();
			pendingLevel = -1;
			Time.timeScale = 1;
			Input.gyro = new Gyroscope();
		}

		// Application.LoadLevel's work: empty the scene, build level n, wake its objects
		public static void Load(int n)
		{
			foreach (GameObject g in roots.ToArray())
			{
				Kill(g);
			}
			Empty();
			Application.loadedLevel = n;
			Builder(n);
			AwakeScene();
		}

		static void Empty()
		{
			roots.Clear();
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			gui.Clear();
		}

		// Awake for every behaviour of an active object that has not had it yet
		static void AwakeScene()
		{
			foreach (GameObject g in roots.ToArray())
			{
				AwakeAll(g);
			}
		}

		public static List<GameObject> Active()
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in roots.ToArray())
			{
				AddActive(g, found);
			}
			return found;
		}

		static void AddActive(GameObject g, List<GameObject> found)
		{
			if (!g.activeSelf || g.destroyed)
			{
				return;
			}
			found.Add(g);
			foreach (Transform child in g.transform.children.ToArray())
			{
				AddActive(child.gameObject, found);
			}
		}

		static List<T> ActiveComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Active())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (c is T)
					{
						found.Add((T)c);
					}
				}
			}
			return found;
		}

		static bool Alive(Component c)
		{
			return !c.destroyed && c.gameObject.activeInHierarchy;
		}

		internal static void AwakeAll(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken && Alive(b))
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					AwakeAll(child.gameObject);
				}
			}
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component k = c.Copy();
				k.id = ++Object.lastId;
				k.gameObject = copy;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null)
				{
					b.awoken = false;
					b.started = false;
				}
				copy.components.Add(k);
			}
			foreach (Transform child in original.transform.children)
			{
				Clone(child.gameObject, copy.transform);
			}
			return copy;
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			// Destroying sends no OnDestroy here, unlike Unity, which calls it on every destroyed
			// behaviour.
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (g != null)
			{
				foreach (Component part in g.components)
				{
					part.destroyed = true;
				}
				foreach (Transform child in g.transform.children.ToArray())
				{
					Kill(child.gameObject);
				}
				if (g.transform.parent == null)
				{
					roots.Remove(g);
				}
				else
				{
					g.transform.parent.children.Remove(g.transform);
				}
			}
			else if (c != null)
			{
				c.gameObject.components.Remove(c);
			}
		}

		// one frame: Awake for the newly active, Start, Update, OnGUI, coroutines, 2D triggers, destroys, a level load
		public static void Step()
		{
			frame++;
			// Each frame lasts exactly 1/30 s times timeScale here, while Unity measures the real
			// time a frame took.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;

			AwakeScene();
			List<MonoBehaviour> behaviours = ActiveComponents<MonoBehaviour>();
			StartNew(behaviours);
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Alive(b))
				{
					Call(b, "Update", null);
				}
			}

			gui.Clear();
			GUI.matrix = Matrix4x4.identity;
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Alive(b))
				{
					// OnGUI runs once a frame here; Unity calls it once per GUI event, several
					// times a frame.
					Call(b, "OnGUI", null);
				}
			}

			foreach (Routine r in routines.ToArray())
			{
				// Coroutines end here only when their owner is destroyed; Unity also stops them
				// when the object is deactivated.
				if (r.owner.destroyed)
				{
					routines.Remove(r);
				}
				else if (frame > r.frame && time >= r.resumeAt - 1e-6 && routines.Contains(r))
				{
					Advance(r);
				}
			}

			StartNew(ActiveComponents<MonoBehaviour>());	// what a coroutine made gets its Start before a trigger reaches it, as in Unity
			Triggers();

			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
			{
				if (d.Value <= time + 1e-6)
				{
					destroys.Remove(d);
					Kill(d.Key);
				}
			}

			Input.mouseDown = false;
			click = null;
			if (pendingLevel >= 0)
			{
				int n = pendingLevel;
				pendingLevel = -1;
				Load(n);
			}
		}

		static void StartNew(List<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.started && Alive(b))
				{
					b.started = true;
					// A Start that returns IEnumerator is only called here, so its body never
					// runs, unlike Unity, which runs it as a coroutine.
					Call(b, "Start", null);
				}
			}
		}

		// a finger on the screen for one frame (pixels from the bottom left); like a UI camera,
		// the collider tapped is sent OnClick
		public static void Tap(Vector2 point)
		{
			Input.mouseDown = true;
			Input.mousePosition = point;
			click = new Vector2(point.x, Screen.height - point.y);
			RaycastHit hit;
			if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit))
			{
				hit.transform.gameObject.SendMessage("OnClick");
			}
			Step();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Error(r.owner, e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.resumeAt = time + (wait == null ? 0 : wait.seconds);
		}

		static void Triggers()
		{
			// Any two overlapping enabled circle colliders trigger here; Unity needs one marked as
			// a trigger and a Rigidbody2D on either, and also sends OnTriggerStay2D and
			// OnTriggerExit2D, which this never does.
			List<CircleCollider2D> colliders = ActiveComponents<CircleCollider2D>().FindAll(c => c.enabled);
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					CircleCollider2D a = colliders[i];
					CircleCollider2D b = colliders[j];
					Vector3 apart = a.transform.position - b.transform.position;
					if (((Vector2)apart).sqrMagnitude >= (a.radius + b.radius) * (a.radius + b.radius))
					{
						continue;
					}
					long pair = Math.Min(a.id, b.id) * 100000000L + Math.Max(a.id, b.id);
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						Send(a.gameObject, "OnTriggerEnter2D", b);
						Send(b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			}
			touching = now;
		}

		internal static void Send(GameObject target, string methodName, object argument)
		{
			foreach (Component c in target.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					Call(c, methodName, argument);
				}
			}
		}

		static void Call(Component target, string methodName, object argument)
		{
			string key = target.GetType().FullName + "." + methodName;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m == null)
			{
				return;
			}
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Error(target, e.InnerException);
			}
		}

		static void Error(Component target, Exception e)
		{
			string line = "error in " + target.GetType().Name + " on " + target.gameObject.name + ": " + e.GetType().Name + ": " + e.Message;
			errors.Add(line + "\n" + e.StackTrace);
			Print(line);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine 4.6): objects, components, the scene graph, Instantiate and Destroy.
// Only what the game's scripts and the host call; see Engine.cs for the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// as in Unity, a destroyed object equals null
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return id;
		}

		public override string ToString()
		{
			// Unity also appends the type name in brackets after the name; this stub returns only
			// the name.
			return name;
		}

		/// <summary>
		/// Only a GameObject can be copied here, since the cast throws for a component, which Unity
		/// clones together with its GameObject.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			Engine.AwakeAll(copy);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GameObject gameObject { get { return this; } }

		public void SetActive(bool value)
		{
			// Unity also calls OnEnable or OnDisable on the scripts; this stub only sets the flag.
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		// like Unity's serializer, public lists and arrays left null start empty
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) == null && (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
				{
					f.SetValue(c, t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t));
				}
			}
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName, null);
		}

		public static GameObject Find(string name)
		{
			// A name containing slashes is not read as a path here, unlike Unity.
			return Engine.Active().Find(g => g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.Active().Find(g => g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Active().FindAll(g => g.tag == tag).ToArray();
		}
	}

	// Positions add up through the parents; nothing here is rotated or scaled but the camera,
	// so Translate moves in world space.
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform == null)
				{
					Engine.roots.Remove(gameObject);
				}
				else
				{
					parentTransform.children.Remove(this);
				}
				// Unity keeps the world position when the parent changes; this stub keeps
				// localPosition, so the world position moves with the new parent.
				parentTransform = value;
				if (value == null)
				{
					Engine.roots.Add(gameObject);
				}
				else
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}
	}
}

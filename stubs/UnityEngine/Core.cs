// Stand-in for the Unity engine (not Unity's code): objects, game objects, components, behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string m_name;
		public virtual string name { get { return m_name; } set { m_name = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }
		// The copy is placed before its scripts wake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, t =>
			{
				t.position = position;
				t.rotation = rotation;
			});
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		// Removed at the end of the frame (or after t seconds).
		public static void Destroy(Object obj, float t)
		{
			if (obj)
			{
				World.pendingDestroys.Add((obj, Time.time + t));
			}
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj is GameObject go ? go : (obj as Component)?.gameObject;
			if (g != null)
			{
				g.transform.root.gameObject.keepOnLoad = true;
			}
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject g in World.objects.ToArray())
			{
				if (!g.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(g))
				{
					found.Add(g);
				}
				found.AddRange(g.components.Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)));
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, keepOnLoad;
		bool m_active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			inScene = true;
			World.objects.Add(this);
			Add(typeof(Transform));
			foreach (Type t in types)
			{
				AddComponent(t);
			}
		}
		// An asset (prefab, not in the scene) or a clone's shell (in the scene): no Transform is added.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			if (inScene)
			{
				World.objects.Add(this);
			}
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get { return inScene && !destroyed && m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == m_active)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_active = value;
			if (was != activeInHierarchy)
			{
				World.HierarchyChanged(this, !was);
			}
		}
		internal void SetActiveQuiet(bool value) { m_active = value; }

		/// <summary>
		/// Compares the stored string only, so an undefined tag just gives false here, whereas
		/// Unity reports an undefined tag as an error.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Add(type);
			if (activeInHierarchy)
			{
				World.Wake(c);
			}
			return c;
		}
		// Adds without messages (the clone and the constructor wake later).
		internal Component Add(Type type, bool require = true)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (require && GetComponent(r.type) == null)
				{
					AddComponent(r.type);
				}
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is Transform t)
			{
				// A RectTransform replaces the plain Transform.
				if (transform != null)
				{
					t.TakeOver(transform);
					components.Remove(transform);
				}
				transform = t;
				components.Insert(0, t);
				return t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !g.activeInHierarchy && g.inScene)
			{
				return;
			}
			found.AddRange(g.GetComponents<T>());
			foreach (Transform child in g.transform.children.ToArray())
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}
		/// <summary>
		/// Walks up from this object through every parent without checking whether each is active;
		/// Unity's parameterless GetComponentInParent returns only components on active game
		/// objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		// The first active scene object of that name.
		public static GameObject Find(string name) { return World.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (value == m_enabled)
				{
					return;
				}
				m_enabled = value;
				if (gameObject != null && gameObject.activeInHierarchy)
				{
					World.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			World.coroutines.Add(co);
			co.Step(null);
			return co;
		}
		public void StopCoroutine(Coroutine co) { co?.Stop(); }
		public void StopAllCoroutines()
		{
			foreach (Coroutine co in World.coroutines.Where(c => c.owner == this).ToArray())
			{
				co.Stop();
			}
		}

		// Calls the named method after t seconds (scaled time).
		public void Invoke(string methodName, float t)
		{
			World.invokes.Add((this, methodName, Time.time + t));
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): the scene's objects, messages, destroying and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// The scene's objects and the message plumbing.
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object obj, float time)> pendingDestroys = new List<(Object, float)>();
		internal static bool inEndOfFrame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A blank prefab asset (out of the scene).
		internal static GameObject Asset(string name)
		{
			var g = new GameObject(name, false);
			g.Add(typeof(Transform));
			return g;
		}
		// Takes a host-built object (and its children) out of the scene, as a prefab.
		internal static void MakeAsset(GameObject g)
		{
			g.inScene = false;
			objects.Remove(g);
			foreach (Transform child in g.transform.children)
			{
				MakeAsset(child.gameObject);
			}
		}

		// Calls fn on every enabled behaviour of an active object, skipping those that skip says.
		internal static void ForEachBehaviour(Func<MonoBehaviour, bool> skip, Action<MonoBehaviour> fn)
		{
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour b && !b.destroyed && b.enabled && g.activeInHierarchy && (skip == null || !skip(b)))
					{
						fn(b);
					}
				}
			}
		}

		// The message method: physics messages may take their argument, the others take none.
		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m))
			{
				return m;
			}
			// Only OnCollision and OnTrigger messages may take a parameter here, so a
			// one-parameter method for another message, such as OnApplicationPause(bool), which
			// Unity calls with its argument, is not found and is never called.
			int most = name.StartsWith("OnCollision") || name.StartsWith("OnTrigger") ? 1 : 0;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == name && mi.GetParameters().Length <= most)
					.OrderByDescending(mi => mi.GetParameters().Length).FirstOrDefault();
			}
			methods[(type, name)] = m;
			return m;
		}

		// Calls a message method by name (private ones too); an IEnumerator result runs as a coroutine.
		internal static void Send(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null)
			{
				return;
			}
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, c);
				return;
			}
			if (result is IEnumerator routine && c is MonoBehaviour b)
			{
				b.StartCoroutine(routine);
			}
		}

		internal static void Report(Exception e, Object context)
		{
			if (rethrow)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
			}
			// Logs a script's exception as one LogError line made of the type, message, object
			// name and stack trace, where Unity logs it through Debug.LogException; with
			// PlayerLoop.rethrowExceptions set, the exception is thrown again with its first stack
			// trace instead of being logged.
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + context?.name + ")\n" + e.StackTrace);
		}
		static bool rethrow { get { return PlayerLoop.rethrowExceptions; } }

		// Awake (once) and OnEnable for a component that became active.
		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (c is Behaviour be && be.enabled && !c.destroyed && c.gameObject.activeInHierarchy)
			{
				Send(c, "OnEnable");
			}
		}

		// The object (and its active children) became active or inactive in the hierarchy.
		internal static void HierarchyChanged(GameObject g, bool nowActive, bool isRoot = true)
		{
			if (!isRoot && !g.activeSelf)
			{
				return;
			}
			foreach (Component c in g.components.ToArray())
			{
				if (nowActive)
				{
					Wake(c);
				}
				else if (c is Behaviour b && b.enabled)
				{
					Send(b, "OnDisable");
				}
				if (!nowActive && c is MonoBehaviour mb)
				{
					mb.StopAllCoroutines();
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				HierarchyChanged(child.gameObject, nowActive, false);
			}
		}

		internal static void RunCoroutines(bool endOfFrame)
		{
			inEndOfFrame = endOfFrame;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed)
				{
					co.Stop();
				}
				if (co.Ready(endOfFrame))
				{
					co.Step(null);
				}
			}
			coroutines.RemoveAll(c => c.done);
			inEndOfFrame = false;
		}

		internal static void RunInvokes()
		{
			foreach (var inv in invokes.Where(i => i.time <= Time.time).ToArray())
			{
				invokes.Remove(inv);
				if (inv.owner && inv.owner.gameObject.activeInHierarchy)
				{
					Send(inv.owner, inv.method);
				}
			}
		}

		internal static void RunDestroys()
		{
			foreach (var d in pendingDestroys.Where(p => p.time <= Time.time).ToArray())
			{
				pendingDestroys.Remove(d);
				DestroyNow(d.obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy)
				{
					HierarchyChanged(g, false);
				}
				DestroyTree(g);
				g.transform.m_parent?.children.Remove(g.transform);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the Transform is not allowed; destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
				{
					Send(c, "OnDisable");
				}
				if (c is MonoBehaviour mb && mb.awoken)
				{
					mb.StopAllCoroutines();
					Send(c, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
			{
				obj.destroyed = true;
			}
		}
		static void DestroyTree(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray())
			{
				DestroyTree(child.gameObject);
			}
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					Send(c, "OnDestroy");
				}
				c.destroyed = true;
			}
			objects.Remove(g);
			g.destroyed = true;
		}
	}

	// Instantiate: copies a template with its children; references into the template are
	// pointed at the matching parts of the copy.
	internal static class Cloner
	{
		internal static Object Clone(Object original, Action<Transform> place = null)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// An asset such as a material: a plain field copy.
				var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, copy, new Dictionary<object, object>());
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = Shell(source, map);
			foreach (var pair in map.ToArray())
			{
				if (pair.Key is Component c)
				{
					CopyFields(c, pair.Value, map);
				}
			}
			root.name = source.name + "(Clone)";
			place?.Invoke(root.transform);
			if (root.activeInHierarchy)
			{
				World.HierarchyChanged(root, true);
			}
			return (Object)map[original];
		}

		static GameObject Shell(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
			g.SetActiveQuiet(src.activeSelf);
			map[src] = g;
			foreach (Component c in src.components)
			{
				Component copy = g.Add(c.GetType(), false);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject gc = Shell(child.gameObject, map);
				gc.transform.m_parent = g.transform;
				g.transform.children.Add(gc.transform);
			}
			return g;
		}

		static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

		// Unity's rule for a script's field: public or [SerializeField], of a storable type.
		static bool Stored(FieldInfo f)
		{
			if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.IsLiteral)
			{
				return false;
			}
			if (IsEngine(f.DeclaringType))
			{
				return true;
			}
			return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Storable(f.FieldType);
		}
		static bool Storable(Type t)
		{
			if (t.IsArray)
			{
				return Storable(t.GetElementType());
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return Storable(t.GetGenericArguments()[0]);
			}
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| typeof(Events.UnityEventBase).IsAssignableFrom(t) || (t.IsValueType && IsEngine(t))
				|| (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType);
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Stored(f))
					{
						f.SetValue(dst, Remap(f.GetValue(src), map));
					}
				}
			}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum)
			{
				return v;
			}
			if (v is Object o)
			{
				return map.TryGetValue(o, out object m) ? m : o;
			}
			if (v is Events.UnityEventBase e)
			{
				return e.CloneWith(x => x != null && map.TryGetValue(x, out object m) ? m : x);
			}
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					copy.SetValue(Remap(a.GetValue(i), map), i);
				}
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in list)
				{
					copy.Add(Remap(x, map));
				}
				return copy;
			}
			if (!v.GetType().IsValueType && v.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(v.GetType());
				CopyFields(v, copy, map);
				return copy;
			}
			return v;
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): events that buttons and sliders raise.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		// A copy whose listeners on cloned objects call the clone's copy instead.
		internal abstract UnityEventBase CloneWith(Func<object, object> remap);

		internal static List<D> Rebind<D>(List<D> listeners, Func<object, object> remap) where D : Delegate
		{
			return listeners.Select(d =>
			{
				object target = remap(d.Target);
				return ReferenceEquals(target, d.Target) ? d : (D)Delegate.CreateDelegate(typeof(D), target, d.Method);
			}).ToList();
		}
	}

	// The host invokes it for a click.
	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		/// <summary>
		/// With no persistent listeners in this stub, this empties the whole list; Unity's
		/// RemoveAllListeners removes only the listeners added from script and keeps those set up
		/// in the Inspector.
		/// </summary>
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			foreach (UnityAction a in listeners.ToArray())
			{
				a();
			}
		}
		internal override UnityEventBase CloneWith(Func<object, object> remap)
		{
			var copy = (UnityEvent)MemberwiseClone();
			copy.listeners = Rebind(listeners, remap);
			return copy;
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> a in listeners.ToArray())
			{
				a(arg0);
			}
		}
		internal override UnityEventBase CloneWith(Func<object, object> remap)
		{
			var copy = (UnityEvent<T0>)MemberwiseClone();
			copy.listeners = Rebind(listeners, remap);
			return copy;
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): input that the host feeds.
//
// Host API: Input.SetKey(KeyCode, bool), Input.SetMouseButton(int, bool), Input.SetMousePosition(Vector3),
// Input.SetTouch(fingerId, Vector2) (Began, then Moved/Stationary), Input.ReleaseTouch(fingerId)
// (Ended for one frame), Input.SetAcceleration(Vector3). A change shows as Down/Up in the next frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Escape = 27,
		Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>();
		static bool cleared;

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }
		/// <summary>
		/// Only stored here: SetTouch never changes the mouse button or mousePosition, whereas
		/// Unity, with this on by default, turns touches into mouse input.
		/// </summary>
		public static bool simulateMouseWithTouches { get; set; } = true;
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		public static bool GetKey(KeyCode key) { return !cleared && held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return !cleared && held.Contains(key) && !heldBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !cleared && !held.Contains(key) && heldBefore.Contains(key); }
		public static bool GetMouseButton(int button) { return !cleared && mouse[button]; }

		// Keys and buttons read as released for the rest of this frame.
		public static void ResetInputAxes() { cleared = true; }

		// Host side.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
			{
				held.Add(key);
			}
			else
			{
				held.Remove(key);
			}
		}
		public static void SetMouseButton(int button, bool down) { mouse[button] = down; }
		public static void SetMousePosition(Vector3 position) { mousePosition = position; }
		public static void SetAcceleration(Vector3 value) { acceleration = value; }
		public static void SetTouch(int fingerId, Vector2 position)
		{
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			if (i < 0)
			{
				touchList.Add(new Touch { fingerId = fingerId, position = position, phase = TouchPhase.Began });
				return;
			}
			Touch old = touchList[i];
			touchList[i] = new Touch { fingerId = fingerId, position = position, phase = old.position == position ? TouchPhase.Stationary : TouchPhase.Moved };
		}
		public static void ReleaseTouch(int fingerId)
		{
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			if (i >= 0)
			{
				touchList[i] = new Touch { fingerId = fingerId, position = touchList[i].position, phase = TouchPhase.Ended };
			}
		}

		// After a frame: this frame's state becomes the previous one; ended touches go.
		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
			{
				Touch t = touchList[i];
				touchList[i] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
			}
			cleared = false;
		}

		internal static void Reset()
		{
			held.Clear();
			heldBefore.Clear();
			System.Array.Clear(mouse);
			touchList.Clear();
			mousePosition = acceleration = Vector3.zero;
			simulateMouseWithTouches = true;
			cleared = false;
		}
	}
}

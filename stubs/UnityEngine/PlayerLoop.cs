// Stand-in for the Unity engine (not Unity's code): the player loop, time and coroutines.
//
// Host API: PlayerLoop.Frame() runs one frame; PlayerLoop.Reset() empties the world (objects,
// time, input, registered resources, scene, services); PlayerLoop.frameDuration is the unscaled
// length of a frame (default 1/50 s); PlayerLoop.rethrowExceptions makes a script's exception
// escape Frame() instead of being logged (as Unity does) and skipped.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static float frameDuration = 0.02f;
		public static bool rethrowExceptions;

		// Start, FixedUpdate + physics, Update, coroutines and invokes, LateUpdate, OnGUI,
		// end-of-frame coroutines, then pending destroys.
		public static void Frame()
		{
			Time.BeginFrame(frameDuration);
			World.ForEachBehaviour(b => b.started, b =>
			{
				b.started = true;
				World.Send(b, "Start");
			});
			while (Time.TakeFixedStep())
			{
				World.ForEachBehaviour(null, b => World.Send(b, "FixedUpdate"));
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Time.EndFixed();
			World.ForEachBehaviour(b => !b.started, b => World.Send(b, "Update"));
			World.RunCoroutines(false);
			World.RunInvokes();
			World.ForEachBehaviour(b => !b.started, b => World.Send(b, "LateUpdate"));
			World.ForEachBehaviour(b => !b.started, b => World.Send(b, "OnGUI"));
			World.RunCoroutines(true);
			World.RunDestroys();
			SceneManagement.SceneManager.FinishLoad();
			Input.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject g in World.objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			World.objects.Clear();
			World.coroutines.Clear();
			World.invokes.Clear();
			World.pendingDestroys.Clear();
			Time.Reset();
			Input.Reset();
			Physics2D.Reset();
			Random.InitState(1);
			Resources.Reset();
			Services.Reset();
		}
	}

	public static class Time
	{
		static float m_fixedAccumulator;
		static bool m_inFixed;
		static float m_deltaTime;
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		// Inside FixedUpdate this is the fixed step, as in Unity.
		public static float deltaTime { get { return m_inFixed ? fixedDeltaTime : m_deltaTime; } }

		internal static void BeginFrame(float step)
		{
			frameCount++;
			m_deltaTime = step * timeScale;
			time += m_deltaTime;
			realtimeSinceStartup += step;
			m_fixedAccumulator += m_deltaTime;
		}
		internal static bool TakeFixedStep()
		{
			if (fixedDeltaTime <= 0f || m_fixedAccumulator + 1e-6f < fixedDeltaTime)
			{
				return false;
			}
			m_fixedAccumulator -= fixedDeltaTime;
			m_inFixed = true;
			return true;
		}
		internal static void EndFixed() { m_inFixed = false; }
		internal static void Reset()
		{
			time = realtimeSinceStartup = m_deltaTime = m_fixedAccumulator = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			m_inFixed = false;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object m_wait;
		float m_until;
		int m_readyFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
		internal void Stop() { done = true; }

		internal bool Ready(bool endOfFrame)
		{
			if (done || Time.frameCount < m_readyFrame || endOfFrame != m_wait is WaitForEndOfFrame)
			{
				return false;
			}
			return m_wait is WaitForSeconds ? Time.time + 1e-5f >= m_until : !(m_wait is Coroutine c) || c.done;
		}

		// Runs to the next yield; nested enumerators run inside this coroutine.
		internal void Step(object unused)
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					done = true;
					World.Report(e, owner);
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				m_wait = top.Current;
				bool endPhase = World.inEndOfFrame;
				m_readyFrame = m_wait is WaitForEndOfFrame && !endPhase ? Time.frameCount : Time.frameCount + 1;
				if (m_wait is WaitForSeconds w)
				{
					m_until = Time.time + w.seconds;
				}
				return;
			}
			done = true;
		}
	}
}

// Stand-in for Unity's coroutine scheduler and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A coroutine's first step runs at once. Resume is then called with the wait kinds due at each
	/// point of the frame, and a coroutine waiting on a child resumes as soon as that child
	/// finishes.
	/// </summary>
	public class YieldInstruction
	{
		// True while a coroutine yielding this must keep waiting (polled once a frame).
		internal virtual bool Waiting { get { return false; } }
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal Coroutine waiter;
		internal EngineLoop.Wait wait;
		internal float until;
		internal int frame;
		internal YieldInstruction poll;
	}

	internal static partial class EngineLoop
	{
		internal enum Wait { Next, Seconds, EndOfFrame, Fixed, Child, Poll }
		internal static readonly List<Coroutine> routines = new List<Coroutine>();

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (owner.go == null || !owner.go.activeInHierarchy || owner.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			if (c.owner.destroyed) { c.done = true; return; }
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (c.done) return;
			if (!more) { Finish(c); return; }
			var y = c.routine.Current;
			c.frame = Time.frameCount;
			c.wait = Wait.Next;
			if (y is WaitForSeconds) { c.wait = Wait.Seconds; c.until = Time.time + ((WaitForSeconds)y).seconds; }
			else if (y is WaitForEndOfFrame) c.wait = Wait.EndOfFrame;
			else if (y is WaitForFixedUpdate) c.wait = Wait.Fixed;
			else if (y is Coroutine)
			{
				var child = (Coroutine)y;
				if (!child.done) { c.wait = Wait.Child; child.waiter = c; }
			}
			else if (y is IEnumerator)
			{
				var child = new Coroutine { owner = c.owner, routine = (IEnumerator)y, waiter = c };
				c.wait = Wait.Child;
				routines.Add(child);
				Step(child);
			}
			else if (y is YieldInstruction && ((YieldInstruction)y).Waiting) { c.wait = Wait.Poll; c.poll = (YieldInstruction)y; }
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			var w = c.waiter;
			c.waiter = null;
			if (w != null && !w.done && w.wait == Wait.Child) Step(w);
		}

		internal static void StopRoutines(Func<Coroutine, bool> which)
		{
			foreach (var c in routines) if (!c.done && which(c)) c.done = true;
		}

		// Resumes the coroutines whose wait of the given kinds is over.
		internal static void Resume(params Wait[] kinds)
		{
			int frame = Time.frameCount;
			foreach (var c in routines.ToArray())
			{
				if (c.done || !kinds.Contains(c.wait)) continue;
				if (c.owner.destroyed) { c.done = true; continue; }
				switch (c.wait)
				{
					case Wait.Next: if (c.frame >= frame) continue; break;
					case Wait.Seconds: if (c.frame >= frame || Time.time < c.until) continue; break;
					case Wait.Poll: if (c.poll.Waiting) continue; break;
				}
				Step(c);
			}
			routines.RemoveAll(c => c.done);
		}
	}
}

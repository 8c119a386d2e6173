// Stands in for the Unity engine's coroutine types (YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// Coroutine, AsyncOperation); the player loop (UnityPlayer) resumes coroutines on them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int yieldFrame, yieldSeq;
		internal float resumeAt;
		internal bool done;

		internal Coroutine() { }

		internal void Stop()
		{
			done = true;
			if (owner != null) owner.routines.Remove(this);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
	}
}

// Stand-in for Unity's coroutines: yield null (next frame), WaitForSeconds (scaled time, so a
// timeScale of 0 holds it), a nested IEnumerator or Coroutine, and a WWW (until it is done).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float remaining;

		public WaitForSeconds(float seconds)
		{
			remaining = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal bool finished;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private object waitingFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		// Called once per frame after Update; runs the routine until its next yield whose
		// condition is not yet met.
		internal void Tick(float scaledDelta)
		{
			WaitForSeconds wait = waitingFor as WaitForSeconds;
			if (wait != null)
			{
				wait.remaining -= scaledDelta;
				if (wait.remaining > 0)
				{
					return;
				}
			}
			Advance();
		}

		internal void Advance()
		{
			while (!finished)
			{
				Coroutine nested = waitingFor as Coroutine;
				if (nested != null && !nested.finished)
				{
					return;
				}
				WWW www = waitingFor as WWW;
				if (www != null && !www.isDone)
				{
					return;
				}
				waitingFor = null;
				if (stack.Count == 0)
				{
					finished = true;
					return;
				}
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					stack.Push((IEnumerator)current);
					continue;
				}
				waitingFor = current;
				if (current is Coroutine || current is WWW)
				{
					continue;
				}
				// null and WaitForSeconds (even a zero one) resume on a later frame, as in Unity.
				return;
			}
		}
	}
}

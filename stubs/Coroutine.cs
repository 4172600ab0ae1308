// Stand-in for Unity's Coroutine: a running IEnumerator, resumed by the engine's frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double wakeAt;
		internal int frame;
		internal bool done;

		// Runs to the next yield: WaitForSeconds waits that much game time, a nested IEnumerator
		// runs first, anything else waits for the next frame.
		internal void Step()
		{
			frame = Engine.frameCount;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				wakeAt = top.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
				return;
			}
			done = true;
		}
	}
}

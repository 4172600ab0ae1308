// Stand-in for Unity's MonoBehaviour: coroutines, Invoke and print.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.Start(this, null, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo method = Engine.Find(this, methodName);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.Start(this, methodName, (IEnumerator)Engine.Call(this, method));
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.ForEach(r => r.done |= r.owner == this && r.name == methodName);
		}

		// The method is called by name after that much game time.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.now + time));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}

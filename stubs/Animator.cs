// Stand-in for Unity's Animator: no animation is played here; the parameters set are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}
	}
}

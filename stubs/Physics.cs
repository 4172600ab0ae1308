// Stand-in for Unity's Physics: a ray against the enabled colliders of active objects, each a box of
// its localScale around its position. As in Unity, a box that holds the ray's origin is not hit.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.collider;
				if (c == null || !c.enabled || !go.activeInHierarchy)
					continue;
				float enter = float.MinValue, exit = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float o = origin[i] - go.transform.position[i], d = direction[i], half = go.transform.localScale[i] / 2;
					if (d == 0)
					{
						if (Math.Abs(o) > half)
							exit = float.MinValue;
						continue;
					}
					float near = (-half - o) / d, far = (half - o) / d;
					enter = Math.Max(enter, Math.Min(near, far));
					exit = Math.Min(exit, Math.Max(near, far));
				}
				if (enter >= 0 && enter <= exit && enter <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = enter };
			}
			return hitInfo.collider != null;
		}
	}
}

// Stand-in for the ObjectPool library's Recycle: the object goes back into the pool, inactive.
using UnityEngine;

public static class ObjectPool
{
	public static void Recycle<T>(this T obj) where T : Component
	{
		obj.gameObject.SetActive(false);
	}
}

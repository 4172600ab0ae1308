// Stand-in for Unity's Object: a name, "false" once its scene is gone, and Instantiate.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// Copies a GameObject: "NAME(Clone)", the same tag and copies of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					clone.Attach((Component)c.MemberwiseClone());
			return clone;
		}

		// No scene is ever unloaded here, so every object already lasts.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}
}

// Stand-in for Unity's Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Collider collider => gameObject.collider;

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}
}

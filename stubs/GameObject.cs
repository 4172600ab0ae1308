// Stand-in for Unity's GameObject: components, tags, activation and messages by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Takes any string, whereas Unity throws for an undefined tag.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Collider collider => GetComponent<Collider>();

		// Awake and OnEnable wait until the object is first active; deactivating calls OnDisable
		// and stops the object's coroutines.
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (Engine.loading)
				return;
			Engine.Print("active " + name + " " + (value ? "true" : "false"));
			// Wakes or sleeps only this object's own components; Unity does the same for its
			// children too.
			foreach (Component c in components.ToArray())
				if (c is Behaviour b)
				{
					if (value)
						b.Wake();
					else
						b.Sleep();
				}
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b)
				b.awoken = false;
			if (c is MonoBehaviour m)
				m.started = false;
			if (activeInHierarchy && !Engine.loading)
				(c as Behaviour)?.Wake();
			return c;
		}

		// The [RequireComponent] types come first.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.m_Type0) == null)
					AddComponent(required.m_Type0);
			return Attach((Component)Activator.CreateInstance(type));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Message(c, methodName, value))
					received = true;
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// For the host: finds inactive objects too.
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}
}

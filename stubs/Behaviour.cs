// Stand-in for Unity's Behaviour: a component that can be enabled, with Awake, OnEnable and OnDisable.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Message(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Message(this, "Awake");
			}
			if (isEnabled)
				Engine.Message(this, "OnEnable");
		}

		internal void Sleep()
		{
			if (awoken && isEnabled)
				Engine.Message(this, "OnDisable");
			Engine.routines.ForEach(r => r.done |= r.owner == this);
		}
	}
}

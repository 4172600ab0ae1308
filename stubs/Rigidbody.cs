// Stand-in for Unity's Rigidbody: no physics is simulated here, so only whether it is kinematic.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}
}

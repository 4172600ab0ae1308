// Stand-in for Unity's Collider: a box of the object's localScale that Physics.Raycast tests; trigger touches are the host's.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}
}

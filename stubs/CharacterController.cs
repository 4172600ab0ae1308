// Stand-in for Unity's CharacterController: the player's collider; movement is not simulated here.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
	}
}

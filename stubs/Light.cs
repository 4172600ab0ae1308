// Stand-in for Unity's Light: nothing is rendered here, so only whether it is enabled.
namespace UnityEngine
{
	public class Light : Behaviour
	{
	}
}

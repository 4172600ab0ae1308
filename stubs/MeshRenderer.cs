// Stand-in for Unity's MeshRenderer: nothing is rendered here, so only whether it is enabled.
namespace UnityEngine
{
	public class MeshRenderer : Behaviour
	{
	}
}

// Stand-in for Unity's NavMeshAgent: there is no navigation mesh here.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
	}
}

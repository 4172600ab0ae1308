// Stand-in for Unity's WaitForFixedUpdate: here a coroutine yielding it resumes on the next frame.
namespace UnityEngine
{
	public class WaitForFixedUpdate
	{
	}
}

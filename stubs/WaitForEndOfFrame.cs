// Stand-in for Unity's WaitForEndOfFrame: here a coroutine yielding it resumes on the next frame.
namespace UnityEngine
{
	public class WaitForEndOfFrame
	{
	}
}

// Stand-in for Unity's AndroidJNI: there is no Java VM here to attach to.
namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}
}

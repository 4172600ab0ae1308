// Stand-in for Unity's AndroidJavaClass: a static call on the device's Java side is printed,
// "android CLASS.METHOD(ARGS)".
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Engine.Print("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

// Stand-in for Unity's Debug: log lines are printed, errors as "error: ...".
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message + "");
		}

		public static void LogError(object message)
		{
			Engine.Print("error: " + message);
		}
	}
}

// Stand-in for Unity's Time: game time advances by deltaTime, 0.02 s x timeScale a frame.
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		static float scale = 1;

		public static float deltaTime { get; internal set; }
		public static float time => (float)now;

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (scale != value)
					Engine.Print("timeScale " + value.ToString(CultureInfo.InvariantCulture));
				scale = value;
			}
		}

		internal static void Reset()
		{
			now = 0;
			scale = 1;
			deltaTime = 0;
		}
	}
}

// Stand-in for Unity's Application: the scenes are not in these files, so a load is recorded and
// printed ("load SCENE"), and a page to open is printed ("open URL").
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.Print("load " + name);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open " + url);
		}
	}
}

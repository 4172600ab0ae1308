// Stand-in for the MoPub ad service (not rebuilt here): no ad ever loads, so there is none to show.
public static class AdManager
{
	public static void LoadMopub()
	{
	}

	public static void ShowMopub()
	{
	}
}

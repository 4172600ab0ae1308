namespace Tank2D {

	/// <summary>
	/// The level being played.
	/// </summary>
	public static class LMC {

		public static bool gameplayOver;
		public static LevelData currentLevelData = new LevelData();
	}
}

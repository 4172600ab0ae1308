namespace Tank2D {

	/// <summary>
	/// The data of one level.
	/// </summary>
	public class LevelData {

		public MissionType missionType = MissionType.Asylum;
		public bool isEscapeLevel;
	}
}

using System;
using UnityEngine;

/// <summary>
/// The game's modes, tags and settings, and the flags and counters that its scripts share.
/// </summary>
public static class Constants {

	public enum GAME_MODE { ESCAPE, RIOT, SURVIVAL, CCInterSectionAsylum }

	public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
	public static int Selected_Level = 1;
	/// <summary>
	/// The player's XP level as the level began.
	/// </summary>
	public static int level = PreferenceManager.getXP_LEVEL();

	public const string TANK3D_TAG_PLAYER = "Player";
	public const string TANK3D_TAG_ENEMY = "EnemyTank";
	public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckPoint";
	public const string GP_GAME_URL = "https://play.google.com/store/apps";

	// The energy reminder's periods, in seconds.
	public static float DailyTimer = 86400;
	public static float WeeklyTimer = 604800;
	public static float MonthlyTimer = 2592000;

	public static Quaternion CameraPivotLastRotation = Quaternion.identity;
	public static Quaternion PlayerLastRotation = Quaternion.identity;

	// The level's flags, set by the level loader.
	public static bool WeaponEquippedLevel;
	public static bool isGernadeLevel;
	public static bool CCTVFirstLevel;
	public static bool FirstLaserLevel;
	public static bool isGasCylinderLevel;

	public static bool isGameOver;
	public static bool retryWithPromoTank;
	public static bool hasPlayedWithPromo;
	public static bool OnNextPressed;
	public static bool IsFromCinematics;
	public static bool isGotHit;
	public static bool CardEquiped;
	public static bool ColorChangedVariable;
	public static bool ComputerRoomReached;
	public static bool initalReached;

	public static int cashcollected;
	public static int lastSurvKilled;
	public static int NoOfKeys;
	public static int NoOfTimeBombs;
	public static int NoOfGasCylinders;

	/// <summary>
	/// Wraps the words of text into lines of at most width characters; a longer word stands alone.
	/// </summary>
	public static string ResolveTextSize(string text, int width) {
		string lines = "";
		string line = "";
		foreach (string word in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
			if (line.Length > 0 && line.Length + 1 + word.Length > width) {
				lines += line + "\n";
				line = word;
			} else {
				line = line.Length > 0 ? line + " " + word : word;
			}
		}
		return lines + line;
	}

	public static string Return_Game_Mode() {
		return SelectedGameMode.ToString();
	}
}

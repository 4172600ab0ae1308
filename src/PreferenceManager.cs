/*
 * Wraps PlayerPrefs integer keys, with one key string shared by each getter and setter pair. The
 * parameterless Set methods always write 1, so through this class a first-time flag can only be
 * raised, never cleared. Booleans are stored as 1 for true and anything else for false. The tests
 * call these setters to seed progress before a level loads, and read the getters afterwards to
 * check what a finished level saved.
 */
using UnityEngine;

/// <summary>
/// The player's stored progress and settings. Levels start at 1, first-time flags at 0.
/// </summary>
public static class PreferenceManager {

	/// <summary>
	/// The default of 1 applies only when the key is missing; a stored 0 reads as 0.
	/// </summary>
	public static int getEscapeLevel() { return PlayerPrefs.GetInt("EscapeLevel", 1); }
	public static void setEscapeLevel(int level) { PlayerPrefs.SetInt("EscapeLevel", level); }

	public static int getRiotLevel() { return PlayerPrefs.GetInt("RiotLevel", 1); }
	public static void setRiotLevel(int level) { PlayerPrefs.SetInt("RiotLevel", level); }

	public static int getSurvLast() { return PlayerPrefs.GetInt("SurvLast"); }
	public static void setSurvLast(int killed) { PlayerPrefs.SetInt("SurvLast", killed); }

	/// <summary>
	/// Writes whatever it is given without comparing; keeping the best count is up to the caller,
	/// as the survival test shows when 7 replaces 5.
	/// </summary>
	public static int getSurvivalMax() { return PlayerPrefs.GetInt("SurvivalMax"); }
	public static void setSurvivalMax(int killed) { PlayerPrefs.SetInt("SurvivalMax", killed); }

	public static int getPlayerCash() { return PlayerPrefs.GetInt("PlayerCash"); }
	public static void setPlayerCash(int cash) { PlayerPrefs.SetInt("PlayerCash", cash); }

	public static int getXP() { return PlayerPrefs.GetInt("XP"); }
	public static void setXP(int xp) { PlayerPrefs.SetInt("XP", xp); }

	/// <summary>
	/// One level for every 100 XP, starting at 1.
	/// </summary>
	public static int getXP_LEVEL() { return 1 + getXP() / 100; }

	public static bool HasRatedUs {
		// Any stored value other than 1 reads as false.
		get { return PlayerPrefs.GetInt("HasRatedUs") == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}

	public static int getFirstTimeComputer() { return PlayerPrefs.GetInt("FirstTimeComputer"); }
	/// <summary>
	/// Each of these setters can only write 1, so no method here resets its flag.
	/// </summary>
	public static void SetFirstTimeComputer() { PlayerPrefs.SetInt("FirstTimeComputer", 1); }

	public static int getWeaponEquipped() { return PlayerPrefs.GetInt("WeaponEquipped"); }
	public static void SetWeaponEquipped() { PlayerPrefs.SetInt("WeaponEquipped", 1); }

	public static int getFirsTimeBomb() { return PlayerPrefs.GetInt("FirstTimeBomb"); }
	public static void SetFirsTimeBomb() { PlayerPrefs.SetInt("FirstTimeBomb", 1); }

	public static int getCCTVFirstLevel() { return PlayerPrefs.GetInt("CCTVFirstLevel"); }
	public static void SetCCTVFirstLevel() { PlayerPrefs.SetInt("CCTVFirstLevel", 1); }

	public static int getFirstLaserLevel() { return PlayerPrefs.GetInt("FirstLaserLevel"); }
	public static void SetFirstLaserLevel() { PlayerPrefs.SetInt("FirstLaserLevel", 1); }

	public static int getFirstTimeGas() { return PlayerPrefs.GetInt("FirstTimeGas"); }
	public static void SetFirstTimeGas() { PlayerPrefs.SetInt("FirstTimeGas", 1); }

	public static int getFirstTimeKey() { return PlayerPrefs.GetInt("FirstTimeKey"); }
	public static void SetFirstTimeKey() { PlayerPrefs.SetInt("FirstTimeKey", 1); }

	public static int getInvisiabilityLevel() { return PlayerPrefs.GetInt("InvisiabilityLevel"); }

	public static bool getGameTutorialShowin() { return PlayerPrefs.GetInt("GameTutorialShowin") == 1; }

	/// <summary>
	/// Notifications are on until the player turns them off.
	/// </summary>
	public static bool getNotificationStatus() { return PlayerPrefs.GetInt("NotificationStatus", 1) == 1; }
}

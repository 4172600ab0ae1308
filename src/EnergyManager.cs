using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's energy: at most 5, one more every 30 minutes of real time. The one stored value is
/// the time when energy is full again.
/// </summary>
public static class EnergyManager {

	const int MAX_ENERGY = 5;
	const double SECONDS_PER_ENERGY = 30 * 60;
	const string FULL_AT = "EnergyFullAt";

	// Milliseconds since 1970 when energy is full again.
	static long FullAt {
		get { return long.Parse(PlayerPrefs.GetString(FULL_AT, "0"), CultureInfo.InvariantCulture); }
		set { PlayerPrefs.SetString(FULL_AT, value.ToString(CultureInfo.InvariantCulture)); }
	}

	static long Now {
		get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}

	/// <summary>
	/// The seconds until energy is full, 0 when it is.
	/// </summary>
	public static double RemainingSeconds {
		get { return Math.Max(0, FullAt - Now) / 1000.0; }
	}

	/// <summary>
	/// Energy is 5, less one for each 30 minutes still to wait, so one is left while at most 2 hours remain.
	/// </summary>
	public static bool HasEnoughEnergyToPlay() {
		return RemainingSeconds <= (MAX_ENERGY - 1) * SECONDS_PER_ENERGY;
	}

	public static void UseEnergy() {
		FullAt = Math.Max(FullAt, Now) + (long)(SECONDS_PER_ENERGY * 1000);
	}

	public static void FillEnergy() {
		FullAt = Now;
	}
}

/*
 * Bridges app pause and resume to a Java push-service class on Android. When the app goes to the
 * background with notifications on, AppExit passes the remaining energy time in milliseconds to
 * that class's static appExit method. On return to the game, and once from Start, AppResume calls
 * its static StopService. Each method opens its Java handles in using blocks, so they are disposed
 * as soon as the call returns.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {
	public static AndroidJavaObject fuelPushServiceApi;

	// Use this for initialization
	void Start () {
		// Keeping the object across scene loads lets its pause and resume callbacks keep firing in
		// later scenes.
		DontDestroyOnLoad(this.gameObject);
		AndroidJNI.AttachCurrentThread ();

		GameObject fpsManager = GameObject.FindGameObjectWithTag ("FuelServiceManager");
		// Resume goes to the handler on the object tagged FuelServiceManager, which need not be
		// this one; Start throws if that object or its handler is absent.
		fpsManager.GetComponent<FuelPushServiceHandler>().AppResume();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AppExit(int timeToNotify) {
		// A zero or negative remaining time is sent as -2000 instead.
		if (timeToNotify <= 0)
		{
			timeToNotify = -2000;
		}

		int mentalEnergyTagTime = -2;
		if (mentalEnergyTagTime <= 0)
		{
			mentalEnergyTagTime = -2;
		}

		int mentalEnergyTagDailyTime = (int)Constants.DailyTimer;
		if (mentalEnergyTagDailyTime <= 0)
		{
			mentalEnergyTagDailyTime = -2;
		}
		int mentalEnergyTagWeeklyTime = (int)Constants.WeeklyTimer;
		if (mentalEnergyTagWeeklyTime <= 0)
		{
			mentalEnergyTagWeeklyTime = -2;
		}
		int mentalEnergyTagMonthlyTime = (int)Constants.MonthlyTimer;
		if (mentalEnergyTagMonthlyTime <= 0)
		{
			mentalEnergyTagMonthlyTime = -2;
		}

		using(AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using(AndroidJavaClass jc = new AndroidJavaClass ("com.velmevo.fuelPushManager.MainActivity"))
				{
					// Only timeToNotify varies between calls; the other five arguments are fixed
					// values.
					jc.CallStatic ("appExit", timeToNotify, 172800, -100, -100, -100, -100);
				}
			}
		}
	}

	public void AppResume() {
		using(AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using(AndroidJavaClass jc = new AndroidJavaClass ("com.velmevo.fuelPushManager.MainActivity"))
				{
					jc.CallStatic ("StopService");
				}
			}
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			//user go background
			if(PreferenceManager.getNotificationStatus())
			{
				// RemainingSeconds is scaled to milliseconds and truncated, so 12.5 seconds is
				// sent as 12500.
				AppExit((int)(EnergyManager.RemainingSeconds * 1000));
			}
		}
		else
		{
			print ("OnApplicationResume");
			AppResume();
			//user comes back in game
		}
	}

}

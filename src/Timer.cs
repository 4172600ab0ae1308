using UnityEngine;

/// <summary>
/// When play began.
/// </summary>
public class Timer : MonoBehaviour {

	public float playStartTime;

	public void startTime() {
		playStartTime = Time.time;
	}
}

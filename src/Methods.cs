using System.Collections;
using UnityEngine;

/// <summary>
/// Helpers that the game's scripts share.
/// </summary>
public static class Methods {

	public static void pauseGame() {
		Time.timeScale = 0;
	}

	public static void resumeGame() {
		Time.timeScale = 1;
	}

	public static void UpdateText(TextMesh textMesh, string value) {
		textMesh.text = value;
	}

	public static void playSound(AudioSource source) {
		if (source != null) {
			source.Play();
		}
	}

	public static void stopSound(AudioSource source) {
		if (source != null) {
			source.Stop();
		}
	}

	/// <summary>
	/// Yielded from a coroutine of behaviour, waits one frame.
	/// </summary>
	public static IEnumerator _sync(MonoBehaviour behaviour) {
		yield return null;
	}
}

using UnityEngine;

/// <summary>
/// The civilian who escapes with the player: the level is won once she reaches the safe area.
/// </summary>
public class Civilian : MonoBehaviour {

	public HudScript hudScript;

	public void reachSafeArea() {
		hudScript.lvlComplete(true);
	}
}

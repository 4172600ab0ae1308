using UnityEngine;

/// <summary>
/// An enemy guard: how near it runs at the player, whether it chases, and whether the HUD has taken
/// it over at the end of the level.
/// </summary>
public class AIController : MonoBehaviour {

	public float runThreshold;
	public bool isNeedToChase;
	public bool hudOverride;
	Vector3 defaultLocation;

	void Awake() {
		defaultLocation = transform.position;
	}

	public void MoveToDefaultLocation() {
		transform.position = defaultLocation;
	}

	public void OnAttackEnd() {
		isNeedToChase = false;
	}
}

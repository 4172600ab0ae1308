using UnityEngine;

/// <summary>
/// The player's look and fire control.
/// </summary>
public class MouseLook : MonoBehaviour {

	public bool isMovementDisabled;
	public bool isFireEnabled;

	public void enableFireControl() {
		isFireEnabled = true;
	}

	public void disableFireControl() {
		isFireEnabled = false;
	}

	public void showGuns() {
		enableFireControl();
	}

	public void resetRotations() {
		transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// The guns' details are not in these files, so there is nothing to read.
	/// </summary>
	public void updateGunAndRate() {
	}
}

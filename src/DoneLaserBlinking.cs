using UnityEngine;

/// <summary>
/// A laser fence's blinking.
/// </summary>
public class DoneLaserBlinking : MonoBehaviour {
}

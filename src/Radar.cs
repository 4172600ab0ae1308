using UnityEngine;

/// <summary>
/// The HUD's radar.
/// </summary>
public class Radar : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The player's movement control.
/// </summary>
public class Controller3DExample : MonoBehaviour {
}

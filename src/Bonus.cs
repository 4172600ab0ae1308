using UnityEngine;

/// <summary>
/// A cash bonus of the level.
/// </summary>
public class Bonus : MonoBehaviour {

	public int value;
}

using UnityEngine;

/// <summary>
/// A weapon and the damage of its hit.
/// </summary>
public class Weapon : MonoBehaviour {

	public int hitDamage;
}

using UnityEngine;

/// <summary>
/// Receives the attack animation's events for the weapon it swings.
/// </summary>
public class AttackAnimationEventReciever : MonoBehaviour {

	public Weapon weapon;
}

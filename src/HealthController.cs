using System;
using UnityEngine;

/// <summary>
/// Health of the player or an enemy. Hits lower it to no less than 0 and are ignored once at 0; the
/// player's is reported to its HUD.
/// </summary>
public class HealthController : MonoBehaviour {

	public int health = 100;
	public int TotalHealth = 100;
	// The HUD that shows this health; none on enemies.
	public HudScript hudScript;

	public void getHitWithDamage(int damage, int hitType) {
		if (health <= 0) {
			return;
		}
		health = Math.Max(0, health - damage);
		if (hudScript != null) {
			hudScript.onPlayerHit(health, TotalHealth);
		}
	}
}

using Tank2D;
using UnityEngine;

/// <summary>
/// The level's enemies, its data and the civilian to escape with.
/// </summary>
public class EnemySpawnManager : MonoBehaviour {

	public Civilian wife;
	public LevelData def;
	public bool survival_mode_started;
	public GameObject[] enemies;

	public void EnableEnemies() {
		foreach (GameObject enemy in enemies) {
			enemy.SetActive(true);
		}
	}
}

/*
 * Builds the whole level in one pass under Engine.Load. It first makes every object that needs
 * explicit settings, then the triggers, then runs a reflection pass that fills the remaining empty
 * fields, then applies adjustments that depend on those filled fields, and last hides what appears
 * later. The order matters: Wire must run after the explicit objects exist so that Named reuses
 * them instead of making duplicates, and both the adjustments and the HIDDEN list reach objects
 * that only Wire creates. The spawn manager and LMC.currentLevelData share one LevelData instance.
 */
using System;
using System.Reflection;
using Tank2D;
using UnityEngine;

/// <summary>
/// The level's scene, as its scene file would hold it: built inactive, every field wired, then
/// activated and run for a frame. An object that a script names and the scene leaves out is made
/// under the field's name, with the component that the field takes.
/// </summary>
public static class LevelScene
{
	// The triggers, each tagged by its name (ShoutHint is a hint too).
	static readonly string[] TRIGGERS = { "TutorialCheckPoint", "LaserCard", "EscapeCheckPoint", "Hint", "ShoutHint", "ComputerRoom", "initialCheckPoint", "CCTVLight", "LaserFence", "Key", "TimeBomb", "GasCylinder" };
	// What the scripts show later starts hidden.
	static readonly string[] HIDDEN = { "levelFailComplete", "pausePanel", "_tutorialScript", "CardIcon", "keyicon", "Gernadeicon", "GasCylinderIcon", "ShoutIcon", "hitSprite", "cameraEffect", "cameraEffect2", "CinematicPlayer", "Explosion", "Enemy1", "Enemy2" };

	/// <summary>
	/// Program calls this once, before running its first host event; the tests pass their own
	/// builders to Engine.Load in the same way.
	/// </summary>
	public static void Load()
	{
		Engine.Load(Build);
	}

	static void Build()
	{
		// Made first so the health controller, the player script and the wife can all be given
		// this same HudScript.
		HudScript hud = new GameObject("Hud").AddComponent<HudScript>();
		// The death test expects this volume to drop to 0 and later come back to 0.69.
		new GameObject("BackGroundMusic") { tag = "BackGroundMusic" }.AddComponent<AudioSource>().volume = 0.69f;

		GameObject player = new GameObject("Player") { tag = Constants.TANK3D_TAG_PLAYER };
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		player.AddComponent<PlayerEscape>();
		player.AddComponent<HealthController>().hudScript = hud;
		playerScript.hudScript = hud;
		// The same MouseLook is handed to FireEnable further down, so both scripts drive one
		// controller.
		playerScript.controlScript = player.AddComponent<MouseLook>();
		player.AddComponent<AudioSource>();
		player.AddComponent<CharacterController>();
		player.AddComponent<Controller3DExample>();
		player.AddComponent<Animator>();
		player.AddComponent<NavMeshAgent>();
		// The weapon lives on its own object with a Rigidbody; the death test checks that this
		// Rigidbody turns kinematic.
		GameObject weapon = new GameObject("Weapon");
		weapon.AddComponent<Rigidbody>();
		player.AddComponent<AttackAnimationEventReciever>().weapon = weapon.AddComponent<Weapon>();

		GameObject cinematic = new GameObject("CinematicPlayer");
		cinematic.AddComponent<PlayerEscapeCinematic>();
		cinematic.AddComponent<AudioSource>();
		Civilian wife = new GameObject("Wife").AddComponent<Civilian>();
		wife.hudScript = hud;
		EnemySpawnManager spawnManager = new GameObject("SpawnManager").AddComponent<EnemySpawnManager>();
		// The chained assignment stores one LevelData instance in both places, so a change seen
		// through one is seen through the other.
		spawnManager.def = LMC.currentLevelData = new LevelData { isEscapeLevel = true };
		// Enemy1 sits at x 20 and Enemy2 at x 25; both are in HIDDEN, and the death test expects
		// Enemy1 to return to x 20.
		spawnManager.enemies = new GameObject[] { Enemy("Enemy1", 20), Enemy("Enemy2", 25) };

		new GameObject("CashBonus") { tag = "CashBonus" }.AddComponent<Bonus>().value = 100;
		new GameObject("FuelPush") { tag = "FuelServiceManager" }.AddComponent<FuelPushServiceHandler>();
		Explosion explosion = new GameObject("Explosion").AddComponent<Explosion>();
		explosion.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
		explosion.duration = 1;
		GameObject fadeIn = new GameObject("FadeInSprite");
		fadeIn.AddComponent<tk2dSprite>();
		fadeIn.AddComponent<FadeInSprite>();
		GameObject fadeText = new GameObject("FadeText");
		fadeText.AddComponent<TextMesh>();
		fadeText.AddComponent<FadeOutAndDestroy>();
		new GameObject("FireEnable").AddComponent<FireEnable>().Controller = playerScript.controlScript;

		// Spaces the triggers 3 apart along x: the first, TutorialCheckPoint, sits at 10 and the
		// twelfth, GasCylinder, at 43.
		for (int i = 0; i < TRIGGERS.Length; i++)
			Trigger(TRIGGERS[i], new Vector3(10 + 3 * i, 0, 0));
		Trigger("SlidingDoor", new Vector3(0, 0, 5));
		// Must follow the loop, which tagged ShoutHint with its own name; after this, a search by
		// the tag Hint finds both hint objects.
		GameObject.Find("ShoutHint").tag = "Hint";
		GameObject.Find("Hint").AddComponent<HintDesc>().desc = "Guards walk these halls at night, so keep to the shadows.";
		HintDesc shout = GameObject.Find("ShoutHint").AddComponent<HintDesc>();
		shout.desc = "Shout for your wife when she falls behind, and she will follow.";
		// Marks this HintDesc as the shout hint, separate from the plain one on Hint.
		shout.ShoutIconHint = true;
		GameObject.Find("EscapeCheckPoint").AddComponent<MeshRenderer>();
		GameObject fence = GameObject.Find("LaserFence");
		fence.AddComponent<DoneLaserBlinking>();
		fence.AddComponent<MeshRenderer>();
		fence.AddComponent<Light>();
		new GameObject("cctvcameras") { tag = "cctvcameras" };
		new GameObject("LockedDoor") { tag = "LockedDoor" };

		// Takes a snapshot because Named can create objects, and each new GameObject is added to
		// Engine.objects. Objects made during this pass are not wired themselves.
		foreach (GameObject go in Engine.objects.ToArray())
			foreach (Component c in go.GetComponents<Component>())
				Wire(c);
		// PropPositions, radar and shield are expected to be filled by Wire by this point; the HUD
		// test expects this collider to be enabled again once the mission starts.
		hud.PropPositions.AddComponent<Collider>().enabled = false;
		playerScript.radar.enabled = false;
		playerScript.shield.transform.localScale = Vector3.zero;
		foreach (GameObject go in Engine.objects)
			foreach (AnimateTweenUsingPositionArray panel in go.GetComponents<AnimateTweenUsingPositionArray>())
			{
				// Every tween panel starts at its second position, y -20; the tests read y 0 as
				// shown and y -20 as put away.
				panel.positions = new Vector3[] { Vector3.zero, new Vector3(0, -20, 0) };
				panel.transform.localPosition = panel.positions[1];
			}
		// Runs last because several of these names are not made above and must come from Wire. A
		// name that nothing made leaves Find returning null, and SetActive then throws.
		foreach (string name in HIDDEN)
			GameObject.Find(name).SetActive(false);
	}

	/// <summary>
	/// Tags the object as an enemy, places it at x on the x axis, and puts its weapon on the enemy
	/// itself rather than on a separate object.
	/// </summary>
	static GameObject Enemy(string name, float x)
	{
		GameObject enemy = new GameObject(name) { tag = Constants.TANK3D_TAG_ENEMY };
		enemy.transform.position = new Vector3(x, 0, 0);
		enemy.AddComponent<AIController>();
		enemy.AddComponent<AttackAnimationEventReciever>().weapon = enemy.AddComponent<Weapon>();
		return enemy;
	}

	/// <summary>
	/// The tag equals the name, and the collider is what Program.Touch passes along in
	/// OnTriggerEnter and OnTriggerExit.
	/// </summary>
	static void Trigger(string name, Vector3 position)
	{
		GameObject trigger = new GameObject(name) { tag = name };
		trigger.transform.position = position;
		trigger.AddComponent<Collider>();
	}

	// Fills each empty public field of a game script: a sound clip, or the object of the field's
	// name (made if there is none) with the component that the field takes.
	static void Wire(Component c)
	{
		// Skips the engine's own components, such as Transform or AudioSource, so only game
		// scripts get wired.
		if (c.GetType().Namespace == "UnityEngine")
			return;
		foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields Build already set keep their value. Value-type fields are never null, so only
			// reference fields are checked against the cases below.
			if (field.GetValue(c) != null)
				continue;
			// The clip is named after the field, so a field playerWin gets a clip called
			// playerWin.
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(c, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(c, Named(field.Name));
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
			{
				GameObject go = Named(field.Name);
				// Reuses a component of that type already on the object, so two fields with the
				// same name share one component. For example, a tk2dUIProgressBar field healthBar
				// yields the object healthBar that the tests query.
				field.SetValue(c, go.GetComponent(field.FieldType) ?? go.AddComponent(field.FieldType));
			}
		}
	}

	static GameObject Named(string name)
	{
		// Matches names ignoring case and takes the earliest-made object, so a field named player
		// finds Player. Otherwise it makes a new object, which joins Engine.objects.
		return Engine.objects.Find(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase)) ?? new GameObject(name);
	}
}

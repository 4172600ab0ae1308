using System;
using System.Collections;
using Tank2D;
using UnityEngine;

/// <summary>
/// Player script.
/// </summary>
public class PlayerScript : MonoBehaviour {

	/// <summary>
	/// Static events outlive the scene, so subscribers must unsubscribe when destroyed.
	/// </summary>
	public static event Action OnShieldDisaled = null;
	public static event Action OnGameOver = null;

	private const float DEATH_TWEEN_TIME = 1.0f;
	/// <summary>
	/// The shield lasts getInvisiabilityLevel() + 5 seconds; for example, level 3 gives 8 s. It
	/// scales in and out over 2 s each way.
	/// </summary>
	private const float SHIELD_OFFSET_TIME = 5.0f;
	private float shieldTime = 5.0f;
	private const float SHIELD_TWEEN_TIME = 2.0f;


	/// <summary>
	/// The immortal.
	/// </summary>
	public bool immortal = false;
	/// <summary>
	/// The guns.
	/// </summary>
	public GameObject guns;
	/// <summary>
	/// The control script.
	/// </summary>
	public MouseLook  controlScript;
	/// <summary>
	/// The shield.
	/// </summary>
	public GameObject shield;
	/// <summary>
	/// The HU d_ items.
	/// </summary>
	public GameObject HUDItems;
	/// <summary>
	/// The game items.
	/// </summary>
	public GameObject GameItems;
	/// <summary>
	/// The dir number.
	/// </summary>
	public float dirNum;
	/// <summary>
	/// The is hit.
	/// </summary>
	public bool isHit;

	/// <summary>
	/// The complete sound.
	/// </summary>
	public AudioSource completeSound;
	/// <summary>
	/// The is dead.
	/// </summary>
	private bool isDead;


	/// <summary>
	/// The blood splat.
	/// </summary>
	public tk2dSpriteAnimator  BloodSplat; 

	/// <summary>
	/// The gun check point.
	/// </summary>
	public CheckPointGuns[] GunsCheckPoint;

	/// <summary>
	/// The movement transform.
	/// </summary>
	public Transform movTransform;

	/// <summary>
	/// The hit transform.
	/// </summary>
	public tk2dSprite hitSprite;

	/// <summary>
	/// The is hit sprite animating.
	/// </summary>
	private bool isHitSpriteAnimating;

	private const float MAX_HEALTH = 100;

	private Vector3 startLocalPos;

	/// <summary>
	/// The self.
	/// </summary>
	private  UnityEngine.NavMeshAgent self;

	/// <summary>
	/// The is shield enabled.
	/// </summary>
	private bool isShieldEnabled;
	private float offsetForShake = -1;

	private float hitTweenTime = 0.10f;

	/// <summary>
	/// The timer.
	/// </summary>
	public Timer timer;

	/// <summary>
	/// The hud script.
	/// </summary>
	public HudScript hudScript;
	/// <summary>
	/// The radar.
	/// </summary>
	public Radar radar;


	/// <summary>
	/// Raises the start event.
	/// </summary>
	void Start() {
		updateStartingHealth();
		self = GetComponent<UnityEngine.NavMeshAgent>();
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable() {
	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable() {
	}

	/// <summary>
	/// Updates the starting health.
	/// </summary>
	void updateStartingHealth() {
	}
	
	/// <summary>
	/// Raises the movement complete event.
	/// </summary>
	public void onMovementComplete() {
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {
		// The sign flips every frame, so the ±0.000001 nudges cancel over two frames and the
		// transform changes each frame without drifting.
		offsetForShake *= -1;
		transform.Translate(offsetForShake * 0.000001f, 0, 0);
	}

	/// <summary>
	/// Calculates the enemy direction.
	/// </summary>
	/// <param name="target">Target.</param>
	public void CalculateEnemyDirection(Transform target) {
		BloodSplat.Play ();
		Constants.isGotHit = true;	
	}
	
	/// <summary>
	/// Angles the dir.
	/// </summary>
	/// <returns>The dir.</returns>
	/// <param name="fwd">Fwd.</param>
	/// <param name="targetDir">Target dir.</param>
	/// <param name="up">Up.</param>
	private float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
		// Vector3.Cross(forward, right) equals up, so a target to the right returns 1, one to the
		// left -1, and a parallel target 0.
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		
		if (dir > 0.0f) {
			return 1.0f;
		} else if (dir < 0.0f) {
			return -1.0f;
		} else {
			return 0.0f;
		}
	}

	/// <summary>
	/// Gameovers the functionality.
	/// </summary>
	private void gameoverFunctionality() {
		hitSprite.gameObject.SetActive(false);
		// isDead is set before OnGameOver fires, so setDamage ignores hits from then on.
		isDead = true;
		LMC.gameplayOver = true;
		if (LMC.currentLevelData.missionType == MissionType.Asylum) {
			guns.SetActive(false);
			LeanTween.rotate(gameObject, new Vector3(300.0f, 308, 23.0f), DEATH_TWEEN_TIME);
		} 
		if (OnGameOver != null) {
			OnGameOver();
		}
	}

	/// <summary>
	/// Loads the loading scene.
	/// </summary>
	void loadLoadingScene() {
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="collider">Collider.</param>
	void OnTriggerEnter(Collider collider) {
	}
	

	/// <summary>
	/// Sets the damage.
	/// </summary>
	/// <param name="pDamage">P damage.</param>
	public void setDamage(float pDamage) {
		if (isDead) {
			return;
		}

		// While the shield is up, hits show no flash.
		if (!isShieldEnabled) {
			animateHitEffect();
		}
	}

	/// <summary>
	/// Determines whether this instance is player dead.
	/// </summary>
	/// <returns><c>true</c> if this instance is player dead; otherwise, <c>false</c>.</returns>
	public bool isPlayerDead() {
		return isDead;
	}

	public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn)
	{
	}

	public void directStart(Vector3 pos)
	{
		this.transform.position = pos;
		controlScript.showGuns();
		Methods.stopSound(completeSound);
		if (!PreferenceManager.getGameTutorialShowin()) {
			Debug.Log("Show tutorial");
		}
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
		radar.enabled =true;
	}

	void moveToNewPosition()
	{
		controlScript.showGuns();
		Methods.stopSound(completeSound);
		if (!PreferenceManager.getGameTutorialShowin()) {
			Debug.Log("Show tutorial");
		}
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
	}

	/// <summary>
	/// This returns the last tail_length characters; for example, ("abcdef", 2) gives "ef". A
	/// length at or above source.Length returns source whole.
	/// </summary>
	public  string GetLast(string source, int tail_length){
		if(tail_length >= source.Length)
			return source;
		return source.Substring(source.Length - tail_length);
	}

	/// <summary>
	/// This skips the first head_length characters; for example, ("abcdef", 2) gives "cdef". A
	/// length at or above source.Length returns source whole.
	/// </summary>
	public  string GetIst(string source, int head_length){
		if(head_length >= source.Length)
			return source;
		return source.Substring(head_length);
	}

	public  void updatePlayerDetails() {
		updateStartingHealth();
		controlScript.updateGunAndRate();
		showGuns();
	}

	public void hideGuns()
	{
		HUDItems.SetActive(false);
		// dFire runs by name after 1 second, so firing stays enabled for that second after the
		// guns are hidden.
		Invoke("dFire",1);
		guns.SetActive(false);
	}

	private void dFire()
	{
		controlScript.disableFireControl();
	}

	public void showGuns()
	{
		guns.SetActive(true);
		onShowGunComplete();
	}

	/// <summary>
	/// Raises the show gun complete event.
	/// </summary>
	public void onShowGunComplete() {
		hudScript.updateHUD();
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
		controlScript.enableFireControl();
		Debug.Log("Gun show complete");
		timer.startTime();
	}

	public void enableShield() {
		// Calls made while the shield is up are ignored and do not extend its time.
		if (!isShieldEnabled) {
			isShieldEnabled = true;
			LeanTween.scale(shield, Vector3.one, SHIELD_TWEEN_TIME);
			// Both coroutines are started by name so that StopCoroutine("spinShield") and
			// StopCoroutine("hitEffectRoutine") can stop them.
			StartCoroutine("disableShield");
			StartCoroutine("spinShield");
		}
	}

	private IEnumerator spinShield() {
		while(true) {
			yield return new WaitForEndOfFrame();
			shield.transform.Rotate(0, 10 * Time.deltaTime, 0);
			yield return Methods._sync(this);
		}
	}

	private IEnumerator disableShield() {
		yield return new WaitForSeconds(PreferenceManager.getInvisiabilityLevel() + SHIELD_OFFSET_TIME);
		isShieldEnabled = false;
		LeanTween.scale(shield, Vector3.zero, SHIELD_TWEEN_TIME);
		StopCoroutine("spinShield");
		if (OnShieldDisaled != null) {
			OnShieldDisaled();
		}
	}

	public void setHealth(float pValue) {
	}

	/// <summary>
	/// Animates the hit effect.
	/// </summary>
	private void animateHitEffect() {
		if (!isHitSpriteAnimating) {
			onHitStart();
		} else {
			// Stopping the old routine keeps its pending deactivation from cutting the new 0.1 s
			// flash short.
			StopCoroutine("hitEffectRoutine");
			hitSprite.gameObject.SetActive(false);
			onHitStart();
		}
	}
	
	/// <summary>
	/// Raises the hit complete event.
	/// </summary>
	private void onHitStart() {
		isHitSpriteAnimating = true;
		hitSprite.gameObject.SetActive(true);
		StartCoroutine("hitEffectRoutine");
	}
	
	/// <summary>
	/// Hits the effect routine.
	/// </summary>
	/// <returns>The effect routine.</returns>
	private IEnumerator hitEffectRoutine() {
		yield return new WaitForSeconds(hitTweenTime);
		hitSprite.gameObject.SetActive(false);
		isHitSpriteAnimating = false;
	}

	public void seeAtEnemy() {
	}
	
	private void onSeeAtEnemyEnd() {
		controlScript.resetRotations();
		controlScript.isMovementDisabled = false;
	}
}

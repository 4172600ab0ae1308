/*
 * Handles the player's trigger contacts in an escape level: pickups, hints, checkpoints, the
 * computer room, CCTV lights and laser fences. Most branches update shared static flags and
 * counters on Constants and one-time flags in PreferenceManager, which later branches read back. A
 * message is shown by sliding EquipPanel to position 0 and pausing the game in the slide's
 * completion delegate. ResumeGame slides the panel back to 1 and resumes play. Each frame a short
 * forward raycast also lowers any sliding door in front of the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player that escape class.
/// </summary>
public class PlayerEscape : MonoBehaviour  {

	/// <summary>
	/// Hidden whenever the player leaves a Hint trigger.
	/// </summary>
	public GameObject HintIcon;
	/// <summary>
	/// Told reachSafeArea on the first entry into the escape checkpoint.
	/// </summary>
	public Civilian wife;
	public GameObject  CardIcon;
	public GameObject keyicon;
	public GameObject Gernadeicon;
	public GameObject GasCylinderIcon;
	/// <summary>
	/// PlayerPrefs key; a stored non-zero int marks the swipe tutorial as done.
	/// </summary>
	public const string AsylumEscapeCameraSwipe = "AsylumEscapeCameraSwipe_Pref";
	/// <summary>
	/// The collect sound.
	/// </summary>
	public AudioClip CollectSound;

	/// <summary>
	/// The alarm sound.
	/// </summary>
	public AudioClip alarmSound;

	/// <summary>
	/// The alarm sound2.
	/// </summary>
	public AudioClip alarmSound2;

	/// <summary>
	/// The computer off sound.
	/// </summary>
	public AudioClip ComputerOffSound;

	/// <summary>
	/// The equiped text.
	/// </summary>
	public TextMesh EquipedText;

	/// <summary>
	/// The computer light.
	/// </summary>
	public GameObject ComputerLight;

	/// <summary>
	/// The holy effect.
	/// </summary>
	public GameObject HolyEffect;

	/// <summary>
	/// The equip panel.
	/// </summary>
	public AnimateTweenUsingPositionArray EquipPanel;

	/// <summary>
	/// The password panel.
	/// </summary>
	public AnimateTweenUsingPositionArray PasswordPanel;

	/// <summary>
	/// The text.
	/// </summary>
	public TextMesh text;
	/// <summary>
	/// Copied from the last hint picked up; when true, the hint counter is not advanced and
	/// ResumeGame shows ShoutIcon before clearing it.
	/// </summary>
	bool ShoutIconHint = false;
	public GameObject ShoutIcon;

	/// <summary>
	/// Its currentHintnumber grows by one for each non-shout hint collected.
	/// </summary>
	public HintsSerialActivation CurrentHint;
	//tutorialScripts activated at the tutorial checkpoint
	public tutorialScripts _tutorialScript;

	/// <summary>
	/// Raises the start event.
	/// </summary>

	void Start() {
	}

	/// <summary>
	/// Plays the sound.
	/// </summary>
	void playSound(AudioClip sound) {
		// A null clip is skipped; the object must carry an AudioSource.
		if (sound != null) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}
	/// <summary>
	/// Limits the escape-checkpoint branch to its first entry.
	/// </summary>
	bool firsttime = true;
	/// <summary>
	/// In CCInterSectionAsylum mode the computer-room effects run only while this is true.
	/// </summary>
	public bool ComputerFirstTime = true;
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update() {
		
		RaycastHit hit;
		// The ray is two units long along the player's forward axis; a hit SlidingDoor is tweened
		// to local y -5 over one second, and the tween call repeats on every frame the ray still
		// hits it.
		if (Physics.Raycast(transform.position, transform.forward, out hit, 2) && hit.collider.gameObject.tag == "SlidingDoor") {
			LeanTween.moveLocalY(hit.collider.gameObject, -5, 1);
		}
	}

	public static bool GetIsSwipeTutorialDone ()
	{
        // GetInt returns 0 for a missing key, so a fresh install reads as not done.
        int value = PlayerPrefs.GetInt(PlayerEscape.AsylumEscapeCameraSwipe);
        return value == 0 ? false : true;
    }

    public static void SetIsSwipeTutorialDone ()
	{
        PlayerPrefs.SetInt(PlayerEscape.AsylumEscapeCameraSwipe, 1);
	}

    /// <summary>
    /// The tutorial object is activated only the first time any checkpoint is reached, then the
    /// flag is saved so later runs skip it; a null _tutorialScript still marks it done.
    /// </summary>
    void OnTutorialCheckpoint()
    {
        if (!GetIsSwipeTutorialDone())
        {
            if (_tutorialScript)
            {
                _tutorialScript.gameObject.SetActive(true);
            }

            SetIsSwipeTutorialDone();
        }
    }

	private bool isAlarmSoundPlaying;

    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name="collision">Collision.</param>
    void OnTriggerEnter(Collider collision) {

        if (collision.gameObject.tag.Equals("TutorialCheckPoint"))
        {
            this.OnTutorialCheckpoint();
            // Turning off the checkpoint's collider keeps it from firing again.
            collision.collider.enabled = false;
        }

		if (collision.gameObject.tag.Equals("LaserCard")) {
			collision.gameObject.SetActive(false);
			// The LaserFence branch reads this flag to decide between killing the player and
			// letting them through.
			Constants.CardEquiped = true;
			CardIcon.SetActive(true);
			// The game pauses only after the panel finishes sliding in; it stays paused until
			// ResumeGame runs.
			EquipPanel.MoveToPostion(0, false, 0, delegate () {

				PauseGame();
			});
			EquipedText.text = "Great! You have found the Laser Card." + "\n" +  "Now you can pass through the " + "\n" + "laser fences.";
		}
		// firsttime makes reachSafeArea fire once even if the checkpoint is entered again.
		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT)&&firsttime) {
			collision.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			firsttime = false;
			wife.reachSafeArea();
		}
		if (collision.gameObject.tag.Equals("Hint")) {
			EquipPanel.MoveToPostion(0, false, 0, delegate () {
				
				PauseGame();
			});

			Constants.ColorChangedVariable = true;

			string processedText =  Constants.ResolveTextSize(collision.gameObject.GetComponent<HintDesc>().desc, 35);
			EquipedText.text = processedText;
			ShoutIconHint = collision.gameObject.GetComponent<HintDesc>().ShoutIconHint;
			// The hint is consumed: its HintDesc is marked inactive and the object hidden, so each
			// hint fires once.
			collision.gameObject.GetComponent<HintDesc> ().IsAcTive = false;
			collision.gameObject.SetActive (false);
			if (!ShoutIconHint) {
				CurrentHint.currentHintnumber++;
			}


		}

		if (collision.gameObject.tag.Equals("ComputerRoom")) {
			// In this mode the first visit unlocks the level; in other modes every visit shows the
			// password panel instead.
			if ((Constants.SelectedGameMode == Constants.GAME_MODE.CCInterSectionAsylum))
			{
				if (ComputerFirstTime) {

                    
					// The message appears only on the first visit ever, per the saved preference;
					// the rest of the unlock runs on every first visit per session.
					if (PreferenceManager.getFirstTimeComputer () == 0) {
						EquipPanel.MoveToPostion(0, false, 0, delegate () {

							PauseGame();
						});
                        EquipedText.text = "Great! You have found the Control Room path." + "\n" + "Follow the arrow to reach Destination." + "\n" + "Door of freedom is "+ " " + "unlocked.";
						PreferenceManager.SetFirstTimeComputer ();
					}
					playSound (ComputerOffSound);
					GameObject holy = (GameObject)Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
					ComputerFirstTime = false;
					ComputerLight.SetActive (false);
					Constants.ComputerRoomReached = true;
					// FindGameObjectWithTag returns only active objects, so the cameras and locked
					// door must still be active here or SetActive is called on null.
					GameObject.FindGameObjectWithTag ("cctvcameras").SetActive (false);
					GameObject.FindGameObjectWithTag ("LockedDoor").SetActive (false);
				
				}
			} else {
				playSound (ComputerOffSound);
				GameObject holy = (GameObject)Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
				//pause and show password view
				PasswordPanel.MoveToPostion(0, false, 0, delegate () {

					Methods.pauseGame();
				});
				ComputerLight.SetActive (false);
			}
		}

		if (collision.gameObject.tag.Equals("initialCheckPoint")) {
			collision.gameObject.SetActive (false);
			// The effect is skipped on CCTV and first-laser levels.
			if (!Constants.CCTVFirstLevel && !Constants.FirstLaserLevel) {
				GameObject holy = (GameObject)Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
			}
			Constants.initalReached = true;
			playSound (CollectSound);


			// Exactly one level type is handled, chosen by the first true flag in this order:
			// weapon, grenade, CCTV, laser, gas, and otherwise key. Each shows its message only
			// while its saved preference is 0.
			if (Constants.WeaponEquippedLevel) {
				if (PreferenceManager.getWeaponEquipped () == 0) {
					EquipPanel.MoveToPostion(0, false, 0, delegate () {

						PauseGame();
					});
					PreferenceManager.SetWeaponEquipped ();
					EquipedText.text = "Congratulations! You are equiped with Weapon." + "\n" + " Now, Weapon Hit would be more painful for " + "\n" + " your enemies." + "\n";
				}
			} else if (Constants.isGernadeLevel) {
				if (PreferenceManager.getFirsTimeBomb () == 0) {
					EquipPanel.MoveToPostion(0, false, 0, delegate () {

						PauseGame();
					});
					EquipedText.text = "Great! Now you are equiped with Time Bomb." + "\n" + " Use Bomb button to place bomb near" + "\n" + " Enemies or blocked doors " + "\n" + " to get rid of them.";
					PreferenceManager.SetFirsTimeBomb ();
				}
				Gernadeicon.SetActive (true);
			} else if (Constants.CCTVFirstLevel) {

				if (PreferenceManager.getCCTVFirstLevel () == 0) {
					EquipPanel.MoveToPostion(0, false, 0, delegate () {

						PauseGame();
					});
					EquipedText.text = "Be careful." + "\n" + " There are CCTV cameras on the way." + "\n" + " Avoid them to face some unexpected " + "\n" + " reactions from guards.";
					PreferenceManager.SetCCTVFirstLevel ();

				}
			} else if (Constants.FirstLaserLevel) {
				if (PreferenceManager.getFirstLaserLevel () == 0) {
					EquipPanel.MoveToPostion(0, false, 0, delegate () {

						PauseGame();
					});
					EquipedText.text = "Be careful." + "\n" + " There are Laser Fences on the way." + "\n" + " Cross it when it gets OFF. " + "\n" + " Otherwise it will kill you.";
				
					PreferenceManager.SetFirstLaserLevel ();
				}

			} else if (Constants.isGasCylinderLevel) {
				
				if (PreferenceManager.getFirstTimeGas () == 0) {
					EquipPanel.MoveToPostion(0, false, 0, delegate () {

						PauseGame();
					});
					EquipedText.text = "WOW! Now you are equiped with Gas Bomb." + "\n" + " Place it near gaurds group and run away." + "\n" + "It would badly hurt your enemies.";
					PreferenceManager.SetFirstTimeGas ();
				}
				GasCylinderIcon.SetActive (true);
				// The panel slides out after two seconds via HideCylinderMsg, which does not
				// resume the game.
				Invoke ("HideCylinderMsg", 2);
				// Every enemy's runThreshold becomes 12 on gas levels.
				updateEnemiesThreshould(12);

			} else {
				if (PreferenceManager.getFirstTimeKey () == 0) {
					EquipPanel.MoveToPostion(0, false, 0, delegate () {

						PauseGame();
					});
					EquipedText.text = "Great! You have found the Key." + "\n" + " Follow the arrow to reach locked door" + "\n" + " and press key icon." + "\n" + " Door of freedom will be unlocked. ";
					PreferenceManager.SetFirstTimeKey ();
				}
				keyicon.SetActive (true);
			}
		
		}
		if (collision.gameObject.tag.Equals("CCTVLight")) {
			Debug.LogError("Collide with CCTVLight *************");
			// alarmSound2 plays on every entry; the longer alarm restarts only once its
			// seven-second window has ended.
			if (alarmSound2 != null)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
			}

			if (!isAlarmSoundPlaying)
			{
				StartCoroutine(playSoundForAlarm());
			}

			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			// FindGameObjectsWithTag yields an empty array when no enemies exist, so the loop is
			// skipped; each enemy found must carry AIController and AttackAnimationEventReciever.
			if (enemies != null && enemies.Length > 0) {
				for (int i = 0; i < enemies.Length; i++){
					enemies[i].GetComponent<AIController>().runThreshold = 50;
					enemies[i].GetComponent<AIController>().isNeedToChase = true;
					enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5;
				}
			}
		}

		if (collision.gameObject.tag.Equals("LaserFence")) {
			if (alarmSound2 != null)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
			}

			if (!isAlarmSoundPlaying)
			{
				StartCoroutine(playSoundForAlarm());
			}
			// Without the card the player takes 110 damage; with it the fence's blinking, renderer
			// and light are switched off, and OnTriggerExit switches them back on.
			if (!Constants.CardEquiped) {
				GetComponent<HealthController> ().getHitWithDamage (110, 0);
			} else {
				collision.gameObject.GetComponent<DoneLaserBlinking>().enabled = false;
				collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
				collision.gameObject.GetComponent<Light>().enabled = false;
			}
		}
		//keycheck
		if (collision.gameObject.tag.Equals ("Key")) 
		{
			// Marking the key preference here stops the key message at initialCheckPoint from
			// showing later.
			if (PreferenceManager.getFirstTimeKey() == 0) {
				PreferenceManager.SetFirstTimeKey ();
			}
			keyicon.SetActive (true);
			Constants.NoOfKeys++;
			collision.gameObject.SetActive (false);
			GameObject holy = (GameObject)Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
		}
		if (collision.gameObject.tag.Equals("TimeBomb")) {
			// Picking up a bomb marks its first-time preference, so the initialCheckPoint bomb
			// message is skipped afterwards.
			if (PreferenceManager.getFirsTimeBomb () == 0) {
				PreferenceManager.SetFirsTimeBomb();

			}
			Constants.NoOfTimeBombs++;
			Gernadeicon.SetActive(true);
			collision.gameObject.SetActive(false);
			GameObject holy = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
		}
		if(collision.gameObject.tag.Equals("GasCylinder")) {
			
			if (PreferenceManager.getFirstTimeGas () == 0) {
				PreferenceManager.SetFirstTimeGas ();
			}
			GasCylinderIcon.SetActive (true);
			Constants.NoOfGasCylinders++;
			GameObject holy = (GameObject)Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
			collision.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnTriggerExit(Collider collision) {


		if(collision.gameObject.tag.Equals("LaserFence")) {
			
			Debug.LogError("Collide with LaserFence *************");
			// All three fence components are turned back on at exit, whether or not the card had
			// turned them off.
			collision.gameObject.GetComponent<DoneLaserBlinking> ().enabled = true;
			collision.gameObject.GetComponent<MeshRenderer> ().enabled = true;
			collision.gameObject.GetComponent<Light>().enabled = true;
		}
		if (collision.gameObject.tag.Equals ("Hint")) {
			
			HintIcon.SetActive (false);
		}
	}
	/// <summary>
	/// isAlarmSoundPlaying becomes true only when alarmSound is set, so with no clip the coroutine
	/// may start again on every entry.
	/// </summary>
	private IEnumerator playSoundForAlarm()
	{
		if (alarmSound != null)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound);
			isAlarmSoundPlaying = true;
		}
		yield return new WaitForSeconds(7f);
		isAlarmSoundPlaying = false;
	}

	void PauseGame()
	{
		Methods.pauseGame ();
	}


	/// <summary>
	/// Shows ShoutIcon only when the last hint was a shout hint, then slides the panel out, resumes
	/// play and clears the flag.
	/// </summary>
	void ResumeGame() { 
		if (ShoutIconHint) {
			ShoutIcon.SetActive (true);
		}
		EquipPanel.MoveToPostion (1, false, 0);
		Methods.resumeGame ();
		ShoutIconHint = false;
	}

	/// <summary>
	/// The argument is written to each enemy's runThreshold; damage values are not changed.
	/// </summary>
	void updateEnemiesThreshould(int damage) { 
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		if (enemies != null && enemies.Length > 0) {
			for (int i = 0; i < enemies.Length; i++){
				enemies[i].GetComponent<AIController>().runThreshold = damage;
			}
		}
	}
	void hideKey() {
	}

	/// <summary>
	/// Slides the gas cylinder's message out.
	/// </summary>
	void HideCylinderMsg() {
		// Slides the panel out but leaves the game paused if it was paused.
		EquipPanel.MoveToPostion (1, false, 0);
	}
}

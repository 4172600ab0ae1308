/*
 * In a cinematic scene, sets Constants.IsFromCinematics at Start and reacts to CCTVLight triggers.
 * On entry it plays an alarm, starts a seven-second alarm window if none is running, and raises
 * each enemy's runThreshold to 50 and weapon hitDamage to 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerEscapeCinematic : MonoBehaviour {

	public AudioClip alarm2;

	/// <summary>
	/// The alarm sound.
	/// </summary>
	public AudioClip alarmSound;
	/// <summary>
	/// Set while the seven-second alarm window is open, so overlapping entries do not restart it.
	/// </summary>
	private bool isAlarmSoundPlaying;

	bool firsttime =true;
	void Start () {
	Constants.IsFromCinematics = true;
	}

	/// <summary>
	/// Plays the sound.
	/// </summary>
	void playSound(AudioClip sound)
	{
		if (sound != null) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag.Equals("CCTVLight")) {
			Debug.LogError("Collide with CCTVLight *************");
			// alarmSound plays on every entry; the coroutine adds alarm2.
			gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound);

			if (!isAlarmSoundPlaying)
			{
				StartCoroutine(playSoundForAlarm());
			}

			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			if (enemies != null && enemies.Length > 0) {
				for (int i = 0; i < enemies.Length; i++){
					enemies[i].GetComponent<AIController>().runThreshold = 50;
					// Each tagged enemy must carry AIController and AttackAnimationEventReciever.
					enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 20;
				}
			}
		}
	}

	private IEnumerator playSoundForAlarm()
	{
		// The check tests alarmSound while alarm2 is played; the flag is set only when alarmSound
		// is non-null.
		if (alarmSound != null)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(alarm2);
			isAlarmSoundPlaying = true;
		}
		yield return new WaitForSeconds(7f);
		isAlarmSoundPlaying = false;
	}



}

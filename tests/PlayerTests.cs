/*
 * Covers the player's shield, hit feedback, gun and HUD switching, direct start, text helpers and
 * the background energy reminder, using messages sent to level objects and simulated time. The
 * shield test subscribes to the static OnShieldDisaled event and unsubscribes in finally, so its
 * counter cannot leak into later tests.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void ShieldScalesInSpinsLastsFiveSecondsThenScalesOut()
	{
		Level.Load();
		Level.Start();
		int disabled = 0;
		Action onDisabled = () => disabled++;
		PlayerScript.OnShieldDisaled += onDisabled;
		try
		{
			// After 2.1 s the shield has scaled in to 1 and is spinning. A second enable and a hit
			// during the shield show no hit sprite. The disable event fires once at 5 s in total,
			// and the scale-out has finished by 7.5 s.
			Level.Send("Player", "enableShield");
			Engine.Advance(2.1f);
			Transform shield = Level.Find("shield").transform;
			Assert.Equal(1, shield.localScale.x);
			Assert.True(shield.localRotation.eulerAngles.y > 0);
			Level.Send("Player", "enableShield");
			Level.Send("Player", "setDamage", 5f);
			Assert.False(Level.Active("hitSprite"));
			Engine.Advance(2.9f);
			Assert.Equal(1, disabled);
			Engine.Advance(2.5f);
			Assert.Equal(0, shield.localScale.x);
			Assert.Equal(1, disabled);
		}
		finally
		{
			PlayerScript.OnShieldDisaled -= onDisabled;
		}
	}

	[Fact]
	public void HitsFlashGunsShowAndHideAndFireFollows()
	{
		Level.Load();
		Level.Start();
		// The hit sprite shows and is gone within 0.12 s.
		Level.Send("Player", "setDamage", 5f);
		Assert.True(Level.Active("hitSprite"));
		Engine.Advance(0.12f);
		Assert.False(Level.Active("hitSprite"));
		Level.Send("Player", "CalculateEnemyDirection");
		Assert.True(Level.Get<tk2dSpriteAnimator>("BloodSplat").Playing && Constants.isGotHit);

		MouseLook look = Level.Get<MouseLook>("Player");
		Level.Send("Player", "updatePlayerDetails");
		Assert.True(look.isFireEnabled && Level.Active("guns") && Level.Active("gameItems"));
		Assert.Equal(Time.time, Level.Get<Timer>("timer").playStartTime);
		// hideGuns hides the guns and HUD at once, but firing stays on until just over a second
		// later.
		Level.Send("Player", "hideGuns");
		Assert.False(Level.Active("guns") || Level.Active("hudItems"));
		Assert.True(look.isFireEnabled);
		Engine.Advance(1.02f);
		Assert.False(look.isFireEnabled);
		// directStart moves the player to the given position, turns firing and the HUD back on,
		// enables the radar and logs one tutorial show.
		Level.Send("Player", "directStart", new Vector3(1, 2, 3));
		Assert.Equal(3, Level.Find("Player").transform.position.z);
		Assert.True(look.isFireEnabled && Level.Active("hudItems") && Level.Active("gameItems"));
		Assert.True(Level.Get<Radar>("radar").enabled);
		Assert.Equal(1, Level.Count("Show tutorial"));

		// After game over, damage no longer shows the hit sprite.
		Level.Send("Player", "gameoverFunctionality");
		Level.Send("Player", "setDamage", 5f);
		Assert.False(Level.Active("hitSprite"));
	}

	[Fact]
	public void TextHelpersTakeTheTailOrSkipTheHead()
	{
		Level.Load();
		PlayerScript player = Level.Get<PlayerScript>("Player");
		// GetLast keeps the last n characters and GetIst drops the first n. Both return the string
		// whole when it is too short.
		Assert.Equal("ef", player.GetLast("abcdef", 2));
		Assert.Equal("cdef", player.GetIst("abcdef", 2));
		Assert.Equal("ab", player.GetLast("ab", 2));
		Assert.Equal("ab", player.GetIst("ab", 3));
	}

	[Fact]
	public void EnergyReminderIsScheduledInTheBackgroundAndStoppedOnReturn()
	{
		const string ACTIVITY = "android com.velmevo.fuelPushManager.MainActivity.";
		Level.Load();
		// Loading stops the service once. Each pause schedules appExit: the first argument is
		// -2000 with full energy and about 1800000 after one use. Resuming stops the service
		// again, and with NotificationStatus 0 a pause logs nothing.
		Assert.Equal(1, Level.Count(ACTIVITY + "StopService()"));
		Level.Send("FuelPush", "OnApplicationPause", true);
		Assert.Equal(1, Level.Count(ACTIVITY + "appExit(-2000, 172800, -100, -100, -100, -100)"));
		EnergyManager.UseEnergy();
		Level.Send("FuelPush", "OnApplicationPause", true);
		Assert.Matches(@"appExit\(1(799\d{3}|800000), 172800, ", Engine.log[Engine.log.Count - 1]);
		Level.Send("FuelPush", "OnApplicationPause", false);
		Assert.Equal(2, Level.Count(ACTIVITY + "StopService()"));
		PlayerPrefs.SetInt("NotificationStatus", 0);
		int lines = Engine.log.Count;
		Level.Send("FuelPush", "OnApplicationPause", true);
		Assert.Equal(lines, Engine.log.Count);
	}
}

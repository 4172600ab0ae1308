/*
 * Drives the built level through the HUD's flow: mission screen, countdown, pickups, health,
 * death, completion, pause, menu, retry and rate-us. Each test loads a fresh level, optionally
 * with a setup that seeds Constants or PreferenceManager before the scene is built. Time.timeScale
 * 0 means paused, and a panel's y of 0 means shown while -20 means put away.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
	[Fact]
	public void MissionScreenPausesUntilContinueThenPlayBegins()
	{
		Level.Load();
		Assert.Equal(0, Time.timeScale);
		// Right after loading, play is paused and the mission screen is shown.
		Assert.Equal(0, Level.Y("MissionScreen"));
		Level.Send("Hud", "setMissionDetailText", "Escape tonight");
		Assert.Equal("Escape tonight", Level.Text("missionDetail"));
		// The second mission line carries the night number, 1 on a fresh escape level, after two
		// spaces.
		Assert.Equal("Night  1", Level.Text("missionDetail1"));
		Level.Send("Hud", "onMissionContinuePressed");
		Engine.Advance(2.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-20, Level.Y("MissionScreen"));
		Assert.True(Level.Active("hudItems") && Level.Active("Enemy1") && Level.Active("Enemy2"));
		Assert.True(Level.Get<Collider>("PropPositions").enabled);
		// Both checks fit 58 of 60 seconds remaining, since 58 / 60 is about 0.967.
		Assert.Equal("00:58", Level.Text("timerText"));
		Assert.InRange(Level.Get<tk2dClippedSprite>("TimerSprite").ClipRect.width, 0.96f, 0.97f);
		// Starting play calls out FollowMe exactly once.
		Assert.Equal(1, Level.Count("sound FollowMe"));
	}

	[Fact]
	public void ModeAndLevelShapeTheStart()
	{
		Level.Load(() => Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL);
		Assert.False(Level.Active("timepanel") || Level.Active("SuperMove"));
		Level.Start();
		// Survival mode has no countdown text.
		Assert.Null(Level.Text("timerText"));

		Level.Load(() =>
		{
			PreferenceManager.setEscapeLevel(4);
			Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
			Constants.CameraPivotLastRotation = Quaternion.Euler(0, 40, 0);
			Constants.PlayerLastRotation = Quaternion.Euler(0, 90, 0);
		});
		Assert.True(Level.Active("timepanel") && Level.Active("SuperMove"));
		// Riot mode restores the saved camera pivot and player rotations.
		Assert.Equal(40, Level.Find("CameraPivot").transform.localRotation.eulerAngles.y);
		Assert.Equal(90, Level.Find("Player").transform.localRotation.eulerAngles.y);
	}

	[Fact]
	public void CountdownTicksEachSecondTakesExtraTimeAndEndsTheGameAtZero()
	{
		Level.Load();
		// Set before continuing so that the countdown starts from 3 seconds.
		Level.Get<HudScript>("Hud").timeToComplete = 3;
		Level.Send("Hud", "onMissionContinuePressed");
		Assert.Equal("00:03", Level.Text("timerText"));
		Level.Send("Hud", "onTimePicked", 2);
		Engine.Advance(1.01f);
		// Picking 2 extra seconds makes 3 + 2 = 5, so after one second the timer reads 00:04.
		Assert.Equal("00:04", Level.Text("timerText"));
		Engine.Advance(4);
		Assert.Equal("00:00", Level.Text("timerText"));
		// Reaching 00:00 does not lose the game yet; the loss sound comes one second later.
		Assert.Equal(0, Level.Count("sound playerLoose"));
		Engine.Advance(1);
		Assert.Equal(1, Level.Count("sound playerLoose"));
	}

	[Fact]
	public void WonOrLostLevelIsNotLostAgainWhenTheTimeRunsOut()
	{
		Level.Load();
		Level.Get<HudScript>("Hud").timeToComplete = 1;
		Level.Start();
		// Reaching the safe area wins before time runs out, so the timeout causes no loss.
		Level.Send("Wife", "reachSafeArea");
		Engine.Advance(10);
		Assert.Equal("00:00", Level.Text("timerText"));
		Assert.Equal(0, Level.Count("sound playerLoose"));

		Level.Load();
		Level.Get<HudScript>("Hud").timeToComplete = 1;
		Level.Start();
		Level.Enter("LaserFence");
		Engine.Advance(10);
		// After dying at the laser fence, the timeout adds no second loss.
		Assert.Equal(1, Level.Count("sound playerLoose"));
	}

	[Fact]
	public void PickupsAddCashAndHealthUpToTheTotal()
	{
		Level.Load();
		Level.Start();
		Level.Send("Hud", "onCashPicked", 50);
		Level.Send("Hud", "onCashPicked", 25);
		Assert.Equal("75", Level.Text("txtCash"));
		HealthController health = Level.Get<HealthController>("Player");
		health.getHitWithDamage(40, 0);
		Level.Send("Hud", "onHealthPicked", 25);
		// 100 - 40 + 25 = 85 health, and the bar shows the fraction lost: 1 - 85 / 100 = 0.15.
		Assert.Equal(85, health.health);
		Assert.Equal(0.15, Level.Get<tk2dUIProgressBar>("healthBar").Value, 3);
		Level.Send("Hud", "onHealthPicked", 25);
		// 85 + 25 would be 110, but health is capped at 100.
		Assert.Equal(100, health.health);
	}

	[Fact]
	public void HealthStopsAtZeroAndHitsAfterDeathAreIgnored()
	{
		Level.Load();
		Level.Start();
		HealthController health = Level.Get<HealthController>("Player");
		health.getHitWithDamage(30, 0);
		Assert.Equal(70, health.health);
		Assert.Equal(0.3, Level.Get<tk2dUIProgressBar>("healthBar").Value, 3);
		health.getHitWithDamage(200, 0);
		// 70 - 200 stops at 0 rather than going to -130.
		Assert.Equal(0, health.health);
		int lines = Engine.log.Count;
		health.getHitWithDamage(10, 0);
		Level.Send("Hud", "onHealthPicked", 25);
		Assert.Equal(0, health.health);
		Assert.Equal(1, Level.Count("sound playerLoose"));
		// After death, the extra hit and the health pickup change nothing and add only one log
		// line between them.
		Assert.Equal(lines + 1, Engine.log.Count);
	}

	[Fact]
	public void DeathStopsThePlayerAndShowsTheFailPanel()
	{
		Level.Load();
		Level.Start();
		AIController enemy = Level.Get<AIController>("Enemy1");
		enemy.transform.position = new Vector3(1, 0, 0);
		// The enemy is made to chase from x 1 so the test can check that death resets it.
		enemy.isNeedToChase = true;
		Level.Enter("LaserFence");
		Assert.Equal(0, Level.Get<HealthController>("Player").health);
		Assert.Equal(1, Level.Get<tk2dUIProgressBar>("healthBar").Value);
		Assert.Equal(0, Level.Get<AudioSource>("BackGroundMusic").volume);
		Assert.Equal(1, Level.Count("sound playerLoose"));
		Assert.True(enemy.hudOverride);
		Assert.False(enemy.isNeedToChase);
		// The enemy returns to its spawn at x 20, where LevelScene placed it.
		Assert.Equal(20, enemy.transform.position.x);
		// Death slows time to 0.2 and turns on the second camera effect.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(Level.Active("cameraEffect2"));
		Engine.Advance(2.6f);
		Assert.False(Level.Get<CharacterController>("Player").enabled || Level.Get<Controller3DExample>("Player").enabled);
		Assert.True(Level.Get<Rigidbody>("Weapon").isKinematic);
		Assert.False(Level.Active("levelFailComplete"));
		Engine.Advance(3.5f);
		// The fail panel appears only after more than 2.6 seconds in total.
		Assert.True(Level.Active("levelFailComplete"));
		Assert.Equal(1, Level.Count("analytics ESCAPEMission1:Fail"));
		Engine.Advance(3);
		// By about 9 seconds after death, the music is back at its starting volume of 0.69.
		Assert.Equal(0.69f, Level.Get<AudioSource>("BackGroundMusic").volume);
	}

	[Fact]
	public void SurvivalDeathSavesTheLastAndBestCounts()
	{
		Level.Load(() =>
		{
			Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
			PreferenceManager.setSurvivalMax(5);
		});
		Level.Start();
		Constants.lastSurvKilled = 7;
		Level.Get<HealthController>("Player").getHitWithDamage(100, 0);
		Assert.Equal(7, PreferenceManager.getSurvLast());
		// 7 kills beat the saved best of 5, so the last and the best counts both become 7.
		Assert.Equal(7, PreferenceManager.getSurvivalMax());
	}

	[Fact]
	public void PauseAndResumeShowTheHudOnlyOnceTheMissionStarted()
	{
		Level.Load();
		Level.Send("Hud", "OnPausePressed");
		Assert.True(Level.Active("pausePanel"));
		Assert.Equal(0, Time.timeScale);
		Level.Send("Hud", "OnResumePressed");
		// Resuming before the mission has started does not show the HUD items.
		Assert.False(Level.Active("pausePanel") || Level.Active("hudItems"));
		Assert.Equal(1, Time.timeScale);
		Level.Start();
		Level.Send("Hud", "onBackPause");
		Assert.True(Level.Active("pausePanel"));
		Assert.False(Level.Active("hudItems"));
		Assert.Equal(0, Time.timeScale);
		Level.Find("EquipPanel").transform.localPosition = Vector3.zero;
		Level.Send("Hud", "OnResumePressed");
		Engine.Advance(0.6f);
		Assert.True(Level.Active("hudItems"));
		// EquipPanel was placed on screen first, so resuming tweens it back to -20 within 0.6
		// seconds.
		Assert.Equal(-20, Level.Y("EquipPanel"));
	}

	[Fact]
	public void MenuAndNextGoToTheMenu()
	{
		Level.Load(() => Constants.SelectedGameMode = Constants.GAME_MODE.RIOT);
		Level.Send("Hud", "OnMenuPressed");
		Engine.Advance(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Going to the menu from riot mode resets the mode to ESCAPE and unpauses time.
		Assert.Equal(Constants.GAME_MODE.ESCAPE, Constants.SelectedGameMode);
		Assert.Equal(1, Time.timeScale);

		Level.Load();
		Level.Send("Hud", "onNextPressed");
		Engine.Advance(0.1f);
		Assert.True(Constants.OnNextPressed);
		Assert.Equal(1, Level.Count("analytics MissionComplete:Continue"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Loads with the given setup, presses retry, and returns the scene name loaded 0.1 seconds
	/// later.
	/// </summary>
	static string Retry(System.Action setup)
	{
		Level.Load(setup);
		Level.Send("Hud", "onRetryPressed");
		Engine.Advance(0.1f);
		return Application.loadedLevelName;
	}

	[Fact]
	public void RetrySpendsEnergyAndReloadsTheLevel()
	{
		Assert.Equal("office environment", Retry(null));
		Assert.InRange(EnergyManager.RemainingSeconds, 1790, 1800);
		// A riot retry reloads hintMode instead of the escape scene.
		Assert.Equal("hintMode", Retry(() => Constants.SelectedGameMode = Constants.GAME_MODE.RIOT));
		// After five energy uses beforehand, retry goes to the menu instead.
		Assert.Equal("Menu", Retry(() => { for (int i = 0; i < 5; i++) EnergyManager.UseEnergy(); }));
		Assert.Equal("Menu", Retry(() => Constants.retryWithPromoTank = true));
		// Retrying with the promo tank goes to the menu, records that the promo was played, and
		// clears the retry flag.
		Assert.True(Constants.hasPlayedWithPromo && !Constants.retryWithPromoTank);
		Assert.Equal(0, EnergyManager.RemainingSeconds);
	}

	[Fact]
	public void LevelCompleteSavesTheRewardsAndShowsTheCompletePanel()
	{
		Level.Load();
		Level.Start();
		Level.Send("Hud", "onCashPicked", 50);
		Level.Enter("EscapeCheckPoint");
		Assert.Equal(0, Level.Get<AudioSource>("BackGroundMusic").volume);
		Assert.Equal(1, Level.Count("sound playerWin"));
		// The saved cash is 150 after 50 picked up, and the escape level moves from 1 to 2.
		Assert.Equal(150, PreferenceManager.getPlayerCash());
		Assert.Equal(15, PreferenceManager.getXP());
		Assert.Equal(2, PreferenceManager.getEscapeLevel());
		Assert.Equal(1, Level.Count("analytics ESCAPEMission1:Success"));
		Assert.True(Level.Active("Enemy1"));
		Engine.Advance(6.1f);
		Assert.False(Level.Active("Enemy1") || Level.Active("hudItems"));
		Assert.True(Level.Active("levelFailComplete"));
		Assert.Equal(-20, Level.Y("RateUs"));
		// 15 XP is still level 1 by getXP_LEVEL, so neither the level-up nor the rate-us panel
		// appears.
		Assert.Equal(-20, Level.Y("LevelUp"));
	}

	[Fact]
	public void LevelUpRefillsEnergyAndRateUsShowsAtLevelFive()
	{
		Level.Load(() =>
		{
			PreferenceManager.setXP(95);
			PreferenceManager.setEscapeLevel(4);
			Constants.Selected_Level = 4;
			EnergyManager.UseEnergy();
		});
		Level.Start();
		Level.Send("Wife", "reachSafeArea");
		Engine.Advance(6.6f);
		// 95 XP is level 1; after a win, 110 XP gives 1 + 110 / 100 = 2.
		Assert.Equal("2", Level.Text("levelUpScreenVal"));
		Assert.Equal(2, Constants.level);
		Assert.Equal(0, Level.Y("LevelUp"));
		// Levelling up refills the energy used in setup.
		Assert.Equal(0, EnergyManager.RemainingSeconds);
		Assert.Equal(1, Level.Count("sound levelUpSound"));
		// Winning escape level 4 raises it to 5, where rate-us is shown.
		Assert.Equal(0, Level.Y("RateUs"));
		Level.Send("Hud", "OnLevelUpContinuePressed");
		Engine.Advance(0.6f);
		Assert.Equal(-20, Level.Y("LevelUp"));
	}

	[Fact]
	public void OnlyTheHighestLevelUnlocksTheNext()
	{
		Level.Load(() => PreferenceManager.setEscapeLevel(3));
		Level.Send("Wife", "reachSafeArea");
		// Winning level 1 leaves a saved escape level of 3 unchanged.
		Assert.Equal(3, PreferenceManager.getEscapeLevel());

		Level.Load(() => Constants.SelectedGameMode = Constants.GAME_MODE.RIOT);
		Level.Send("Wife", "reachSafeArea");
		Assert.Equal(2, PreferenceManager.getRiotLevel());
		// A riot win raises only the riot level. The escape level reads 1 again, which shows that
		// each load starts from cleared preferences.
		Assert.Equal(1, PreferenceManager.getEscapeLevel());
	}

	[Fact]
	public void RateUsAnswersAreStoredAndHideThePrompt()
	{
		Level.Load();
		Level.Start();
		Level.Find("RateUs").transform.localPosition = Vector3.zero;
		Level.Send("Hud", "RateUsLATER");
		Engine.Advance(0.6f);
		Assert.Equal(-20, Level.Y("RateUs"));
		// Answering later hides the prompt without storing an answer.
		Assert.False(PreferenceManager.HasRatedUs);
		Level.Find("RateUs").transform.localPosition = Vector3.zero;
		Level.Send("Hud", "RateUsNO");
		Engine.Advance(0.6f);
		Assert.Equal(-20, Level.Y("RateUs"));
		// Answering no still counts as rated.
		Assert.True(PreferenceManager.HasRatedUs);
		PreferenceManager.HasRatedUs = false;
		Level.Send("Hud", "RateUsYES");
		Assert.True(PreferenceManager.HasRatedUs);
		// Answering yes stores the answer and opens GP_GAME_URL once.
		Assert.Equal(1, Level.Count("open " + Constants.GP_GAME_URL));
	}
}

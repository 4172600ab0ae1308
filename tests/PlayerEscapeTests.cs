/*
 * Drives a loaded level through trigger entries and exits, messages, simulated time and the static
 * flags, then checks which objects are active, where panels sit, the time scale, stored
 * preferences and logged sounds. Each test starts with Level.Load, sometimes with a callback that
 * sets flags and preferences for that run, and most call Level.Start before entering triggers.
 * Engine.Advance moves time forward so tweened panels and timed resets can be seen. Level.Count
 * and Engine.log count logged lines, so a trigger that fires twice shows up as an extra entry.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerEscapeTests
{
	[Fact]
	public void CardHintsAndTheEscapeCheckpointEachActOnce()
	{
		Level.Load();
		Level.Start();
		// Picking up the card sets the static flag, shows its icon and hides the pickup. After 0.6
		// s the equip panel is at y 0 with time frozen, and ResumeGame moves it back to -20.
		Level.Enter("LaserCard");
		Assert.True(Constants.CardEquiped && Level.Active("CardIcon"));
		Assert.False(Level.Active("LaserCard"));
		Engine.Advance(0.6f);
		Assert.Equal(0, Level.Y("EquipPanel"));
		Assert.Equal(0, Time.timeScale);
		Level.Send("Player", "ResumeGame");
		Engine.Advance(0.6f);
		Assert.Equal(-20, Level.Y("EquipPanel"));

		// The first hint shows its wrapped text and moves the serial counter to 1. Entering
		// ShoutHint afterwards leaves the counter at 1, so that trigger does not advance it, and
		// resuming then shows the shout icon.
		Level.Enter("Hint");
		Assert.Equal("Guards walk these halls at night,\nso keep to the shadows.", Level.Text("EquipedText"));
		Assert.Equal(1, Level.Get<HintsSerialActivation>("CurrentHint").currentHintnumber);
		Assert.False(Level.Active("Hint"));
		Engine.Advance(0.6f);
		Assert.Equal(0, Time.timeScale);
		Level.Send("Player", "ResumeGame");
		Assert.False(Level.Active("ShoutIcon"));
		Level.Enter("ShoutHint");
		Assert.Equal(1, Level.Get<HintsSerialActivation>("CurrentHint").currentHintnumber);
		Level.Send("Player", "ResumeGame");
		Assert.True(Level.Active("ShoutIcon"));
		// Hint was switched off when it was entered, so it is switched back on here so that its
		// exit runs, and leaving it hides the hint icon.
		Level.Find("Hint").SetActive(true);
		Level.Exit("Hint");
		Assert.False(Level.Active("HintIcon"));

		Level.Enter("TutorialCheckPoint");
		Assert.True(Level.Active("_tutorialScript"));
		Assert.True(PlayerEscape.GetIsSwipeTutorialDone());
		// The escape checkpoint is entered twice but logs the win sound only once, and its
		// renderer is hidden.
		Level.Enter("EscapeCheckPoint");
		Level.Enter("EscapeCheckPoint");
		Assert.False(Level.Get<MeshRenderer>("EscapeCheckPoint").enabled);
		Assert.Equal(1, Level.Count("sound playerWin"));
	}

	[Fact]
	public void OnceEverMessagesStayAwayOnceStored()
	{
		// Every once-ever preference is stored beforehand, so none of the checkpoints below may
		// show a message, enable the tutorial or cameras, or pause the game.
		Level.Load(() =>
		{
			PlayerEscape.SetIsSwipeTutorialDone();
			PreferenceManager.SetFirstTimeComputer();
			PreferenceManager.SetWeaponEquipped();
			Constants.WeaponEquippedLevel = true;
			Constants.SelectedGameMode = Constants.GAME_MODE.CCInterSectionAsylum;
		});
		Level.Start();
		Level.Enter("TutorialCheckPoint");
		Level.Enter("ComputerRoom");
		Level.Enter("initialCheckPoint");
		Assert.False(Level.Active("_tutorialScript"));
		Assert.False(Level.Active("cctvcameras"));
		Assert.Null(Level.Text("EquipedText"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ComputerRoomOpensTheWayOnceInIntersectionModeElseAsksThePassword()
	{
		// In intersection mode the first visit opens the path, stores the first-time flag and sets
		// ComputerRoomReached. The second visit adds no sound and no second HolyEffect clone.
		Level.Load(() => Constants.SelectedGameMode = Constants.GAME_MODE.CCInterSectionAsylum);
		Level.Start();
		Level.Enter("ComputerRoom");
		Assert.StartsWith("Great! You have found the Control Room path.", Level.Text("EquipedText"));
		Assert.Equal(1, PreferenceManager.getFirstTimeComputer());
		Assert.False(Level.Active("cctvcameras") || Level.Active("LockedDoor") || Level.Active("ComputerLight"));
		Assert.True(Constants.ComputerRoomReached);
		Level.Enter("ComputerRoom");
		Assert.Equal(1, Level.Count("sound ComputerOffSound"));
		Assert.Single(Engine.objects, o => o.name == "HolyEffect(Clone)");

		// Without that mode the password panel rises to y 0 and time freezes, while the cameras
		// stay active.
		Level.Load();
		Level.Start();
		Level.Enter("ComputerRoom");
		Engine.Advance(0.6f);
		Assert.Equal(0, Level.Y("PasswordPanel"));
		Assert.Equal(0, Time.timeScale);
		Level.Enter("ComputerRoom");
		Assert.Equal(2, Level.Count("sound ComputerOffSound"));
		Assert.True(Level.Active("cctvcameras"));
	}

	/// <summary>
	/// Flags in order of priority. Each case sets its own flag and every flag after it, so its
	/// message must win over all the later ones.
	/// </summary>
	static readonly string[] FLAGS = { "WeaponEquippedLevel", "isGernadeLevel", "CCTVFirstLevel", "FirstLaserLevel", "isGasCylinderLevel" };

	[Theory]
	[InlineData("WeaponEquippedLevel", "Congratulations! You are equiped with Weapon.", "WeaponEquipped")]
	[InlineData("isGernadeLevel", "Great! Now you are equiped with Time Bomb.", "FirstTimeBomb")]
	[InlineData("CCTVFirstLevel", "Be careful.\n There are CCTV cameras", "CCTVFirstLevel")]
	[InlineData("FirstLaserLevel", "Be careful.\n There are Laser Fences", "FirstLaserLevel")]
	[InlineData("isGasCylinderLevel", "WOW! Now you are equiped with Gas Bomb.", "FirstTimeGas")]
	[InlineData(null, "Great! You have found the Key.", "FirstTimeKey")]
	public void InitialCheckpointShowsTheFirstMessageTheLevelFlagsChoose(string flag, string message, string stored)
	{
		Level.Load(() =>
		{
			// SkipWhile drops the entries before the case's flag, and the rest are set by
			// reflection. With a null flag every entry is skipped, so no flag is set and the key
			// message is expected.
			foreach (string later in FLAGS.SkipWhile(f => f != flag))
				typeof(Constants).GetField(later).SetValue(null, true);
		});
		Level.Start();
		Level.Enter("initialCheckPoint");
		Assert.StartsWith(message, Level.Text("EquipedText"));
		// Exactly one preference write is expected: the message's stored key with value 1.
		Assert.Equal(new[] { "prefs " + stored + " 1" }, Engine.log.Where(l => l.StartsWith("prefs ")));
		Assert.Equal(flag == "isGernadeLevel", Level.Active("Gernadeicon"));
		Assert.Equal(flag == "isGasCylinderLevel", Level.Active("GasCylinderIcon"));
		Assert.Equal(flag == null, Level.Active("keyicon"));
		// Only the gas-cylinder case sets Enemy1's runThreshold to 12, and only there is the equip
		// panel back at -20 after resuming and 2.1 s. In the other cases it stays at 0.
		Assert.Equal(flag == "isGasCylinderLevel" ? 12 : 0, Level.Get<AIController>("Enemy1").runThreshold);
		Engine.Advance(0.6f);
		Methods.resumeGame();
		Engine.Advance(2.1f);
		Assert.Equal(flag == "isGasCylinderLevel" ? -20 : 0, Level.Y("EquipPanel"));
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("error"));
	}

	[Fact]
	public void AlarmsCallTheGuardsAndTheFenceKillsOnlyWithoutTheCard()
	{
		Level.Load();
		Level.Start();
		// Two CCTV hits log alarmSound2 twice but alarmSound only once. After 7.1 s a third hit
		// logs alarmSound again, so its cooldown has run out by then.
		Level.Enter("CCTVLight");
		Level.Enter("CCTVLight");
		Assert.Equal(2, Level.Count("sound alarmSound2"));
		Assert.Equal(1, Level.Count("sound alarmSound"));
		// The alarm makes Enemy2 chase with runThreshold 50 and hitDamage 5.
		AIController guard = Level.Get<AIController>("Enemy2");
		Assert.True(guard.isNeedToChase);
		Assert.Equal(50, guard.runThreshold);
		Assert.Equal(5, Level.Get<Weapon>("Enemy2").hitDamage);
		Engine.Advance(7.1f);
		Level.Enter("CCTVLight");
		Assert.Equal(2, Level.Count("sound alarmSound"));

		// When the cinematic player enters instead, Enemy2's damage rises to 20 and alarm2 plays.
		Level.Find("CinematicPlayer").SetActive(true);
		Level.Enter("CCTVLight", "CinematicPlayer");
		Assert.Equal(20, Level.Get<Weapon>("Enemy2").hitDamage);
		Assert.Equal(1, Level.Count("sound alarm2"));

		// With the card, crossing the fence leaves health at 100 and switches off its light,
		// renderer and blinking. Leaving switches all three back on.
		Constants.CardEquiped = true;
		Level.Enter("LaserFence");
		Assert.Equal(100, Level.Get<HealthController>("Player").health);
		Assert.False(Level.Get<Light>("LaserFence").enabled || Level.Get<MeshRenderer>("LaserFence").enabled || Level.Get<DoneLaserBlinking>("LaserFence").enabled);
		Level.Exit("LaserFence");
		Assert.True(Level.Get<Light>("LaserFence").enabled && Level.Get<MeshRenderer>("LaserFence").enabled && Level.Get<DoneLaserBlinking>("LaserFence").enabled);
	}

	[Fact]
	public void ItemsAreCountedShownAndTaken()
	{
		Level.Load();
		// Each pickup shows its icon, hides itself, adds one to its counter and spawns one
		// HolyEffect clone, all without Level.Start.
		Level.Enter("Key");
		Level.Enter("TimeBomb");
		Level.Enter("GasCylinder");
		Assert.True(Level.Active("keyicon") && Level.Active("Gernadeicon") && Level.Active("GasCylinderIcon"));
		Assert.False(Level.Active("Key") || Level.Active("TimeBomb") || Level.Active("GasCylinder"));
		Assert.Equal(1, Constants.NoOfKeys);
		Assert.Equal(1, Constants.NoOfTimeBombs);
		Assert.Equal(1, Constants.NoOfGasCylinders);
		Assert.Equal(3, Engine.objects.Count(o => o.name == "HolyEffect(Clone)"));
	}

	[Fact]
	public void SlidingDoorWithinTwoUnitsAheadSlidesDown()
	{
		Level.Load();
		Level.Start();
		// At z 2.4 the door is still at y 0 after 1.2 s, while at z 2.6 it has slid to y -5, to
		// three decimal places.
		Level.Find("Player").transform.position = new Vector3(0, 0, 2.4f);
		Engine.Advance(1.2f);
		Assert.Equal(0, Level.Y("SlidingDoor"));
		Level.Find("Player").transform.position = new Vector3(0, 0, 2.6f);
		Engine.Advance(1.2f);
		Assert.Equal(-5, Level.Y("SlidingDoor"), 3);
	}
}

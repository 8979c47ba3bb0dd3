/*
 * Runs the game's scenes through Host commands (load, wait, click, key, gizmos) and checks what
 * follows through shown objects, text meshes, PlayerPrefs, Time, Application and the lines
 * collected in Debug.log. Each test starts from the state the constructor resets, then chains
 * commands whose waits are in seconds of game time, so the asserted windows bound when an event
 * happens. Play and PlayAndSurvive build the common lead-in to gameplay that most level tests
 * share. Parallel runs are turned off because every test reads and writes the same static state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of shared/jobs.md, driving the host's scenes with its typed commands,
/// then the rules that the jobs rest on.
/// </summary>
public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this clears the static prefs, clock scale,
	/// quit flag, menu flag and log before Host.Start; otherwise a timeScale of 0 left by a
	/// finished level, or prefs saved by another test, would carry over.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.values.Clear();
		Time.timeScale = 1;
		Application.quit = false;
		MainMenuButtonScript.isBackToMainMenu = false;
		Debug.log.Clear();
		Host.Start();
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	/// <summary>
	/// A name that Host.Find cannot resolve counts as hidden, and so does an object that is
	/// inactive itself or under an inactive parent.
	/// </summary>
	static bool Shown(string name)
	{
		GameObject go = Host.Find(name);
		return go && go.activeInHierarchy;
	}

	static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
	static string Text(string name) { return Get<TextMesh>(name).text; }
	static Vector3 Position(string name) { return Host.Find(name).transform.position; }
	static float DistanceToPlayer(string name) { return Vector3.Distance(Position(name), Position("Player")); }
	/// <summary>
	/// Counts whole-line matches only, so a test can tell "exactly once" from "never" or "twice".
	/// </summary>
	static int Logged(string line) { return Debug.log.Count(l => l == line); }

	/// <summary>Loads a level and dismisses its intro, so the player is in play.</summary>
	static void Play(int level)
	{
		// The intro message appears between 11.9 s and 12.1 s after the load (see LevelIntro), so
		// waiting 12.2 s lets Dismiss find it; the last 0.2 s lets the player appear.
		Run("load " + level, "wait 12.2", "click Dismiss", "wait 0.2");
	}

	/// <summary>Shoots the two enemies that come first, so the player lives past 30 s.</summary>
	static void PlayAndSurvive()
	{
		// Ends 15.4 s after the load (12.4 s in Play plus two 1.5 s waits) with two of the three
		// targets shot.
		Play(3);
		Run("key Return", "wait 1.5", "key Return", "wait 1.5");
		Assert.Equal("2/3", Text("Score"));
	}

	[Fact]
	public void MainMenuButtonsAndExitDialog()
	{
		// Log counts build up over the whole test: the game-end ad is absent after the first menu
		// start here, and appears once only after the menu is loaded again at the end.
		Run("wait 0.1", "click More", "click Feedback");
		Assert.Equal(1, Logged("MoPubAds.initBanner banner TopLeft"));
		Assert.Equal(1, Logged("MoPubAds.showBanner"));
		Assert.Contains(Debug.log, l => l.StartsWith("Application.OpenURL https://play.google.com/store/apps/developer"));
		Assert.Equal(1, Logged("Application.OpenURL mailto:?subject=Feedback"));
		Assert.Equal(0, Logged("MoPubAds.showAd interstitial-game-end"));

		// Escape opens the exit dialog, hides all three menu buttons and shows the exit ad.
		Run("key Escape");
		Assert.True(Shown("ExitDialog") && !Shown("Play") && !Shown("More") && !Shown("Feedback"));
		Assert.Equal(1, Logged("MoPubAds.showAd interstitial-exit"));
		Run("click No");
		Assert.True(!Shown("ExitDialog") && Shown("Play") && Shown("More") && Shown("Feedback"));
		Run("click Exit");
		Assert.True(Shown("ExitDialog") && !Shown("Play"));
		Run("click Yes");
		Assert.True(Application.quit);

		// Quitting only sets the flag, so the dialog still answers No; Play then loads level 1
		// between 0.4 s and 0.6 s after the click.
		Run("click No", "click Play", "wait 0.4");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Run("load 0", "wait 0.1");
		Assert.Equal(1, Logged("MoPubAds.showAd interstitial-game-end"));
	}

	[Fact]
	public void PrivacyPolicyPanel()
	{
		Run("click PrivacyButton");
		Assert.True(Shown("PrivacyLink"));
		Run("click PrivacyLink");
		Assert.True(!Shown("PrivacyLink") && !Shown("PrivacyButton") && Shown("PrivacyPanel"));
		Assert.True(PrivacyPolicyHandler.isPanelActive);
		Assert.Equal(1, Logged("MoPubAds.hideBanner"));
		// The panel hides within 1.9 s of Close, but isPanelActive stays true until between 1.9 s
		// and 2.1 s.
		Run("click PrivacyClose", "wait 1.9");
		Assert.True(Shown("PrivacyButton") && !Shown("PrivacyPanel"));
		Assert.True(PrivacyPolicyHandler.isPanelActive);
		Run("wait 0.2");
		Assert.False(PrivacyPolicyHandler.isPanelActive);
	}

	[Fact]
	public void GunSelectionUnlocksByLevelProgress()
	{
		PlayerPrefs.SetInt("Score", 7);
		Run("load 1", "wait 0.1");
		Assert.Equal("Total Score = 7", Text("TotalScore"));
		Assert.True(Shown("Gun0") && !Shown("Gun1") && !Shown("Locked"));
		Run("click Right");
		Assert.True(Shown("Gun1") && Shown("Locked") && Shown("Buy"));
		// Gun1 needs more than LevelOpen 3: Buy does nothing and Select on a locked gun stays in
		// scene 1.
		PlayerPrefs.SetInt("LevelOpen", 3);
		Run("click Buy", "click Select");
		Assert.True(Shown("Locked"));
		Assert.Equal(1, Application.loadedLevel);
		// With LevelOpen 4 the purchase goes through and is saved as Gun1 = 1; going back to Gun0
		// and selecting moves on to scene 2.
		PlayerPrefs.SetInt("LevelOpen", 4);
		Run("click Buy", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Gun1"));
		Assert.False(Shown("Locked"));
		Run("click Left");
		Assert.True(Shown("Gun0") && !Shown("Gun1"));
		Run("click Select");
		Assert.Equal(2, Application.loadedLevel);

		Run("load 1", "wait 0.1", "click Back");
		Assert.Equal(0, Application.loadedLevel);
		Run("load 1", "wait 0.1", "key Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevels()
	{
		// With empty prefs the scene stores LevelOpen 1, so only button 1 has an active collider
		// and a hidden lock; clicking the locked button 2 stays in scene 2.
		Run("load 2", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Get<BoxCollider>("1").enabled && !Get<BoxCollider>("2").enabled);
		Assert.True(!Get<SpriteRenderer>("Lock1").enabled && Get<SpriteRenderer>("Lock2").enabled);
		Assert.Equal(1, Logged("MoPubAds.showAd interstitial-selection"));
		Run("click 2");
		Assert.Equal(2, Application.loadedLevel);
		Run("click 1");
		Assert.Equal(3, Application.loadedLevel);

		// A stored 6 reads back as 5 once the scene starts; button 5 loads scene 7, matching
		// button 1 loading scene 3, so button n opens scene n + 2.
		PlayerPrefs.SetInt("LevelOpen", 6);
		Run("load 2", "wait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Run("click 5");
		Assert.Equal(7, Application.loadedLevel);
		Run("load 2", "wait 0.1", "click Back");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionWithLockDialog()
	{
		Run("load 8", "wait 0.1");
		Assert.True(Shown("Lock6") && !Shown("Lock5"));
		Run("click Level6");
		Assert.True(Shown("LockedDialog") && Shown("Close"));
		// While the locked dialog is open, clicking an open level does not load it; after Close,
		// Level2 loads scene 4.
		Run("click Level1");
		Assert.Equal(8, Application.loadedLevel);
		Run("click Close");
		Assert.False(Shown("LockedDialog"));
		Run("click Level2");
		Assert.Equal(4, Application.loadedLevel);
		Run("load 8", "wait 0.1", "click Back");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void PlayingLevelOneToItsTarget()
	{
		// Polls one 0.01 s step at a time until the player shows, then takes one more step before
		// reading the score.
		Run("load 3", "wait 12.2", "click Dismiss");
		while (!Shown("Player")) Run("wait 0.01");
		Run("wait 0.01");
		Assert.Equal("0/3", Text("Score"));

		// A hit counts within 0.7 s and is written to prefs at once; the enemy stays shown for up
		// to another 0.8 s.
		Run("key Return", "wait 0.7");
		Assert.Equal("1/3", Text("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Score"));
		Assert.True(Shown("Enemy1"));
		Run("wait 0.8");
		Assert.False(Shown("Enemy1"));
		// The third hit completes the level: the game freezes at timeScale 0, the spawner and
		// every Enemy-tagged object are gone, and LevelOpen goes from 1 to 2.
		Run("key Return", "wait 1.5", "key Return", "wait 4");
		Assert.Equal("3/3", Text("Score"));
		Assert.Equal(3, PlayerPrefs.GetInt("Score"));
		Assert.True(Shown("MissionComplete") && Shown("NextLevel") && Shown("Main"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("Spawner"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(1, Logged("MoPubAds.showAd interstitial-game-end"));
		Run("click NextLevel");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PauseMenu()
	{
		Play(3);
		// Cleared so the banner count below covers only the pause.
		Debug.log.Clear();
		Run("click PauseButton");
		Assert.True(Shown("Pause") && Shown("Resume") && Shown("Restart") && Shown("Main"));
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0);
		Assert.Equal(1, Logged("MoPubAds.showBanner"));
		string time = Text("Time");
		Run("wait 2");
		Assert.Equal(time, Text("Time"));

		// Clicking PauseButton a second time resumes like Resume does: the clock and volume go
		// back to 1 and the Time text moves again.
		Run("click PauseButton", "wait 2");
		Assert.False(Shown("Pause") || Shown("Resume"));
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		Assert.NotEqual(time, Text("Time"));

		Run("click PauseButton", "click Resume");
		time = Text("Time");
		Run("wait 2");
		Assert.False(Shown("Pause"));
		Assert.NotEqual(time, Text("Time"));

		// Restart reloads scene 3 once and shows the game-end ad.
		Run("click PauseButton", "click Restart");
		Assert.Equal(1, Logged("Loaded level 3"));
		Assert.Equal(1, Logged("MoPubAds.showAd interstitial-game-end"));
		Play(3);
		Run("click PauseButton", "click Main");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EnemiesAttackAndTheMissionFails()
	{
		Play(3);
		// Enemy1 moves 3 units along -z in the first second and stays at height 0.1.
		float z = Position("Enemy1").z;
		Run("wait 1");
		Assert.Equal(z - 3, Position("Enemy1").z, 1);
		Assert.Equal(0.1f, Position("Enemy1").y, 3);
		// It is attacking 19.5 s after the load; the mission fails between 19.5 s and 22.5 s.
		Run("wait 18.5");
		Assert.Equal("4LegsClawsAttackL", Get<Animation>("Enemy1").playing);
		Assert.True(Get<AudioSource>("Enemy1").isPlaying);
		Assert.False(Shown("MissionFailed"));
		Run("wait 3");
		Assert.True(Shown("MissionFailed") && Shown("LevelSelect") && Shown("Restart") && Shown("Main"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.True(Time.timeScale == 0 && !Shown("Spawner"));
		Run("click LevelSelect");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelTimeRunsOut()
	{
		// The limit is 100; counted from the load, time is not up at 98.4 s but is at 100.4 s.
		PlayAndSurvive();
		Assert.EndsWith("/100", Text("Time"));
		Run("wait 83");
		Assert.False(Shown("TimeUp"));
		Run("wait 2");
		Assert.True(Shown("TimeUp") && Shown("Restart") && Shown("Main"));
		Assert.Equal(1, Logged("MoPubAds.showAd interstitial-game-end"));
		Assert.False(Get<GunHanddle>("Player").isZoomed);
		Assert.False(Get<BoxCollider>("PauseButton").enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TowAndUntow()
	{
		Play(3);
		Run("click Tow");
		// Towing plays at speed 0.1; the car particles show at 1.9 s and are gone by 2.1 s, and
		// the joint then holds the car with twist limits of -20 and 20 and a swing limit of 10.
		Animation towing = Get<Animation>("TowTruck");
		Assert.False(Shown("Tow"));
		Assert.Equal("Tow", towing.playing);
		Assert.Equal(0.1f, towing["Tow"].speed);
		Run("wait 1.9");
		Assert.True(Shown("CarParticles"));
		Run("wait 0.2");
		Assert.False(Shown("CarParticles"));
		CharacterJoint joint = Get<CharacterJoint>("TowTruck");
		Assert.Same(Get<Rigidbody>("Car"), joint.connectedBody);
		Assert.Equal(new[] { -20f, 20f, 10f }, new[] { joint.lowTwistLimit.limit, joint.highTwistLimit.limit, joint.swing1Limit.limit });

		// Untow plays the same clip backwards at -0.4 from time 3, and Success shows within 2.1 s.
		Run("click Untow");
		Assert.Equal(-0.4f, towing["Tow"].speed);
		Assert.Equal(3f, towing["Tow"].time);
		Run("wait 2.1");
		Assert.True(Shown("Success"));
	}

	[Fact]
	public void LevelIntro()
	{
		Run("load 3", "wait 3");
		Assert.True(!Shown("Player") && !Get<BoxCollider>("PauseButton").enabled);
		// At 3 s the jeep's x is within -63 to -57, so it moves about 30 units a second from -150;
		// the camera keeps a distance of √125 ≈ 11.18.
		Assert.InRange(Position("Jeep").x, -150 + 30 * 2.9f, -150 + 30 * 3.1f);
		Assert.Equal(Math.Sqrt(125), Vector3.Distance(Position("Jeep"), Position("Main Camera")), 2);
		// By 7.2 s the jeep has stopped and turned kinematic, and the camera follows the hunter,
		// who then covers 2.5 units in 0.5 s.
		Run("wait 4.2");
		Assert.False(Get<movemwnt>("Jeep").enabled);
		Assert.True(Get<Rigidbody>("Jeep").isKinematic);
		Assert.True(Shown("Hunter"));
		Assert.Same(Host.Find("Hunter").transform, Get<SmoothFollow>("Main Camera").target);
		Vector3 hunter = Position("Hunter");
		Run("wait 0.5");
		Assert.Equal(2.5, Vector3.Distance(Position("Hunter"), hunter), 1);
		Run("wait 4.2");
		Assert.False(Shown("IntroMessage"));
		Run("wait 0.2");
		Assert.True(Shown("IntroMessage"));
		Run("click Dismiss", "wait 0.2");
		Assert.False(Shown("IntroMessage"));
		Assert.True(Shown("Player") && Shown("Gun1") && Shown("Gun2"));
		Assert.True(Get<BoxCollider>("PauseButton").enabled && Get<FPSInputController>("Player").enabled);
	}

	[Fact]
	public void HelicopterArrives()
	{
		Run("load 3", "wait 1");
		// A second object with both helicopter scripts shows what one shot does besides the
		// scene's rotor: its HelliEffect stays enabled while its HelliRotor is switched off.
		GameObject rotor = new GameObject("OtherRotor");
		HelliEffect effect = rotor.AddComponent<HelliEffect>();
		HelliRotor spin = rotor.AddComponent<HelliRotor>();
		// The rotor's forward is tilted 60 degrees from world z.
		Assert.Equal(60, Math.Acos((Host.Find("Rotor").transform.rotation * Vector3.forward).z) * 180 / Math.PI, 0);
		Run("wait 11.2", "click Dismiss", "wait 0.2");
		// Input is switched off by hand to show the player script turns it back on within 1.1 s.
		Get<FPSInputController>("Player").enabled = false;
		Run("wait 1.1");
		Assert.True(Get<FPSInputController>("Player").enabled);
		Run("key Return");
		Assert.Equal(1, Logged("Rotor"));
		Assert.False(Get<HelliRotor>("Rotor").enabled);
		Assert.True(effect.enabled && !spin.enabled);
		Run("wait 1.5", "key Return", "wait 1.5");

		// Raiders appear between 29.5 s and 30.5 s after the load; the helicopter's volume then
		// falls by 0.4 in 2 s and ends near 0.1.
		Run("wait 13");
		Assert.False(Shown("Raiders"));
		Run("wait 1");
		Assert.True(Shown("Raiders"));
		Assert.True(Get<HelliFollow>("Escort").IsFollow);
		float volume = Get<AudioSource>("Helicopter").volume;
		Run("wait 2");
		Assert.InRange(Get<AudioSource>("Helicopter").volume, volume - 0.41f, volume - 0.39f);
		Assert.Equal(1, Get<AudioSource>("Escort").volume);
		Run("wait 3");
		Assert.True(DistanceToPlayer("Escort") < 0.5f);
		Assert.True(Get<AudioSource>("Escort").volume < 1);
		Run("wait 5");
		Assert.Equal(0.1f, Get<AudioSource>("Helicopter").volume, 1);
	}

	[Fact]
	public void MissionTextTypesItself()
	{
		// The first letter is shown at 0.15 s; all 26 letters, each logging one "writing text",
		// are in by 3.35 s; the text hides between 4.85 s and 5.45 s.
		Run("load 3", "wait 0.15");
		Assert.Equal("R", Text("MissionText"));
		Run("wait 3.2");
		Assert.Equal("Rescue the Area from Enemy", Text("MissionText"));
		Assert.Equal(26, Logged("writing text"));
		Run("wait 1.5");
		Assert.True(Shown("MissionText"));
		Run("wait 0.6");
		Assert.False(Shown("MissionText"));
	}

	[Fact]
	public void RaidersWalkTowardThePlayer()
	{
		PlayAndSurvive();
		Run("wait 15");
		Assert.True(Shown("Raiders"));
		float near = DistanceToPlayer("Raider1"), far = DistanceToPlayer("Raider2");
		Run("wait 1");
		Assert.Equal(near - 3, DistanceToPlayer("Raider1"), 0);
		Assert.Equal(far - 1, DistanceToPlayer("Raider2"), 1);
		Assert.Equal(Position("Raider1").x, Position("RadarDot").x);
		Assert.Equal(50, Position("RadarDot").y);
		Run("wait 6");
		Assert.Equal(2, DistanceToPlayer("Raider2"), 1);
	}

	[Fact]
	public void GameTimerCountsDown()
	{
		// The scene runs a clone of the timer and hides the template; the clone runs out between
		// 11.9 s and 12.1 s.
		Run("load 3", "wait 0.1");
		Assert.True(Shown("timerForgame(Clone)") && !Shown("timerForgame"));
		Run("wait 11.8");
		Assert.Equal(0, Logged("timerForgame(Clone) ran out"));
		Run("wait 0.2");
		Assert.Equal(1, Logged("timerForgame(Clone) ran out"));
	}

	[Fact]
	public void SmallPieces()
	{
		Run("wait 1");
		// The logo's right axis has turned 18 degrees about z after 1 s.
		Vector3 right = Host.Find("Logo").transform.rotation * Vector3.right;
		Assert.Equal(18, Math.Atan2(right.y, right.x) * 180 / Math.PI, 0);
		Run("key Return");
		Assert.Equal(1, Logged("Sample first entry"));
		// AddInlist appends five sample items after the item given to the constructor.
		NewBehaviourScript list = new NewBehaviourScript("first");
		list.AddInlist();
		Assert.Equal(new object[] { "first", "sampleitem0", "sampleitem1", "sampleitem2", "sampleitem3", "sampleitem4" }, list.arrayList.ToArray());
		Run("load 3", "wait 0.1", "gizmos");
		// The gizmos command draws two segments through (30, 0, 0), (31, 0, 2) and (32, 0, 4).
		Assert.Equal(new[] { "Gizmos.DrawLine (30.00, 0.00, 0.00) (31.00, 0.00, 2.00)", "Gizmos.DrawLine (31.00, 0.00, 2.00) (32.00, 0.00, 4.00)" },
			Debug.log.Where(l => l.StartsWith("Gizmos")));
	}

	[Fact]
	public void ReturnFiresAtMostOnceEveryHalfSecond()
	{
		Play(3);
		// Counts Bullet-tagged objects after presses at 0 s and 0.3 s, then after a third press at
		// 0.5 s.
		Run("key Return", "wait 0.3", "key Return");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
		Run("wait 0.2", "key Return");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Bullet").Length);
	}

	[Fact]
	public void FinishingALevelNeverLowersLevelOpen()
	{
		// Finishing level 1 raised an unset LevelOpen to 2 in PlayingLevelOneToItsTarget; here a
		// stored 5 stays 5.
		PlayerPrefs.SetInt("LevelOpen", 5);
		PlayAndSurvive();
		Run("key Return", "wait 5");
		Assert.Equal("3/3", Text("Score"));
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
	}
}

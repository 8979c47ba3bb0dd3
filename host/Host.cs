// The console host: it does the engine's part for the game's scripts. It builds each build index's
// scene in code, wiring the src/ classes through their public fields as a scene would (blank
// objects stand in for art), runs the stand-in frame loop, and turns typed commands into taps and
// key presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds all host state in static fields, so each command and each scene load sees what earlier
/// ones left. Every command moves the game on only by calling Engine.Frame itself.
/// </summary>
public static class Host
{
	/// <summary>
	/// Maps the objects built by UiButton to their handlers. Click looks an object up here before
	/// trying any raycast.
	/// </summary>
	static readonly Dictionary<GameObject, Action> uiButtons = new Dictionary<GameObject, Action>();
	/// <summary>
	/// How many Debug.log entries have already been written out, so that Run prints only the lines
	/// added since.
	/// </summary>
	static int printed;

	public static void Main()
	{
		Start();
		string line;
		// Application.quit is checked before the next read. A Quit call made by the game ends the
		// loop once that command's log has been printed.
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>Registers the scene builders and loads scene 0.</summary>
	public static void Start()
	{
		Application.levels[0] = MainMenu;
		Application.levels[1] = GunSelectionScene;
		Application.levels[2] = LevelSelectionScene;
		// Build indices 3 to 7 share one builder. Level tells them apart through
		// Application.loadedLevel.
		for (int i = 3; i <= 7; i++) Application.levels[i] = Level;
		Application.levels[8] = LockedLevelSelection;
		// Scene 0 is loaded through the same command path as typed input, so its build frame runs
		// and its log is printed.
		Run("load 0");
	}

	/// <summary>Runs one typed command, then writes what the game logged.</summary>
	public static void Run(string command)
	{
		// The split keeps at most two parts, so an argument may contain spaces. For example,
		// "click Main Camera" gives arg "Main Camera".
		string[] words = command.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click": Click(arg); break;
			// The key is down for one frame and up for the next. Each flag is cleared after its
			// own frame, so GetKeyDown and GetKeyUp are each true for exactly one frame.
			case "key":
				Input.keyDown = arg;
				Engine.Frame();
				Input.keyDown = null;
				Input.keyUp = arg;
				Engine.Frame();
				Input.keyUp = null;
				break;
			case "wait":
				// Seconds become frames at frameTime. For example, "wait 0.5" gives 0.5 / (1/60) =
				// 30 frames. Anything under half a frame, or a negative value, runs no frame. Game
				// time moves frameTime × timeScale per frame, so with timeScale 0 a wait advances
				// no game time.
				for (int n = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.frameTime); n > 0; n--) Engine.Frame();
				break;
			case "show":
				Console.WriteLine("scene " + Application.loadedLevel);
				// Only active objects are listed, in creation order. An object that has a TextMesh
				// also shows its text.
				foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
				{
					TextMesh text = go.GetComponent<TextMesh>();
					Console.WriteLine("  " + go.name + (text ? ": " + text.text : ""));
				}
				break;
			case "prefs":
				// PlayerPrefs.values is a sorted dictionary, so the keys print in alphabetical
				// order.
				foreach (KeyValuePair<string, int> pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			case "load":
				// LoadLevel only records the index. The frame that follows ends in
				// Application.Load, which builds the scene. The new behaviours Awake as they are
				// added, but their Start runs only on the next command's first frame.
				Application.LoadLevel(int.Parse(arg));
				Engine.Frame();
				break;
			// OnDrawGizmos runs on started behaviours without advancing a frame.
			case "gizmos": Engine.Call("OnDrawGizmos"); break;
			// Any unknown command, including an empty line, prints this list.
			default: Console.WriteLine("commands: click NAME, key NAME, wait S, show, prefs, load N, gizmos, quit"); break;
		}
		// The clamp keeps Skip from starting beyond the log's end if the log has become shorter
		// than what was printed.
		printed = Math.Min(printed, Debug.log.Count);
		// Identical lines from this command merge into one, even when they are not adjacent.
		// Groups keep the order of each text's first appearance. For example, one message logged
		// in all 30 frames of "wait 0.5" prints once as "text (x30)".
		foreach (IGrouping<string, string> line in Debug.log.Skip(printed).GroupBy(l => l))
			Console.WriteLine(line.Count() > 1 ? line.Key + " (x" + line.Count() + ")" : line.Key);
		printed = Debug.log.Count;
	}

	/// <summary>The object of that name, an active one first.</summary>
	public static GameObject Find(string name)
	{
		// OrderBy on a bool puts false first, so active objects come before inactive ones. The
		// stable sort keeps creation order within each group. Returns null when no object has the
		// name.
		return Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
	}

	/// <summary>
	/// Taps the object: the mouse goes to its point as seen by the first camera whose ray hits it,
	/// and button 0 is down for one frame. A UI button runs its callback instead.
	/// </summary>
	static void Click(string name)
	{
		GameObject target = Find(name);
		// A missing or hidden object only prints a notice, and no frame runs.
		if (!target || !target.activeInHierarchy)
		{
			Console.WriteLine(name + " is not shown");
			return;
		}
		Action callback;
		// A UI button's handler is called directly, with no mouse input. One frame still follows
		// at the end.
		if (uiButtons.TryGetValue(target, out callback))
			callback();
		else
		{
			Vector3 point = Vector3.zero;
			RaycastHit hit;
			// Active cameras are tried in creation order. Each one projects the target's offset
			// onto its own right and up axes to get a screen point. The loop stops at the first
			// camera whose ray hits the target's collider. If none hits, the point from the last
			// camera tried is used, or zero when there is no camera.
			foreach (Camera cam in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c))
			{
				Vector3 d = target.transform.position - cam.transform.position;
				// For example, a target at (3,2,0) and a camera at (0,0,-10) with no rotation give
				// d = (3,2,10) and the point (3,2,0).
				point = new Vector3(Vector3.Dot(d, cam.transform.rotation * Vector3.right), Vector3.Dot(d, cam.transform.rotation * Vector3.up), 0);
				if (Physics.Raycast(cam.ScreenPointToRay(point), out hit) && hit.collider.gameObject == target) break;
			}
			Input.mousePosition = point;
			// The mouse button is down for exactly the one frame run below.
			Input.mouseDown = true;
		}
		Engine.Frame();
		Input.mouseDown = false;
	}

	/// <summary>
	/// The position is set before parenting and is not changed by it. Only box = true adds a
	/// BoxCollider. Objects made without one can be reached by Click only through uiButtons.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null, bool box = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent;
		if (box) go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// Returns its argument so it can wrap a Make call inside an assignment. Hiding a parent also
	/// hides its children, because activeInHierarchy checks every parent.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject MakeCamera(string name, float y)
	{
		// Cameras stand at z -10 and get no collider.
		GameObject cam = Make(name, 0, y, -10, null, false);
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject UiButton(string name, float y, Transform parent, Action callback)
	{
		// A UI button has no collider and is reached only through its handler in uiButtons.
		GameObject button = Make(name, 0, y, 0, parent, false);
		uiButtons[button] = callback;
		return button;
	}

	static void MainMenu()
	{
		MakeCamera("Main Camera", 0).tag = "MainCamera";
		MainMenuButtonScript menu = Make("Menu", 0, 0, 0, null, false).AddComponent<MainMenuButtonScript>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.playButton = Make("Play", -3, 2, 0);
		menu.moreButton = Make("More", 0, 2, 0);
		menu.feedback = Make("Feedback", 3, 2, 0);
		menu.exitButton = Make("Exit", 6, 2, 0);
		menu.exitdialog = Make("ExitDialog", 0, -2, 0, null, false);
		// Yes and No are children of the dialog, so hiding or showing the dialog hides or shows
		// both.
		menu.yes = Make("Yes", -2, -2, 0, menu.exitdialog.transform);
		menu.no = Make("No", 2, -2, 0, menu.exitdialog.transform);
		Hidden(menu.exitdialog);
		Make("Logo", 0, 5, 0, null, false).AddComponent<Rotatiion>();
		Make("ListSample", 0, 7, 0, null, false).AddComponent<NewBehaviourScript1>();
		PrivacyPolicyHandler privacy = Make("PrivacyPolicyHandler", 0, -5, 0, null, false).AddComponent<PrivacyPolicyHandler>();
		// Each handler is bound to this one PrivacyPolicyHandler instance.
		privacy._privacyPolicyButton = UiButton("PrivacyButton", -5, null, privacy.PrivacyPolicyButtonHandler);
		privacy._privacyPolicyLink = Hidden(UiButton("PrivacyLink", -6, null, privacy.PrivacyPolicyLinkHandler));
		privacy._privacyPolicyPanel = Make("PrivacyPanel", 0, -7, 0, null, false);
		// The close button is parented before the panel is hidden, so it appears only together
		// with the panel.
		privacy._privacyPolicyCloseButton = UiButton("PrivacyClose", -8, privacy._privacyPolicyPanel.transform, privacy.PrivacyPolicyCloseButtonHandler);
		Hidden(privacy._privacyPolicyPanel);
	}

	static void GunSelectionScene()
	{
		MakeCamera("Main Camera", 0).tag = "MainCamera";
		GunSelection guns = Make("GunSelection", 0, 0, 0, null, false).AddComponent<GunSelection>();
		guns.gameObject.AddComponent<AudioSource>();
		guns.txTotalSocre = Make("TotalScore", 0, 4, 0, null, false).AddComponent<TextMesh>();
		guns.Locked = Make("Locked", 0, 3, 0, null, false);
		// Both guns stand at the same spot.
		guns.Guns = new[] { Make("Gun0", 0, 1, 0, null, false), Make("Gun1", 0, 1, 0, null, false) };
		guns.left = Make("Left", -3, 0, 0);
		guns.right = Make("Right", 3, 0, 0);
		guns.Select = Make("Select", 0, -2, 0);
		guns.buyButton = Make("Buy", 3, -2, 0);
		guns.backButton = Make("Back", -3, -2, 0);
	}

	static void LevelSelectionScene()
	{
		MakeCamera("Main Camera", 0).tag = "MainCamera";
		LevelSelection selection = Make("LevelSelection", 0, 0, 0, null, false).AddComponent<LevelSelection>();
		selection.gameObject.AddComponent<AudioSource>();
		selection.levels = new GameObject[5];
		selection.locks = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The level buttons are named "1" to "5" and placed at x = 0, 2, 4, 6, 8. Their
			// colliders start disabled.
			selection.levels[i] = Make((i + 1).ToString(), i * 2, 0, 0);
			selection.levels[i].GetComponent<BoxCollider>().enabled = false;
			selection.locks[i] = Make("Lock" + (i + 1), i * 2, -1, 0, null, false);
			selection.locks[i].AddComponent<SpriteRenderer>();
		}
		Make("Back", 0, -3, 0);
	}

	static void LockedLevelSelection()
	{
		MakeCamera("Main Camera", 0).tag = "MainCamera";
		LevelSelectionSceneScript selection = Make("LevelSelectionSceneScript", 0, 0, 0, null, false).AddComponent<LevelSelectionSceneScript>();
		selection.gameObject.AddComponent<AudioSource>();
		selection.LevelPictures = new GameObject[6];
		selection.Locks = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			selection.LevelPictures[i] = Make("Level" + (i + 1), i * 2, 0, 0);
			// All six locks start hidden, beside their pictures.
			selection.Locks[i] = Hidden(Make("Lock" + (i + 1), i * 2, -1, 0, null, false));
		}
		selection.levelLockedDialogue = Make("LockedDialog", 0, 3, 0, null, false);
		// Close is hidden on its own as well as through its parent dialog.
		Hidden(Make("Close", 0, 3, 0, selection.levelLockedDialogue.transform));
		Hidden(selection.levelLockedDialogue);
		selection.loading = Hidden(Make("Loading", 0, 5, 0, null, false));
		selection.Backbutton = Make("Back", 0, -3, 0);
	}

	/// <summary>A HUD object, in front of the UI camera and apart from the world.</summary>
	static GameObject Hud(string name, float x, float y, bool box = true, Transform parent = null)
	{
		// The y offset of 1000 matches the UICamera that Level places at y 1000, which keeps the
		// HUD far from the world. For example, Hud("Score", 6, 6) stands at (6, 1006, 0).
		return Make(name, x, 1000 + y, 0, parent, box);
	}

	/// <summary>Levels 1 to 5 (build indices 3 to 7).</summary>
	static void Level()
	{
		// Build index 3 gives level 1, and build index 7 gives level 5.
		int level = Application.loadedLevel - 2;
		// Level scenes have two cameras. Click tries the UI camera first, because it is created
		// first.
		Camera ui = MakeCamera("UICamera", 1000).GetComponent<Camera>();
		GameObject main = MakeCamera("Main Camera", 5);
		main.tag = "MainCamera";
		SmoothFollow follow = main.AddComponent<SmoothFollow>();
		activePlayer intro = main.AddComponent<activePlayer>();
		GameDialogs dialogs = main.AddComponent<GameDialogs>();
		dialogs.dia_success = Hidden(Hud("Success", 0, 8, false));
		dialogs.dia_timesUp = Hidden(Hud("TimesUp", 0, 8, false));

		GameObject ground = Make("Ground", 0, -0.5f, 0);
		ground.tag = "scene";
		// The ground's collider spans 2000 units on each side.
		ground.GetComponent<BoxCollider>().size = new Vector3(2000, 1, 2000);
		GameObject player = Make("Player", 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<FPSInputController>();
		player.AddComponent<GunHanddle>();
		BulletHit score = player.AddComponent<BulletHit>();
		PlayerHealthScript health = player.AddComponent<PlayerHealthScript>();
		EnemybulletShooter shooter = player.AddComponent<EnemybulletShooter>();
		player.AddComponent<AudioSource>();
		// The muzzle is a child of the player at world position (0, 0.3, 1).
		shooter.spawner = Make("Muzzle", 0, 0.3f, 1, player.transform, false).transform;
		// The template bullet waits at y -50, below the ground.
		GameObject bullet = Make("Bullet", 0, -50, 0);
		bullet.tag = "Bullet";
		bullet.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		bullet.AddComponent<Rigidbody>();
		shooter.bullet = bullet.transform;
		intro.Gun1 = Hidden(Make("Gun1", 0.3f, 0.2f, 0.5f, null, false));
		intro.Gun2 = Hidden(Make("Gun2", -0.3f, 0.2f, 0.5f, null, false));
		GameObject spawner = Make("Spawner", 0, 0, 150, null, false);

		// Two enemies reach the player about 30 s in; the rest come from far behind them.
		for (int i = 0; i <= level + 2; i++)
		{
			// The loop runs level + 3 times: 4 enemies on level 1 and 8 on level 5. The first two
			// stand at z 96 and 98. The rest start at 400 + 2i, so i = 2 gives z 404.
			GameObject enemy = Make("Enemy" + (i + 1), 0, 1, i < 2 ? 96 + 2 * i : 400 + 2 * i);
			enemy.tag = "Enemy";
			Enemy2 chase = enemy.AddComponent<Enemy2>();
			chase.Target = player.transform;
			chase.Myself = enemy.transform;
			enemy.AddComponent<Animation>();
			enemy.AddComponent<AudioSource>();
			enemy.AddComponent<CollisionDetection>();
		}

		GameObject jeep = Make("Jeep", -150, 0.5f, -10);
		jeep.tag = "jeep";
		// The jeep starts at x -150, and its JeepStop target is at x -5. The main camera follows
		// the jeep.
		jeep.AddComponent<movemwnt>().Target = Make("JeepStop", -5, 0.5f, -10, null, false).transform;
		jeep.AddComponent<Rigidbody>();
		follow.target = jeep.transform;
		GameObject hunter = Make("Hunter", -5, 0, -8, null, false);
		movemwnt1 walk = hunter.AddComponent<movemwnt1>();
		walk.Target = Make("HunterStop", -1, 0, -3, null, false).transform;
		// The hunter's walk starts disabled, and the hunter starts hidden.
		walk.enabled = false;
		intro.hunter = Hidden(hunter);
		intro.player = player;
		intro.uicamera = ui;

		GameObject raiders = Make("Raiders", 0, 0, 0, null, false);
		GameObject raider = Make("Raider1", 6, 0, 6, raiders.transform);
		raider.AddComponent<EnemyMovement>();
		GameObject raider2 = Make("Raider2", -7, 0, 0, raiders.transform);
		EnemyMovement2 walker = raider2.AddComponent<EnemyMovement2>();
		walker.minRange = 2;
		walker.maxRange = 8;
		foreach (GameObject r in new[] { raider, raider2 })
		{
			r.tag = "Enemy";
			r.AddComponent<CollisionDetection>();
		}
		// Both raiders are hidden through their parent only, so showing Raiders shows both of
		// them.
		Hidden(raiders);
		Make("RadarDot", 0, 50, 0, null, false).AddComponent<EnemyDot>().enemyDot = raider.transform;
		GameObject escort = Make("Escort", -20, 0.5f, 10);
		HelliFollow escortFollow = escort.AddComponent<HelliFollow>();
		escortFollow.target = player.transform;
		escortFollow.mySelf = escort.transform;
		escortFollow.speed = 5;
		escortFollow.hellisound = escort.AddComponent<AudioSource>();
		escort.AddComponent<Rigidbody>();
		GameObject helicopter = Make("Helicopter", 20, 31, 30);
		HelliTarget landing = helicopter.AddComponent<HelliTarget>();
		landing.target = Make("LandingPad", 20, 0.5f, 30).transform;
		landing.enmeies = raiders.transform;
		landing.hellicopter = escort.transform;
		landing.speed = 1;
		landing.hellisound = helicopter.AddComponent<AudioSource>();
		helicopter.AddComponent<Rigidbody>();
		GameObject rotor = Make("Rotor", 20, 32, 30, helicopter.transform, false);
		rotor.AddComponent<HelliRotor>().rotationsPerMinute = 10;
		rotor.AddComponent<HelliEffect>();
		GameObject path = Make("Path", 30, 0, 0, null, false);
		path.AddComponent<PathShow>();
		// The points land at (30,0,0), (31,0,2) and (32,0,4), as children of Path.
		for (int i = 0; i < 3; i++) Make("Point" + (i + 1), 30 + i, 0, i * 2, path.transform, false);

		GameObject truck = Make("TowTruck", 40, 0.5f, -10, null, false);
		AnimationClip towClip = new AnimationClip { name = "Tow", length = 3 };
		Animation towing = truck.AddComponent<Animation>();
		towing.clip = towClip;
		// The clip is both the default clip and registered as "Tow". This makes Play() and
		// Play("Tow") equivalent and gives towing["Tow"] a state of length 3.
		towing.AddClip(towClip, "Tow");
		GameObject car = Make("Car", 40, 0.5f, -15);
		car.AddComponent<Rigidbody>();
		Make("CarParticles", 40, 1, -15, car.transform, false).tag = "CarParticles";

		// Of the HUD buttons, only PauseButton starts visible.
		GameObject pause = Hud("PauseButton", -8, 4);
		GameObject resume = Hidden(Hud("Resume", -4, 0));
		GameObject restart = Hidden(Hud("Restart", -2, 0));
		GameObject toMain = Hidden(Hud("Main", 0, 0));
		GameObject next = Hidden(Hud("NextLevel", 2, 0));
		GameObject toLevels = Hidden(Hud("LevelSelect", 4, 0));
		intro.pause = pause;
		intro.msgsprite = Hidden(Hud("IntroMessage", 0, -4, false));
		// Dismiss is a child of the hidden message, so it appears together with it.
		intro.dismiss = Hud("Dismiss", 0, -4, true, intro.msgsprite.transform);
		intro.dismiss.tag = "dismiss";
		MessageText mission = Hud("MissionText", 0, 6, false).AddComponent<MessageText>();
		mission.TM = mission.gameObject.AddComponent<TextMesh>();
		mission.gameObject.AddComponent<AudioSource>();

		GameObject play = Make("GamePlay", 0, 0, 0, null, false);
		TimeController clock = play.AddComponent<TimeController>();
		GamePlayButtons buttons = play.AddComponent<GamePlayButtons>();
		play.AddComponent<GamePlayScript>();
		play.AddComponent<AudioSource>();

		// Level 1 gives enum value 0, and level 5 gives value 4.
		score.levelSelect = (BulletHit.LevelSelect)(level - 1);
		score.scoreCal = Hud("Score", 6, 6, false).AddComponent<TextMesh>();
		// These chained assignments give several scripts the very same objects. Whichever script
		// shows or hides a dialog or button changes it for all the others.
		score.dia_missionComplete = buttons.dia_missioncomp = Hidden(Hud("MissionComplete", 0, 2, false));
		score.spwnr = health.spnr = spawner;
		// Every script that receives a Cam gets the UI camera, not the main camera.
		score.Cam = health.Cam = clock.cam = buttons.Cam = ui;
		score.button_level = next;
		score.button_rest = health.button_rest = clock.ButonRestart = buttons.button_rest = restart;
		score.button_main = health.button_main = clock.ButonMain = buttons.button_main = toMain;
		health.dia_missionFailed = buttons.dia_missionfailed = Hidden(Hud("MissionFailed", 0, 2, false));
		health.button_level = toLevels;
		clock.timeTM = Hud("Time", -6, 6, false).AddComponent<TextMesh>();
		clock.buttonPaused = buttons.pauseButton = pause;
		clock.tow = Hud("Tow", -5, 4);
		clock.untow = Hud("Untow", -3, 4);
		clock.TowAnimation = towClip;
		clock.towtruck = truck;
		// The anchor is a child of the car.
		clock.AnchorPoint = Make("Anchor", 40, 0.5f, -13, car.transform, false).transform;
		clock.dialogeTime = Hidden(Hud("TimeUp", 0, 2, false));
		buttons.dia_pause = Hidden(Hud("Pause", 0, 2, false));
		buttons.button_res = resume;
	}
}

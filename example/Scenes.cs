// The host's part of the scene files: builds the Main Menu and Game scenes as their Unity scene files would
// hold them (objects, components, tags, layers, parents and the inspector fields), with no art. Clips are
// blank, named after their fields. The example and the tests both run the scripts through it.
using UnityEngine;

/// <summary>
/// Each builder adds objects to whatever scene is loaded and sets hud. Host.Load unloads first.
/// </summary>
public static class Scenes
{
	/// <summary>The camera that the player's taps go through.</summary>
	public static Camera hud;

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. For
	/// example, place1 at (-7, 1, 0) under ObjectivesDialog at (0, 100, 0) ends up at (-7, 101, 0).
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// A blank clip named after its field, so AudioSource.PlayOneShot prints "sound: clickSound".
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Camera MakeCamera(string name, float y, string tag = "Untagged")
	{
		// The camera sits at z -10 facing +z, the default forward, so objects at z 0 or above lie
		// ahead of it.
		GameObject o = Make(name, 0, y, -10);
		o.tag = tag;
		o.AddComponent<AudioSource>();
		return o.AddComponent<Camera>();
	}

	/// <summary>
	/// The BoxCollider is what Physics.Raycast can hit. buttonCamera is read from hud when the
	/// button is made, so hud must be set before any Button call.
	/// </summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject o = Make(name, x, y, 0, parent, active);
		o.AddComponent<BoxCollider>();
		o.AddComponent<DialogButton>().buttonCamera = hud;
		return o;
	}

	public static void MainMenu()
	{
		hud = MakeCamera("MainCamera", 0, "MainCamera");
		GameObject play = Button("Play", 0, 1), moreApps = Button("MoreApps", 0, -1);
		// Inactive, the dialog hides its Yes and No buttons through activeInHierarchy. Their
		// colliders are skipped by raycasts and their scripts do not wake.
		GameObject exitDialog = Make("ExitDialog", 0, 0, -1, null, false);
		MainMenuScript menu = Make("MainMenu", 0, 0, 0).AddComponent<MainMenuScript>();
		menu.HudCamera = hud;
		// Both spellings are distinct fields of MainMenuScript and are given the same object.
		menu.playButton = menu.playbutton = play;
		menu.moreappsButton = menu.moreappsbutton = moreApps;
		menu.restore = Make("restore", 6, 3, 0);
		menu.exitDialog = exitDialog;
		menu.exitDialogYesButton = Button("Yes", -2, 0, exitDialog);
		menu.exitDialogNoButton = Button("No", 2, 0, exitDialog);
		menu.clickSound = Clip("clickSound");
		menu.HorseSound = Clip("HorseSound");
	}

	public static void Game()
	{
		// Layer 8 must be named before NameToLayer is called below, or that call returns -1.
		// LayerMask.layers is static and outlives the scene.
		LayerMask.layers[8] = "ShipsLayer_Hunter";
		// The main camera looks at y 10 and Cam2 starts disabled. With orthographicSize 5, the HUD
		// camera at y 100 sees y 95 to 105, where the HUD objects (y 96 to 104) are placed.
		Camera main = MakeCamera("MainCamera", 10, "MainCamera"), cam2 = MakeCamera("Cam2", 20);
		cam2.enabled = false;
		hud = MakeCamera("HudCamera", 100);

		// The HUD, seen by the HUD camera far above the level.
		GameObject stick = Make("JoyStick", -6, 97, 0);
		stick.AddComponent<BoxCollider>();
		stick.AddComponent<JoyStick>().cameraObject = hud.gameObject;
		GameObject sprite = Make("HudSprite", 3, 96, 0);
		sprite.transform.localScale = new Vector3(2, 1, 1);
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<MultiresolutionObject>();

		GameObject gamePlay = Make("GamePlay", 0, 0, 0);
		GamePlay play = gamePlay.AddComponent<GamePlay>();
		Objectives goals = gamePlay.AddComponent<Objectives>();
		GameObject dialog = Make("ObjectivesDialog", 0, 100, 0);
		goals.objectivesDialouge = dialog;
		GameObject[] places = new GameObject[8];
		for (int i = 0; i < 8; i++)
			places[i] = Make("place" + (i + 1), -7 + 2 * i, 1, 0, dialog);
		goals.place1 = places[0]; goals.place2 = places[1]; goals.place3 = places[2]; goals.place4 = places[3];
		goals.place5 = places[4]; goals.place6 = places[5]; goals.place7 = places[6]; goals.place8 = places[7];
		GameObject[] icons = new GameObject[8];
		string[] kinds = { "Zebra", "Box", "Sheep", "Elephant", "Dog", "Deer", "Hippo", "Barrel" };
		for (int i = 0; i < 8; i++)
		{
			// Each goal icon starts inactive inside the dialog, with a TextMesh child half a unit
			// below it.
			icons[i] = Make(kinds[i] + "Goal", 0, 3, 0, dialog, false);
			Make(kinds[i] + "GoalText", 0, -0.5f, 0, icons[i]).AddComponent<TextMesh>();
		}
		goals.zebraObjective = icons[0]; goals.boxObjective = icons[1]; goals.sheepObjective = icons[2];
		goals.elephantObjective = icons[3]; goals.dogObjective = icons[4]; goals.deerObjective = icons[5];
		goals.hipoObjective = icons[6]; goals.barrelObjective = icons[7];
		goals.playButton = Button("Play", 0, -2, dialog);
		// These HUD pieces start inactive and are not parented to the dialog.
		goals.helpButton = Button("Help", 7, 104, null, false);
		GameObject timer = Make("Timer", 0, 104, 0, null, false);
		timer.AddComponent<TextMesh>();
		timer.AddComponent<LevelTime>();
		goals.gameTimer = timer;
		// One Score object is shared by GamePlay and Objectives and carries the ScoreScript.
		goals.scoreObject = play.scoreObject = Make("Score", -7, 104, 0, null, false);
		goals.scoreObject.AddComponent<ScoreScript>();
		goals.timeObject = Make("TimeBar", 0, 104, 0, null, false);
		goals.scorebarobj = Make("ScoreBar", -7, 104, 0, null, false);
		goals.bar2 = Make("Bar2", 0, 103, 0, null, false);
		goals.pauseButton = Make("Pause", 8, 104, 0, null, false);
		// Pause has a collider but no DialogButton, so taps on it raise no button event.
		goals.pauseButton.AddComponent<BoxCollider>();
		goals.lifeBtn = Make("LifeButton", 8, 96, 0, null, false);
		goals.MapCameras = Make("MapCameras", 0, 0, 0, null, false);
		goals.pause_Dialog = Make("PauseDialog", 0, 100, -1, null, false);
		play.joyStick = stick;

		// The level: the gorilla, the hunter on its path, the snake and the targets.
		GameObject gorilla = Make("Gorilla", 0, 0, 0);
		// Placing the gorilla on layer 8 means an OverlapSphere mask of 1 << 8 finds it.
		gorilla.layer = LayerMask.NameToLayer("ShipsLayer_Hunter");
		gorilla.AddComponent<Gorrila>().joyStick = stick.GetComponent<JoyStick>();
		gorilla.AddComponent<GorrilaCollisionScript>();
		gorilla.AddComponent<Animation>();
		gorilla.AddComponent<BoxCollider>();

		GameObject path = Make("HunterPath", 0, 0, 20);
		// The nodes are local to the path at z 20, so in world space they sit at (5,0,20),
		// (5,0,25) and (0,0,25). The hunter starts at (0,0,20).
		Make("node1", 5, 0, 0, path);
		Make("node2", 5, 0, 5, path);
		Make("node3", 0, 0, 5, path);
		GameObject hunter = Make("Hunter", 0, 0, 20);
		hunter.tag = "hunt";
		HunterScript shooter = hunter.AddComponent<HunterScript>();
		hunter.AddComponent<Animation>();
		hunter.AddComponent<AudioSource>();
		hunter.AddComponent<BoxCollider>();
		Way_Points walk = hunter.AddComponent<Way_Points>();
		walk.pathWay = path.AddComponent<PathWay>();
		// With Way_Points disabled, the hunter stays put until a script enables it.
		walk.enabled = false;
		shooter.Gorrila_Object = gorilla;
		shooter.CamMain = main;
		shooter.Cam2 = cam2;
		shooter.fire = Clip("fire");
		shooter.maleScream = Clip("maleScream");
		// A prefab: an asset, not an object of the scene.
		shooter.Blood = new GameObject("Blood");
		// Blood stays out of Engine.objects, so it never wakes or updates but can still be copied
		// by Instantiate.
		Engine.objects.Remove(shooter.Blood);

		Make("snake_anim_fbx", -10, 0, 0).AddComponent<BoxCollider>();
		// Tag spellings are used as given. The counts make 19 targets: two of each animal, five
		// boxes and three barrels.
		string[] tags = { "zebra", "elephent", "sheep", "dog", "hippo", "deer", "box", "barrel" };
		int[] counts = { 2, 2, 2, 2, 2, 2, 5, 3 };
		for (int k = 0; k < tags.Length; k++)
			for (int n = 1; n <= counts[k]; n++)
			{
				// Each kind gets its own row: x = 10 + 3n and z = -20 + 5k. For example, zebra1 is
				// at (13, 0, -20) and barrel3 at (19, 0, 15).
				GameObject target = Make(tags[k] + n, 10 + 3 * n, 0, -20 + 5 * k);
				GameObject body = Make(tags[k] + n + "_body", 0, 0, 0, target);
				// The collider sits on the body, so a contact reports the body, which therefore
				// carries the same tag as its target.
				target.tag = body.tag = tags[k];
				body.AddComponent<BoxCollider>();
			}
	}
}

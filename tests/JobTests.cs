/*
 * Drives the program end to end through text commands handed to Host.Do, one job per test, then
 * checks scene objects, saved PlayerPrefs values, the loaded level name and what was printed to
 * standard output. Each test gets a new instance whose constructor calls Engine.Reset, zeroes the
 * static GamePlay.time_chek and redirects the console before any command runs. Parallel runs are
 * turned off because the tests share static state: Console, Application, Input and PlayerPrefs are
 * all static. The helpers look objects up by name through Host.Find and read their components,
 * positions, text and preferences.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of shared/JOBS.md played through the example's scenes and commands, then the rules the jobs rest on.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Collects all standard output of one test; Printed searches the whole of it, so a match may
	/// come from any earlier step of that test.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// time_chek is static, and while it is 1 the timer text stays put, as
		// LevelTimerTextAndPause shows, so it is cleared before each test.
		Engine.Reset();
		GamePlay.time_chek = 0;
		// Application.LoadLevel, OpenURL and Quit print to standard output and land here;
		// Debug.Log writes to standard error, which is thrown away unless a test swaps in its own
		// writer.
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
	}

	/// <summary>
	/// Commands run in the order given and each sees the state the earlier ones left, so a load
	/// must come before the clicks on its buttons.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Do(line);
	}

	static GameObject Find(string name) { return Host.Find(name); }
	static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	static string Pos(string name) { return Find(name).transform.position.ToString(); }
	static string Text(string name) { return Get<TextMesh>(name).text; }
	/// <summary>
	/// Returns the boxed value; the SortedDictionary indexer throws when the key was never set, so
	/// a missing preference fails the test instead of yielding a default as GetInt would.
	/// </summary>
	static object Pref(string key) { return PlayerPrefs.values[key]; }
	bool Printed(string text) { return output.ToString().Contains(text); }

	[Fact]
	public void PlayLoadsLevelSelection()
	{
		Do("load Main Menu", "click Play");
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Assert.True(Printed("sound: clickSound"));
	}

	[Fact]
	public void MoreAppsOpensTheStorePage()
	{
		Do("load Main Menu", "click MoreApps");
		Assert.True(Printed("open URL: https://play.google.com/store/apps/developer?id=Example+Games+Studio"));
		Assert.True(Printed("ad: more apps link asked for"));
	}

	[Fact]
	public void BackKeyOnAndroidOpensTheExitDialog()
	{
		// The platform is set before the load because the back key opens the exit dialog only on
		// Android, as the iphone case below shows.
		Do("platform android", "load Main Menu", "key escape");
		Assert.False(Get<DialogButton>("Play").enabled || Get<DialogButton>("MoreApps").enabled);
		Assert.False(Find("Play").activeInHierarchy || Find("MoreApps").activeInHierarchy);
		Assert.True(Find("ExitDialog").activeInHierarchy);
		Assert.True(Printed("ad: interstitial asked for"));
		Do("click No");
		Assert.True(Get<DialogButton>("Play").enabled && Find("Play").activeInHierarchy && Find("MoreApps").activeInHierarchy);
		Assert.False(Find("ExitDialog").activeInHierarchy);
		Do("key escape", "click Yes");
		Assert.True(Get<DialogButton>("MoreApps").enabled);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void BackKeyOffAndroidAndDisabledButtonsDoNothing()
	{
		Do("platform iphone", "load Main Menu", "key escape");
		Assert.False(Find("ExitDialog").activeInHierarchy);
		// A DialogButton disabled by hand ignores the click, so the level stays Main Menu.
		Get<DialogButton>("Play").enabled = false;
		Do("click Play");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuStartPlaysTheHorseAndAsksForAds()
	{
		// Waiting 3.9 s and then 0.2 s pins the horse sound between 3.9 and 4.1 seconds after the
		// menu loads.
		Do("platform iphone", "load Main Menu", "wait 3.9");
		Assert.False(Printed("HorseSound"));
		Do("wait 0.2");
		Assert.True(Printed("sound: HorseSound"));
		Assert.False(Find("restore").activeInHierarchy);
		Assert.Equal(0, Pref("Fail_ads"));
		Assert.True(Printed("ad: banner asked for") && Printed("ad: video ad asked for"));
	}

	[Fact]
	public void LevelGoalsShowUntilPlay()
	{
		Do("level 4", "wait 0.1");
		// Level 4 wants one elephant, one dog and five boxes, the box goal sits at place3, and an
		// unused goal such as ZebraGoal stays hidden.
		Assert.Equal(new[] { "x1", "x1", "x5" }, new[] { Text("ElephantGoalText"), Text("DogGoalText"), Text("BoxGoalText") });
		Assert.Equal(Pos("place3"), Pos("BoxGoal"));
		Assert.False(Find("ZebraGoal").activeInHierarchy);
		Assert.False(Get<JoyStick>("JoyStick").joystickEnabled);
		Do("click Play");
		Assert.False(Find("ObjectivesDialog").activeInHierarchy);
		Assert.True(Find("Timer").activeInHierarchy && Find("Score").activeInHierarchy && Find("Help").activeInHierarchy);
		Assert.True(Get<JoyStick>("JoyStick").joystickEnabled);
		Do("level 0", "wait 0.1");
		Assert.True(Find("Timer").activeInHierarchy);
		Assert.False(Find("Help").activeInHierarchy);
	}

	[Fact]
	public void HittingEveryTargetCompletesTheLevel()
	{
		// The second hit on zebra1_body does not lower zebraCount again: it still reads 1 until
		// zebra2 is hit.
		Do("level 5", "click Play", "collide Gorilla zebra1_body", "collide Gorilla zebra1_body");
		Assert.Equal(1, Get<Objectives>("GamePlay").zebraCount);
		// A score of 40 set just before the last target is what gets saved as Earning when the
		// level completes.
		Get<ScoreScript>("Score").score = 40;
		Do("collide Gorilla zebra2_body", "collide Gorilla elephent1_body", "wait 0.1");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("LevelComplete", Pref("GameOver"));
		Assert.Equal(40, Pref("Earning"));
	}

	[Fact]
	public void GoalCountsKeepTheirRules()
	{
		Do("level 1", "click Play");
		// Retagging zebra1 as lion stops its hit from counting, and the sheep hit drives
		// sheepCount from 0 to -1.
		Find("zebra1").tag = "lion";
		Do("collide Gorilla zebra1_body", "collide Gorilla sheep1_body");
		Objectives goals = Get<Objectives>("GamePlay");
		Assert.Equal(1, goals.zebraCount);
		Assert.Equal(-1, goals.sheepCount);
		Do("collide Gorilla zebra2_body");
		// Level 1 wants three boxes, as the 1/3 in the help test shows, yet five hits leave
		// boxCount at 0, not -2.
		for (int n = 1; n <= 5; n++)
			Do("collide Gorilla box" + n + "_body");
		Assert.Equal(new[] { 0, 0 }, new[] { goals.zebraCount, goals.boxCount });
		Do("level 9", "wait 0.1");
		Assert.Equal(Pos("place5"), Pos("HippoGoal"));
		Do("level 0", "wait 1");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void HelpShowsProgressAndStopsTheJoystick()
	{
		Do("level 1", "click Play", "collide Gorilla box1_body", "click Help");
		Assert.True(Find("ObjectivesDialog").activeInHierarchy);
		// Progress reads hits over goal: one of three boxes, none of one zebra.
		Assert.Equal("1/3", Text("BoxGoalText"));
		Assert.Equal("0/1", Text("ZebraGoalText"));
		Assert.False(Get<JoyStick>("JoyStick").joystickEnabled);
		Do("click Play");
		// With the pause dialog open, Help does not bring up the objectives.
		Find("PauseDialog").SetActive(true);
		Do("click Help");
		Assert.False(Find("ObjectivesDialog").activeInHierarchy);
	}

	[Fact]
	public void LevelTimerRunsOutToTimeUp()
	{
		Do("level 1", "click Play");
		// Level 1 saves 100 seconds but shows 1:39, and it ends between 99.8 and 100 seconds of
		// waiting.
		Assert.Equal(100, Pref("Time"));
		Assert.Equal("1:39", Text("Timer"));
		Do("wait 99.8");
		Assert.Equal("Game", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("TimeUp", Pref("GameOver"));
	}

	[Fact]
	public void LevelTimerTextAndPause()
	{
		Do("level 5", "click Play");
		// Seconds show without a leading zero and minutes drop out below one minute; the 70 s wait
		// with time_chek at 1 leaves 2:4, and 65 s more brings it to 59.
		Assert.Equal("2:4", Text("Timer"));
		GamePlay.time_chek = 1;
		Do("wait 70");
		Assert.Equal("2:4", Text("Timer"));
		GamePlay.time_chek = 0;
		Do("wait 65");
		Assert.Equal("59", Text("Timer"));
	}

	[Fact]
	public void LevelTimerTableEdges()
	{
		Do("level 0", "wait 0.1");
		// Level 0 gets 2000 seconds; level -1 gets 0 and goes straight to Game Over with TimeUp.
		Assert.Equal(2000, Pref("Time"));
		Do("level -1", "wait 0.1");
		Assert.Equal(0, Pref("Time"));
		Assert.Equal("TimeUp", Pref("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void JoystickDragMovesTheGorilla()
	{
		// A 300 pixel drag moves the stick only from y 97 to 100, and GetPosition reports 1.5;
		// after one second the gorilla stands at z 7.75, and release returns the stick to its rest
		// point.
		Do("level 0", "drag JoyStick 0 300");
		Assert.Equal("(-6.00, 100.00, 0.00)", Pos("JoyStick"));
		Assert.Equal(1.5f, Get<JoyStick>("JoyStick").GetPosition().y, 3);
		Do("wait 1");
		Assert.Equal("(0.00, 0.00, 7.75)", Pos("Gorilla"));
		Do("release");
		Assert.Equal("(-6.00, 97.00, 0.00)", Pos("JoyStick"));
	}

	[Fact]
	public void JoystickTakesOnlyTouchesThatBeginOnItWhileEnabled()
	{
		// A drag starting on Pause leaves the stick at rest, a 108 pixel drag on it moves it 1.5
		// in x, and after a reload without Play the disabled joystick ignores drags.
		Do("platform android", "level 1", "click Play", "drag Pause -300 0");
		Assert.Equal("(-6.00, 97.00, 0.00)", Pos("JoyStick"));
		Do("release", "drag JoyStick 108 0");
		Assert.Equal("(-4.50, 97.00, 0.00)", Pos("JoyStick"));
		Do("release", "level 1", "drag JoyStick 0 300");
		Assert.Equal("(-6.00, 97.00, 0.00)", Pos("JoyStick"));
	}

	[Fact]
	public void HunterShootsTheGorillaWithinElevenUnits()
	{
		// Debug.Log goes to standard error, so capturing it here lets the end of the test count
		// the 8Seconds lines.
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Do("level 1");
		Find("Gorilla").transform.position = new Vector3(0, 0, 10);
		// The shot lands between 3.9 and 4.1 seconds, switching to Cam2 and disabling the
		// gorilla's script and collider.
		Do("wait 3.9");
		Assert.True(Get<Camera>("MainCamera").enabled);
		Do("wait 0.2");
		Assert.True(Get<Camera>("Cam2").enabled);
		Assert.False(Get<Camera>("MainCamera").enabled || Get<Gorrila>("Gorilla").enabled || Get<BoxCollider>("Gorilla").enabled);
		Assert.Equal("death", Get<Animation>("Gorilla").playing);
		Assert.True(Printed("sound: fire"));
		Assert.NotNull(Find("Blood(Clone)"));
		Do("wait 1");
		Assert.Null(Find("Blood(Clone)"));
		Assert.Equal("Run", Get<Animation>("Hunter").playing);
		Assert.NotEqual("(0.00, 0.00, 20.00)", Pos("Hunter"));
		Do("wait 4.5");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("over", Pref("GameOver"));
		// One attack loop, not one a frame: it fires at 4 s and 8 s before Game Over loads.
		Assert.Equal(2, log.ToString().Split("8Seconds").Length - 1);
	}

	[Fact]
	public void HunterHoldsFireFarAwayAndOnlyTheSnakeKillsAHuntTaggedHunter()
	{
		Do("level 1");
		// With the gorilla at z 7, neither the direct hit nor the snake hit after the tag is
		// removed brings a shot or a scream within five seconds.
		Find("Gorilla").transform.position = new Vector3(0, 0, 7);
		Do("collide Hunter Gorilla");
		Find("Hunter").tag = "Untagged";
		Do("collide Hunter snake_anim_fbx", "wait 5");
		Assert.False(Printed("sound: fire") || Printed("sound: maleScream"));
		Assert.True(Get<Camera>("MainCamera").enabled);
	}

	[Fact]
	public void SnakeKillsTheHunterBeforeItShoots()
	{
		Do("level 1");
		Find("Gorilla").transform.position = new Vector3(0, 0, 10);
		// A snake hit at one second beats the 4 s shot; about three seconds later the main camera
		// and gorilla control return, and no shot follows.
		Do("wait 1", "collide Hunter snake_anim_fbx");
		Assert.True(Get<Camera>("Cam2").enabled);
		Assert.False(Get<Gorrila>("Gorilla").enabled);
		Assert.Equal("attack", Get<Animation>("Gorilla").playing);
		Assert.Equal("Daying_on_belt", Get<Animation>("Hunter").playing);
		Assert.Equal(0.1f, Get<Animation>("Hunter")["Daying_on_belt"].speed);
		Assert.True(Printed("sound: maleScream"));
		Do("wait 3.1");
		Assert.True(Get<Camera>("MainCamera").enabled && Get<Gorrila>("Gorilla").enabled);
		Do("wait 3");
		Assert.False(Printed("sound: fire"));
	}

	[Fact]
	public void HudSpriteStretchesWithTheScreenWidth()
	{
		Do("load Game", "wait 0.1");
		Assert.Equal("(3.20, 96.00, 0.00)", Pos("HudSprite"));
		// The expected values follow a factor of 0.6 times 1280/720: a scale x of about 2.133, and
		// about -4.667 for place1's x.
		Assert.Equal(2 * 0.6f * 1280 / 720, Find("HudSprite").transform.localScale.x, 3);
		MultiresolutionObject.MultiScaleX(Find("place1"));
		Assert.Equal(-7 * 0.6f * 1280 / 720, Find("place1").transform.localPosition.x, 3);
	}

	[Fact]
	public void PathTakesItsChildrenAsNodes()
	{
		Do("load Game", "wait 0.1");
		// HunterPath takes its children as nodes, in order node1 to node3.
		Assert.Equal(new[] { "node1", "node2", "node3" }, Get<PathWay>("HunterPath").nodes.Select(n => n.name));
	}
}

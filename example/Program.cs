// The example host: does the engine's part for the game's scripts. It builds a scene, runs its frames at 30 a
// second and passes in the player's commands, one a line, from standard input (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Screen position of the simulated finger or mouse. Press sets it from an object, drag moves
	/// it, and it is kept between commands, so a later "release" ends at the last dragged spot.
	/// </summary>
	static Vector3 pointer;

	public static void Main(string[] args)
	{
		// Arguments are joined with spaces, so a two-word scene name can be passed unquoted, as in
		// "Main Menu". With no arguments the main menu is loaded.
		Load(args.Length > 0 ? string.Join(" ", args) : "Main Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	public static GameObject Find(string name)
	{
		// Engine.objects also holds inactive objects, so those can be found by name. With
		// duplicate names, the first one created wins.
		GameObject o = Engine.objects.FirstOrDefault(g => g.name == name);
		if (o == null)
			Console.WriteLine("no object named " + name);
		return o;
	}

	static void Load(string scene)
	{
		// The old scene is unloaded before the name is checked, so its scripts get OnDisable. An
		// unknown name therefore leaves no scene at all.
		Engine.Unload();
		if (scene == "Game")
			Scenes.Game();
		else if (scene == "Main Menu")
			Scenes.MainMenu();
		else
		{
			Console.WriteLine("no scene named " + scene);
			return;
		}
		Application.loadedLevelName = scene;
		Console.WriteLine("scene built: " + scene);
	}

	/// <summary>Runs frames of 1/30 s; a press, a release or a key lasts one frame.</summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// After each frame, the one-frame inputs are cleared: the mouse edges, the key, and
			// ended touches. Any remaining touch becomes Stationary, so scripts see Began only
			// once.
			Engine.Frame(1f / 30);
			Input.mouseDown = Input.mouseUp = false;
			Input.keyUp = null;
			Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int t = 0; t < Input.touches.Count; t++)
				Input.touches[t] = new Touch { position = Input.touches[t].position, phase = TouchPhase.Stationary };
		}
	}

	/// <summary>The finger (on Android or iPhone) or the mouse at the pointer for one frame.</summary>
	static void Point(TouchPhase phase)
	{
		if (Application.platform == RuntimePlatform.LinuxPlayer)
		{
			Input.mousePosition = pointer;
			Input.mouseDown = phase == TouchPhase.Began;
			// The button counts as held through Began and Moved frames and is let go only on
			// Ended.
			Input.mouseHeld = phase != TouchPhase.Ended;
			Input.mouseUp = phase == TouchPhase.Ended;
		}
		else
		{
			// On the mobile platforms there is at most one touch, replaced on each pointer action.
			Input.touches.Clear();
			Input.touches.Add(new Touch { position = new Vector2(pointer.x, pointer.y), phase = phase });
		}
		Frames(1);
	}

	static bool Press(string name)
	{
		GameObject o = Find(name);
		if (o == null)
			return false;
		// The object's world position is projected through the HUD camera to screen pixels.
		// Buttons in both scenes are tapped through that camera.
		pointer = Scenes.hud.WorldToScreenPoint(o.transform.position);
		Point(TouchPhase.Began);
		return true;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public static void Do(string line)
	{
		// Empty entries are dropped, so a blank or all-space line is ignored.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// A missing argument (IndexOutOfRange on w[1]) or a bad number (FormatException) falls
		// through to the "unknown command" message.
		try
		{
			if (w.Length == 0 || Run(w))
				return;
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
		}
		Console.WriteLine("unknown command: " + line);
	}

	static bool Run(string[] w)
	{
		switch (w[0])
		{
		case "wait":
			// Seconds become frames at 30 a second, rounded. "wait 0.5" gives 15 frames and "wait
			// 0.01" gives 0.
			Frames((int)Math.Round(Number(w[1]) * 30));
			return true;
		case "click":
			// A click takes two frames: a press over the object, then a release at the same point.
			// An unknown name prints Find's message, yet the command still counts as known.
			if (Press(w[1]))
				Point(TouchPhase.Ended);
			return true;
		case "drag":
			if (Press(w[1]))
			{
				// The offset is in screen pixels. The finger is left down, so a later "release"
				// ends the drag.
				pointer = pointer + new Vector3(Number(w[2]), Number(w[3]), 0);
				Point(TouchPhase.Moved);
			}
			return true;
		case "release":
			Point(TouchPhase.Ended);
			return true;
		case "key":
			// Escape is the only key recognised. Its keyUp lasts one frame.
			if (w[1] != "escape")
				return false;
			Input.keyUp = KeyCode.Escape;
			Frames(1);
			return true;
		case "platform":
			// The word's position in this list is cast to RuntimePlatform. Any other word makes
			// the command unknown.
			int platform = Array.IndexOf(new[] { "desktop", "android", "iphone" }, w[1]);
			if (platform >= 0)
				Application.platform = (RuntimePlatform)platform;
			return platform >= 0;
		case "level":
			// The level is stored before Game is built, so scripts reading "Level" from
			// PlayerPrefs see the new value.
			PlayerPrefs.SetInt("Level", int.Parse(w[1]));
			Load("Game");
			return true;
		case "load":
			// The remaining words are rejoined, so "load Main Menu" names the two-word scene.
			Load(string.Join(" ", w.Skip(1)));
			return true;
		case "collide":
			GameObject a = Find(w[1]), b = Find(w[2]);
			if (a != null && b != null)
			{
				// Each side gets the other's collider, as one physics contact would report it to
				// both objects.
				a.SendMessage("OnCollisionEnter", new Collision { collider = b.GetComponent<Collider>() });
				b.SendMessage("OnCollisionEnter", new Collision { collider = a.GetComponent<Collider>() });
			}
			return true;
		case "show":
			// "prefs" is taken before any object lookup, so an object named prefs cannot be shown.
			if (w[1] == "prefs")
			{
				foreach (var pref in PlayerPrefs.values)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				return true;
			}
			Show(Find(w[1]));
			return true;
		}
		return false;
	}

	static void Show(GameObject o)
	{
		if (o == null)
			return;
		string text = o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", position " + o.transform.position
			+ ", scale " + o.transform.localScale;
		if (o.GetComponent<TextMesh>() != null)
			text += ", text \"" + o.GetComponent<TextMesh>().text + "\"";
		if (o.animation != null && o.animation.playing != null)
			text += ", playing " + o.animation.playing + " at speed " + o.animation[o.animation.playing].speed;
		// The search reaches children, so the filter keeps only this object's own Behaviours.
		// Transform and TextMesh are not Behaviours and are shown separately or not at all.
		foreach (Behaviour part in o.GetComponentsInChildren<Behaviour>().Where(c => c.gameObject == o))
			text += ", " + part.GetType().Name + (part.enabled ? " on" : " off");
		Console.WriteLine(text);
	}
}

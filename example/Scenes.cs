// The scenes that the scripts load, holding just the objects, names, tags, children and inspector values
// that the scripts look up or use. Positions of GUITextures are in viewport space (0 to 1), insets in
// pixels; what waits to be called in starts off screen.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Level and LevelFailed both create these four empty objects with the same names, so a script
	/// that finds them by name works in either scene.
	/// </summary>
	static readonly string[] Controls = { "Left", "Accel", "Right", "Basetexture" };

	/// <summary>
	/// Picks the builder by exact, case-sensitive name. For example, "LEVEL3" gives Substring(5)
	/// "3" and then Level(3). A name that matches none builds nothing, and "LEVEL" followed by a
	/// non-number makes int.Parse throw.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "Menu") new GameObject("GSConfig").AddComponent<GSConfig>();
		else if (name == "LevelFailed") LevelFailed();
		else if (name == "Levelcomplete") LevelComplete();
		else if (name.StartsWith("LEVEL")) Level(int.Parse(name.Substring(5)));
	}

	static void Level(int number)
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("gameConfigs").AddComponent<gameConfigs>();
		var train = new GameObject("Train") { tag = "Playerbody" };
		train.AddComponent<Move>();
		train.AddComponent<crashcheck>();
		var lights = train.AddComponent<HeadLights>();
		// The headlight child starts inactive; the Lights button turns it on and off through
		// HeadLights.
		lights.headLights = Child("Headlights", train.transform);
		lights.headLights.SetActive(false);
		new GameObject("Goods").AddComponent<Goodstransfer>().goodsposition = new Vector3(0, 0, 50);
		foreach (string control in Controls) new GameObject(control);
		new GameObject("Controls");
		new GameObject("Controllersetup");
		Texture("Controller", 0.65f, 0.05f, 150, 150);
		var pause = new GameObject("Pausesetup").transform;
		Texture("PauseBg", 0, 0, 1280, 720, pause);
		Texture("PauseBox", 0.3f, 0.15f, 500, 500, pause);
		// The pause items sit at y -1.5, below the viewport, as children of Pausesetup, which
		// Leveltarget receives as pausesetup.
		foreach (string item in new[] { "PauseTitle", "PauseHome", "PauseMoregames", "PauseRestart", "Sound", "Close" })
			Texture(item, 0.42f, -1.5f, 200, 60, pause);

		var target = new GameObject("Leveltarget").AddComponent<Leveltarget>();
		// Level 2 asks for two finishes, and every other level for one.
		target.count = number == 2 ? 2 : 1;
		target.Timeseconds = 60;
		target.Levelscore = 100;
		target.pausesetup = pause;
		target.speedoMeterObj = new GameObject("Speedometer");
		target.speedoMeter = Child("Needle", target.speedoMeterObj.transform);
		// The three cab buttons stand at the left edge, 0.12 apart, from y 0.5 down to 0.26.
		target.lightsBtn = Texture("Lights", 0.02f, 0.5f, 100, 60);
		target.hornBtn = Texture("Horn", 0.02f, 0.38f, 100, 60);
		target.bellBtn = Texture("Bell", 0.02f, 0.26f, 100, 60);
		target.bellSound1 = Clip("bell", 3);
		target.hornSound1 = Clip("horn 1", 2);
		target.hornSound2 = Clip("horn 2", 2);
		target.hornSound = Clip("cab horn", 1);
		target.bellSound = Clip("cab bell", 1);

		if (number == 1)
		{
			new GameObject("Hints").AddComponent<tweenTexture>();
			// Only level 1 gets these tutorial hints. Speedlever starts off screen at x 10, while
			// the fingers and Brake start inside the viewport.
			Texture("Speedlever", 10, 0.4f, 150, 100);
			Texture("Finger", 0.35f, 0.3f, 80, 80);
			Texture("Brake", 0.8f, 0.1f, 150, 100);
			Texture("Finger1", 0.85f, 0.25f, 80, 80);
		}
		if (number == 2)
		{
			// The hints of levels 2 and 3 start at full alpha.
			Texture("Turntrack", 0.3f, 0.4f, 150, 100).color.a = 1;
			Texture("Finger", 0.35f, 0.3f, 80, 80).color.a = 1;
		}
		if (number == 3) Texture("Traintrack", 0.3f, 0.4f, 150, 100).color.a = 1;
	}

	static void LevelComplete()
	{
		new GameObject("gameConfigs").AddComponent<gameConfigs>();
		var screen = new GameObject("Levelcomplete");
		screen.AddComponent<AudioSource>().clip = Clip("win", 2);
		var complete = screen.AddComponent<Levelcomplete>();
		// Everything that moves in belongs to Levelgroup. The popup and buttons wait below at y
		// -1, and Gametext and Runrun3d2 wait above at y 2.
		var group = complete.Levelgroup = new GameObject("Levelgroup").transform;
		Texture("Bg", 0, 0, 1280, 720, group);
		Texture("Scorepopup", 0.3f, -1, 500, 450, group);
		Texture("Gametext", 0.35f, 2, 400, 80, group);
		Texture("Next", 0.6f, -1, 150, 60, group);
		Texture("Share", 0.45f, -1, 150, 60, group);
		Texture("Restart", 0.3f, -1, 150, 60, group);
		complete.runrun3d2Gui = Texture("Runrun3d2", 0.4f, 2, 200, 60, group);
		complete.VideoBtn = new GameObject("VideoBtn");
		// VideoBtn starts inactive, so GameObject.Find misses it until it is shown.
		complete.VideoBtn.SetActive(false);
		foreach (string text in new[] { "Levelscore", "Totalscore", "Cash" })
			new GameObject(text).AddComponent<GUIText>().transform.position = new Vector3(-1, 0.5f, 0);
	}

	static void LevelFailed()
	{
		foreach (string control in Controls) new GameObject(control);
		var screen = new GameObject("Levelfail");
		Texture("Bg", 0, 0, 1280, 720, screen.transform);
		Texture("Box", 0.3f, 0.15f, 500, 500, screen.transform);
		foreach (string item in new[] { "Title", "Home", "Moregames", "Restart" })
			Texture(item, 0.42f, -1.5f, 200, 60, screen.transform);
		screen.AddComponent<Levelfail>();
	}

	static GameObject Child(string name, Transform parent)
	{
		// Makes a named object under parent, or at the root when parent is null.
		var child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	/// <summary>
	/// Sets x and y in viewport space and a pixel inset anchored at 0, 0 with the given size; for
	/// example, Bg covers 1280 by 720.
	/// </summary>
	static GUITexture Texture(string name, float x, float y, float width, float height, Transform parent = null)
	{
		var texture = Child(name, parent).AddComponent<GUITexture>();
		texture.transform.position = new Vector3(x, y, 0);
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	/// <summary>
	/// Sets only a name and a length in seconds.
	/// </summary>
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
}

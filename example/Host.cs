// The example host: does the Unity player's part. It loads a scene, then reads commands from standard
// input and runs frames at 60 per second through the engine stand-in.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "LEVEL1");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(string scene)
	{
		Engine.buildScene = Scenes.Build;
		Engine.Load(scene);
	}

	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait")
		{
			for (int frame = (int)Math.Round(Number(words[1]) * 60); frame > 0; frame--) Engine.Frame(1f / 60);
		}
		else if (words.Length == 2 && words[0] == "click")
		{
			Rect? rect = GameObject.Find(words[1])?.GetComponent<GUITexture>()?.GetScreenRect();
			if (rect is Rect r) Click(r.x + r.width / 2, r.y + r.height / 2);
			else Console.WriteLine("No " + words[1] + " here");
		}
		else if (words.Length == 3 && words[0] == "click") Click(Number(words[1]), Number(words[2]));
		else if (words.Length == 1 && words[0] == "finish")
		{
			// The engine's trigger at the station, which no scene here has.
			Move.finishcount++;
			Leveltarget.mee.Checklevelcomplete();
		}
		else if (words.Length > 0) Console.WriteLine("Commands: wait S, click NAME, click X Y, finish");
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Click(float x, float y)
	{
		Engine.Click(new Vector3(x, y, 0));
		Engine.Frame(1f / 60);
	}
}

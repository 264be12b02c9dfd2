using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh run: nothing stored, normal time, signed out, no ad ready. Scenes and
// commands go through the example host; Printed gives what was printed since it was last asked.
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Move.Speed = 0;
		LevelSelection.clickedLevel = 0;
		Menu.Trainnumber = 0;
		PlayGameServices.signOut();
		PlayGameServices.signInFails = false;
		Advertisement.ready = false;
		Console.SetOut(output);
	}

	protected string Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
		return Printed();
	}

	protected string Printed()
	{
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static GUITexture Texture(string name) => GameObject.Find(name).GetComponent<GUITexture>();

	public void Dispose() => Console.SetOut(console);
}

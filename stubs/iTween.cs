// Replacement for iTween (the tweening library): MoveTo moves the x or y that the hash names to its
// value, FadeTo a GUITexture's alpha, over "time" seconds after "delay", in scaled time, linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string property;
	float from, to, time, delay, elapsed;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (string axis in new[] { "x", "y" })
			if (args.ContainsKey(axis)) Launch(target, axis, args);
	}

	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "alpha", args);

	static void Launch(GameObject target, string property, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.property = property;
		tween.to = Convert.ToSingle(args[property]);
		tween.time = Convert.ToSingle(args["time"] ?? 1);
		tween.delay = Convert.ToSingle(args["delay"] ?? 0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) from = Value;
		running = true;
		float done = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		Value = from + (to - from) * done;
		if (done >= 1) enabled = false;
	}

	float Value
	{
		get => property == "x" ? transform.position.x : property == "y" ? transform.position.y : GetComponent<GUITexture>().color.a;
		set
		{
			if (property == "x") transform.position.x = value;
			else if (property == "y") transform.position.y = value;
			else GetComponent<GUITexture>().color.a = value;
		}
	}
}

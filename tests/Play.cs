using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene, nothing saved and the shared values as the game starts them,
/// and plays its steps through the example's scenes.
/// </summary>
public abstract class Play
{
	static readonly FieldInfo[] svFields = typeof(StaticVariables).GetFields();
	static readonly object[] svStart = svFields.Select(f => f.GetValue(null)).ToArray();
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Engine.Unload();
		for(int i = 0; i < svFields.Length; i++)
		{
			svFields[i].SetValue(null, svStart[i]);
		}
		PlayerPrefs.values.Clear();
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Screen.width = 1280;
		Screen.height = 800;
		Application.loadedLevelName = null;
		Console.SetOut(log);
	}

	/// <summary>
	/// Loads the scene named first and plays the steps after it.
	/// </summary>
	protected static void Steps(string scene, params string[] steps)
	{
		Scenes.Load(scene);
		Then(steps);
	}

	protected static void Then(params string[] steps)
	{
		foreach(string step in steps)
		{
			Scenes.Step(step);
		}
	}

	protected static GameObject Obj(string name) { return Scenes.Find(name); }
	protected static bool Shown(string name) { return Scenes.Find(name).activeSelf; }
	protected static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }

	/// <summary>
	/// How many times the line was printed.
	/// </summary>
	protected int Logged(string line)
	{
		return log.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 0.01f, "expected " + expected + ", got " + actual);
	}
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Every test shares the engine's one scene and the scripts' statics, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level as a fresh player process would: the scripts' statics as at load, a new scene.</summary>
static class Play
{
	public static StringWriter Log;

	static readonly (FieldInfo field, object value)[] initial = typeof(LivesKeeper).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	public static Level Start(char kind, int seed = 1)
	{
		foreach ((FieldInfo field, object value) in initial) field.SetValue(null, value);
		UnityEngine.Random.seed = seed;
		Console.SetError(Log = new StringWriter());
		return new Level(kind);
	}

	/// <summary>The exceptions that scripts threw, as the engine wrote them to standard error.</summary>
	public static string[] Errors() => Log.ToString().Split('\n').Where(l => l.Contains("Exception")).ToArray();

	/// <summary>Places a clone of one of the level's prefabs in the scene, as a spawner would.</summary>
	public static GameObject Spawn(Level level, string prefab, float x, float y) =>
		(GameObject)UnityEngine.Object.Instantiate(level.Prefabs[prefab], new Vector3(x, y, 0), Quaternion.identity);
}

static class Scene
{
	/// <summary>The live clones of a prefab.</summary>
	public static GameObject[] Clones(string prefab) =>
		EngineLoop.SceneObjects().Where(g => g.name == prefab + "(Clone)").ToArray();

	/// <summary>The named child of an object.</summary>
	public static GameObject Child(GameObject parent, string name) =>
		EngineLoop.SceneObjects().First(g => g.name == name && g.transform.parent == parent.transform);

	/// <summary>Runs the level to the ship's arrival (5 s of GET READY).</summary>
	public static GameObject Ready(Level level)
	{
		level.Run(5.1f);
		return level.Ship();
	}

	/// <summary>Runs the level past the first ship's 5 s of stealth.</summary>
	public static GameObject Vulnerable(Level level)
	{
		level.Run(10.2f);
		return level.Ship();
	}

	/// <summary>Holds key b for one frame: takes the offered power-up.</summary>
	public static void Take(Level level)
	{
		Input.SetKey("b", true);
		level.Run(EngineLoop.Step);
		Input.SetKey("b", false);
	}
}

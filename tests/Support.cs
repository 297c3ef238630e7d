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

	public static Level Start(char kind, int seed = 1)
	{
		foreach (Type type in typeof(LivesKeeper).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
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

// Stand-in for the Unity engine's services (Time, Input, Random, Debug, Application, Physics) and its
// built-in components (colliders, audio, particles, renderer), which make no sound or picture.
// Part of the plain engine stand-in: see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();

		/// <summary>Set by play/: the device's accelerometer reading.</summary>
		public static Vector3 acceleration { get; set; }

		/// <summary>Whether the key of that Unity name ("b", "escape") is held.</summary>
		public static bool GetKey(string name) => held.Contains(name);

		/// <summary>Set by play/: holds or releases a key.</summary>
		public static void SetKey(string name, bool down)
		{
			if (down) held.Add(name); else held.Remove(name);
		}

		internal static void Clear()
		{
			held.Clear();
			acceleration = Vector3.zero;
		}
	}

	public static class Random
	{
		static int currentSeed = Environment.TickCount;
		static System.Random generator = new System.Random(currentSeed);

		public static int seed
		{
			get => currentSeed;
			set { currentSeed = value; generator = new System.Random(value); }
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);

		/// <summary>An int from min (included) to max (excluded); min when they are equal.</summary>
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Application
	{
		/// <summary>Ends the running level at the end of the frame; EngineLoop.LoadedLevel names the next.</summary>
		public static void LoadLevel(string name) => EngineLoop.LoadLevel(name);
		public static void Quit() => EngineLoop.QuitRequested = true;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) =>
			EngineLoop.Raycast(origin, direction, out hitInfo, maxDistance);
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}
}

// Stand-in for the Unity engine's services and asset types (4.x API): time, input, saved
// preferences, logging, level loading, the screen, GUI elements, physics bodies and sound. Only the
// members the game's scripts call; nothing is drawn or played, a played clip is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Frame time; deltaTime and the clock of Invoke and coroutines are scaled by timeScale.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		internal static double clock;

		internal static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			clock += deltaTime;
			realtimeSinceStartup += seconds;
		}
	}

	public enum KeyCode { None, Q }

	/// <summary>
	/// What the player pressed this frame; the host sets it before a frame, the frame clears it.
	/// </summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	/// <summary>
	/// Saved values, kept in memory across scene loads.
	/// </summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// LoadLevel records the level asked for; the host loads it.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A GUI image, placed by its object's viewport position (0..1) and its pixel inset.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}

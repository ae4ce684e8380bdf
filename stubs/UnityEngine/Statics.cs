// Stands in for the Unity engine: its static services (input, screen, application, time, saved
// settings, log, gizmos, physics queries) and small value types. What a device or the physics
// would supply, the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { Escape }
	public enum RuntimePlatform { WindowsPlayer, Android }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>Touches and a key press last one frame; axes, tilt and the mouse hold.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static Vector3 acceleration, mousePosition;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The host builds the level at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => Engine.quit = true;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	/// <summary>A frame lasts 0.02 s of real time; deltaTime is that scaled.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => 0.02f * timeScale;
	}

	/// <summary>Saved settings, kept in memory: unset keys read 0 or "".</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 center, float radius) => Debug.Log("sphere " + center + " " + radius + " " + color);
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	/// <summary>The ground is the plane y = 0, and nothing else is hit.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			Vector3 d = direction.normalized;
			float along = d.y == 0 ? -1 : -origin.y / d.y;
			hitInfo = new RaycastHit { point = origin + d * along };
			return along >= 0 && along <= distance;
		}
	}
}

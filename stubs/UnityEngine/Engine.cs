// Stand-in for the Unity engine (UnityEngine): values, time, input, the cameras and physics queries,
// saved data and the device. There is no geometry: a tap is aimed at one object (Input.Tap), and the
// physics queries report that object when it is active and its collider is enabled.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		/// <summary>
		/// Neither this nor Color.Lerp clamps t in this stub, so a t outside 0 to 1 extrapolates.
		/// Unity clamps it.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

		/// <summary>
		/// This is an exact comparison, whereas Unity treats nearly equal colours as equal.
		/// </summary>
		public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=(Color p, Color q) { return !(p == q); }
		public override bool Equals(object other) { return other is Color c && this == c; }

		public static Color Lerp(Color p, Color q, float t)
		{
			return new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Time
	{
		/// <summary>Fixed step of the simulated frame.</summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static bool show = true;
		public static void Log(object message) { if(show) Console.WriteLine("[log] " + message); }
		public static void LogWarning(object message) { if(show) Console.WriteLine("[warning] " + message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("[device] open URL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Settable here and fixed at 750×1334, unlike Unity's read-only real display size. The
		/// ratio of 1.78 makes DeviceInfo.IsTablet false.
		/// </summary>
		public static int width = 750;
		public static int height = 1334;
	}

	public static class Input
	{
		static GameObject target;
		static bool down;

		/// <summary>
		/// Always zero here, unlike Unity, which reports the pointer's position.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		/// <summary>A finger on this object: the next frame reports the button down and aims the physics queries at it.</summary>
		public static void Tap(GameObject obj)
		{
			target = obj;
			down = true;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		internal static GameObject Aimed() { return down ? target : null; }

		internal static void EndFrame()
		{
			down = false;
			target = null;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first object that has a Camera. Unity looks for an enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Player.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = ScreenToWorldPoint(position) }; }

		// A fixed scale of 100 pixels to a unit around the centre of the screen.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - Screen.width / 2f) / 100f, (position.y - Screen.height / 2f) / 100f, 0) + transform.position;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = position - transform.position;
			return new Vector3(local.x * 100f + Screen.width / 2f, local.y * 100f + Screen.height / 2f, 0);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float max_distance)
		{
			GameObject obj = Input.Aimed();
			Collider col = obj == null ? null : obj.GetComponent<Collider>();
			hit = new RaycastHit { transform = col != null && col.enabled && obj.activeInHierarchy ? obj.transform : null };
			return hit.transform != null;
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector3 point)
		{
			GameObject obj = Input.Aimed();
			Collider2D col = obj == null ? null : obj.GetComponent<Collider2D>();
			return col != null && col.enabled && obj.activeInHierarchy ? col : null;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and lost when the program exits, unlike Unity's saved preferences.
		/// </summary>
		static readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public static void DeleteAll() { data.Clear(); }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static void SetInt(string key, int value) { data[key] = value; }
		public static void SetString(string key, string value) { data[key] = value; }
		public static int GetInt(string key, int default_value = 0) { return data.TryGetValue(key, out object v) && v is int i ? i : default_value; }
		public static string GetString(string key, string default_value = "") { return data.TryGetValue(key, out object v) && v is string s ? s : default_value; }
	}
}

// Stand-in for the Unity engine, which cannot be had here: only the members that the scripts, the
// example and the tests call, doing the host's work plainly. The host (example/Program.cs) builds
// the objects, feeds Time, Input and the GUI's click, and calls the scripts' methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Does nothing here, where Unity keeps the object alive across scene loads;
		/// Application.LoadLevel here destroys nothing anyway.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public string name;
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method of that name, public or not, on each component that has one.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach(Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method == null)
					continue;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				received = true;
			}
			if(!received)
				Console.WriteLine("SendMessage {0} has no receiver!", methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { }

	/// <summary>
	/// A plain settable field here, unlike Unity, where Camera.main is read-only and looks up the
	/// enabled camera tagged MainCamera.
	/// </summary>
	public class Camera : MonoBehaviour { public static Camera main; }

	public class AudioSource : MonoBehaviour
	{
		public void Play() { Console.WriteLine("Sound plays on {0}", gameObject.name); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(N.Quaternion.Identity);
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Mathf.Deg2Rad));
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
		// Turns forward (+z) to the point, keeping up towards the world's up.
		public void LookAt(Vector3 worldPosition)
		{
			N.Vector3 back = -N.Vector3.Normalize(worldPosition - position);
			rotation = new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, back, N.Vector3.UnitY)));
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return N.Vector3.Lerp(a, b, Mathf.Clamp(t, 0f, 1f)); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return (N.Vector3)a + (N.Vector3)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (N.Vector3)a - (N.Vector3)b; }
		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		readonly N.Quaternion value;
		internal Quaternion(N.Quaternion value) { this.value = value; }
		// Degrees, turning about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad)); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.value, b.value, Mathf.Clamp(t, 0f, 1f))); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.value * b.value); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q.value); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f;
		public static int FloorToInt(float f) { return (int)MathF.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public struct Color
	{
		public float r, g, b;
		/// <summary>
		/// Has no alpha, unlike Unity's Color, whose three-argument constructor sets alpha to 1.
		/// </summary>
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format("RGB({0}, {1}, {2})", r, g, b); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	// Set by the host each frame.
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
		public float deltaTime;
	}

	// Fed by the host for the frame.
	public static class Input
	{
		public static bool MouseHeld;
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static readonly List<Touch> Touches = new List<Touch>();
		public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
		/// <summary>
		/// An axis the host did not feed reads 0 here, unlike Unity, which throws for an axis that
		/// is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return Axes.GetValueOrDefault(axisName); }
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int index) { return Touches[index]; }
	}

	public static class GUI
	{
		// The host's click in this frame, in points from the screen's top left, or null.
		public static Vector2? Click;
		/// <summary>
		/// Draws nothing and only tests the host's click against the rectangle, with the right and
		/// bottom edges excluded; Unity's GUI.Button draws the button and takes clicks from its own
		/// events.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			return Click.HasValue && Click.Value.x >= position.x && Click.Value.x < position.x + position.width
				&& Click.Value.y >= position.y && Click.Value.y < position.y + position.height;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { Console.WriteLine("Label: {0}", text); }
	}

	// In memory, for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return prefs.GetValueOrDefault(key) is int value ? value : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key) { return prefs.GetValueOrDefault(key) is float value ? value : 0f; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>
		/// Only records and prints the name; Unity's LoadLevel replaces the scene and destroys its
		/// objects, while here every object lives on.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; Console.WriteLine("Scene loaded: {0}", name); }
		public static void OpenURL(string url) { Console.WriteLine("Opened {0}", url); }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public class HideInInspectorAttribute : Attribute { }
}

// Stand-in for the Unity engine, which can't be had here: only the members the game's scripts call.
// No rendering, physics or scene files; the host (example/) sets the input, runs the frames and loads the scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed;
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
		public static Object FindObjectOfType(Type type)
		{
			foreach (var g in GameObject.all)
				foreach (var c in g.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		/// <summary>
		/// Destroy acts at once here; Unity defers it to the frame's end.
		/// </summary>
		public static void Destroy(Object o) => DestroyImmediate(o);
		public static void DestroyImmediate(Object o)
		{
			// A component passed here is left alone, unlike Unity, which removes it from its
			// object.
			if (!(o is GameObject g)) return;
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			GameObject.all.Remove(g);
		}
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public bool kept;
		public GameObject(string name) { this.name = name; all.Add(this); AddComponent<Transform>(); }
		public static GameObject Find(string name) => all.Find(g => g.name == name);
		/// <summary>
		/// No Awake runs here, unlike Unity; the host sends Awake and Start after building a scene.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public Camera camera => GetComponent<Camera>();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public new string name => gameObject.name;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component { }
	public class MonoBehaviour : Component { public static void print(object message) => Console.WriteLine(message); }
	public class Collider : Component { public Rect screenRect; }
	public class GUITexture : Component
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}
	public class Camera : Component { public Ray ScreenPointToRay(Vector3 position) => new Ray(position); }
	public record struct Ray(Vector3 origin);
	public record struct RaycastHit(Transform transform);
	public static class Physics
	{
		/// <summary>
		/// Hits the first object in creation order whose collider's screen rectangle holds the
		/// ray's origin.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var g = GameObject.all.Find(o => o.GetComponent<Collider>() is Collider c && c.screenRect.Contains(ray.origin));
			hit = new RaycastHit(g?.GetComponent<Transform>());
			return g != null;
		}
	}

	public record struct Vector3(float x, float y, float z);
	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Ended }
	public record struct Touch(Vector3 position, TouchPhase phase);
	public static class Input
	{
		// Set by the host for one frame.
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static KeyCode key;
		public static List<Touch> touches = new List<Touch>();
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(KeyCode k) => k == key;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int? levelToLoad; // carried out by the host after the frame
		public static void LoadLevel(int index) => levelToLoad = index;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}
	public static class Screen { public static int width = 1024, height = 768; public static bool lockCursor; }
	public static class Time { public static float timeScale = 1; }
	public static class PlayerPrefs
	{
		public static Dictionary<string, int> saved = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => saved[key] = value;
	}

	public enum TextAnchor { MiddleCenter }
	public class GUIStyle { public TextAnchor alignment; }
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }
	public class Texture2D : Object { public int width, height; }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static string pressed; // the label the host pressed this frame
		public static List<string> drawn = new List<string>();
		/// <summary>
		/// Ignores position: returns true only when the label matches the one the host pressed this
		/// frame.
		/// </summary>
		public static bool Button(Rect position, string text) { drawn.Add(text); return text == pressed; }
		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add(image.name);
	}
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

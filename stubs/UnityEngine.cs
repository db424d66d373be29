// Stand-in for the game engine's UnityEngine library, which no registry serves. It holds the
// members that the scripts in src/ call, doing what the scripts rely on, and what the example needs
// to play the engine's part: building a scene (GameObject.live, AddComponent, Transform.parent),
// registering levels (Application.levels), pressing the mouse (Input.down) and playing frames
// (Engine). It has no physics engine and no renderer: the example moves the cats itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public override string ToString() { return name; }

		/// <summary>
		/// Copies the object with its children and components, and points every copied reference to
		/// the original or one of its children at the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, copies);
			foreach (var o in copies.Values)
				for (var type = o.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(o) is Object value && copies.ContainsKey(value))
							field.SetValue(o, copies[value]);
			copy.transform.position = position;
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
			var copy = (GameObject)original.MemberwiseClone();
			copies[original] = copy;
			copy.components = original.components.Select(c => (Component)(copies[c] = (Component)c.MemberwiseClone())).ToList();
			copy.transform.children = new List<Transform>();
			GameObject.live.Add(copy);
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>Removes the object with its children at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		/// <summary>The scene: every live object, children included.</summary>
		public static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			live.Add(this);
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public static GameObject Find(string name) { return live.FirstOrDefault(o => o.name == name); }

		/// <summary>Calls the method of that name, where it has one, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Send(script, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Sprite : Object {}
	public class AudioClip : Object {}
	public class Collider2D : Component {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIText : Component {
		public string text;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 velocity;
	}

	public class Collision2D {
		public Rigidbody2D rigidbody;
	}

	/// <summary>Prints what plays, since there is no sound device.</summary>
	public class AudioSource : Component {
		public AudioClip clip;

		public void Play() { PlayOneShot(clip); }

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip); }

		/// <summary>Plays the clip apart from any object, so that a destroy does not cut it off.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip); }
	}

	/// <summary>An orthographic camera over a screen of Screen.width by Screen.height pixels.</summary>
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get { return GameObject.live.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			var eye = transform.position;
			return new Vector3(eye.x + (position.x - Screen.width / 2f) * UnitsPerPixel, eye.y + (position.y - Screen.height / 2f) * UnitsPerPixel, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			var eye = transform.position;
			return new Vector3((position.x - eye.x) / UnitsPerPixel + Screen.width / 2f, (position.y - eye.y) / UnitsPerPixel + Screen.height / 2f, position.z - eye.z);
		}
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() { return string.Format("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
	}

	/// <summary>GUI space: pixels from the top left of the screen.</summary>
	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return string.Format("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
	}

	public static class GUI {
		/// <summary>What OnGUI drew in the last frame, with its rects.</summary>
		public static List<string> drawn = new List<string>();

		public static void Box(Rect position, string text) { drawn.Add("box " + text + " " + position); }

		/// <summary>True when this frame's press falls inside the rect.</summary>
		public static bool Button(Rect position, string text) {
			drawn.Add("button " + text + " " + position);
			return Input.down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Input {
		/// <summary>Pixels from the bottom left of the screen.</summary>
		public static Vector3 mousePosition;
		/// <summary>Whether the left button went down in this frame.</summary>
		public static bool down;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Mathf {
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>The asset of that name from Resources/ beside the program, the same object on every call.</summary>
		public static Object Load(string path, Type systemTypeInstance) {
			if (!loaded.ContainsKey(path) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) {
				loaded[path] = (Object)Activator.CreateInstance(systemTypeInstance);
				loaded[path].name = path;
			}
			return loaded.TryGetValue(path, out var asset) ? asset : null;
		}
	}

	public static class Application {
		/// <summary>The levels that the start registers, by name.</summary>
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string loading;

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			if (levels.ContainsKey(name))
				loading = name;
			else
				Console.WriteLine("Level '" + name + "' can't be loaded: no level has that name");
		}
	}

	/// <summary>The stand-in's frame loop, which the example drives.</summary>
	public static class Engine {
		internal static List<GameObject> destroyed = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// Advances Time, gives each new script Start, sends the frame's input and physics messages
		/// (events), then Update and OnGUI; then come the destroys and the level load asked for.
		/// </summary>
		public static void Frame(float deltaTime, Action events) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var scripts = GameObject.live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts)
				if (started.Add(script))
					Send(script, "Start", null);
			if (events != null)
				events();
			foreach (var script in scripts)
				Send(script, "Update", null);
			GUI.drawn.Clear();
			foreach (var script in scripts)
				Send(script, "OnGUI", null);
			Input.down = false;
			destroyed.ForEach(Remove);
			destroyed.Clear();
			if (Application.loading != null) {
				GameObject.live.RemoveAll(o => !Kept(o));
				var level = Application.levels[Application.loading];
				Application.loading = null;
				level();
			}
		}

		/// <summary>Takes the object with its children out of the scene at once.</summary>
		public static void Remove(GameObject o) {
			GameObject.live.Remove(o);
			foreach (var child in o.transform.children)
				Remove(child.gameObject);
		}

		static bool Kept(GameObject o) {
			return o.kept || o.transform.parent != null && Kept(o.transform.parent.gameObject);
		}

		/// <summary>An exception in a script is printed, as the engine's console does, and play goes on.</summary>
		internal static void Send(MonoBehaviour script, string name, object value) {
			var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (method != null)
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}
	}
}

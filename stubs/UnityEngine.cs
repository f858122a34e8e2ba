// Stand-in for the Unity engine, its renderer and the device: a plain replacement that lets the scripts run on .NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.all) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		/// <summary>
		/// Destruction happens at once here: OnDestroy runs and the object leaves every list
		/// immediately, whereas Unity defers it until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			Component component = obj as Component;
			if ((object)component != null) {
				Call(component, "OnDestroy", null);
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			go.destroyed = true;
			GameObject.all.Remove(go);
			go.transform.parent = null;
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in go.components.ToArray()) Destroy(c);
		}

		/// <summary>
		/// Copies only the root's position and shallow copies of its components, with no children,
		/// and leaves Awake to the next Step. Unity clones the hierarchy and runs Awake at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject prefab = (GameObject)original, go = new GameObject(prefab.name + "(Clone)");
			go.transform.localPosition = prefab.transform.localPosition;
			foreach (Component c in prefab.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.Clone();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				go.components.Add(copy);
			}
			return go;
		}

		// One frame, as the engine plays it: Awake then Start once each, then Update, then OnGUI.
		public static void Step()
		{
			for (bool again = true; again; ) {
				again = false;
				List<MonoBehaviour> live = Live();
				foreach (MonoBehaviour m in live) if (!m.awoken) { m.awoken = again = true; Call(m, "Awake", null); }
				foreach (MonoBehaviour m in live) if (!m.started && m.enabled) { m.started = again = true; Call(m, "Start", null); }
			}
			foreach (MonoBehaviour m in Live()) if (m.enabled) Call(m, "Update", null);
			GUI.labels.Clear();
			GUI.drawing = true;
			foreach (MonoBehaviour m in Live()) if (m.enabled) Call(m, "OnGUI", null);
			GUI.drawing = false;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
			}
			return live;
		}

		internal static void Call(Component c, string method, object[] args)
		{
			if (c.destroyed) return;
			for (Type t = c.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); return; }
			}
		}
	}

	public sealed class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public bool activeInHierarchy { get { return activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Awake waits for the next Step here; Unity calls it inside AddComponent on an active
		/// object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		/// <summary>
		/// Inactive children are included here; Unity's overload without includeInactive skips
		/// them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		/// <summary>
		/// A message no component answers is ignored here; Unity's default SendMessage logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName, params object[] value)
		{
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Call(c, methodName, value);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in all) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		public Vector3 localPosition;
		internal List<Transform> children = new List<Transform>();
		Transform myParent;
		public Transform parent {
			get { return myParent; }
			// Setting the parent keeps localPosition here; Unity keeps the world position and
			// changes localPosition instead.
			set {
				if ((object)myParent != null) myParent.children.Remove(this);
				myParent = value;
				if ((object)value != null) value.children.Add(this);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture {
		public int width, height;
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Color GetPixel(int x, int y) { return pixels[x + y * width]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[x + y * width] = color; }
		public Color[] GetPixels(int miplevel) { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public void Apply() { }
	}
	public class Material : Object {
		public int renderQueue;
		public Texture mainTexture;
	}
	public class Renderer : Component {
		public Material sharedMaterial;
		public int sortingOrder;
		Material myMaterial;
		public Material material {
			get {
				if (myMaterial == null) sharedMaterial = myMaterial = (Material)sharedMaterial.Clone();
				return myMaterial;
			}
		}
	}
	public class ParticleSystem : Component { public bool enableEmission = true; }
	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class AudioClip : Object { }
	public class TextAsset : Object { public string text; }
	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop here; in Unity it turns false when a non-looping clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero = new Vector2(0f, 0f);
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		// Rotation order Z, X, Y, in degrees from 0 to 360.
		public Vector3 eulerAngles {
			get {
				return new Vector3(Degrees(Math.Asin(Math.Max(-1f, Math.Min(1f, 2f * (w * x - y * z))))),
					Degrees(Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y))),
					Degrees(Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));
			}
		}
		static float Degrees(double radians) { return (float)((radians * 180.0 / Math.PI + 360.0) % 360.0); }
	}
	public struct Color {
		public float r, g, b, a;
		public static Color black = new Color(0f, 0f, 0f), green = new Color(0f, 1f, 0f), red = new Color(1f, 0f, 0f);
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static implicit operator Color32(Color c) { return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a)); }
		static byte Byte(float f) { return (byte)Math.Round(Math.Max(0f, Math.Min(1f, f)) * 255f); }
	}
	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}
	public struct Rect {
		public Rect(float x, float y, float width, float height) { }
	}

	public class GUIStyleState { public Color textColor; public Texture2D background; }
	public class GUIStyle { public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
	public static class GUI {
		public static List<string> labels = new List<string>();
		internal static bool drawing;
		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (!drawing) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
			labels.Add(text);
		}
	}

	public class Gyroscope {
		public bool enabled;
		public Vector3 gravity, rotationRateUnbiased;
		public Quaternion attitude;
	}
	public static class Input { public static Gyroscope gyro = new Gyroscope(); }
	public static class Screen { public static int width, height; }
	/// <summary>
	/// Each frame lasts exactly 1/60 s here; Unity measures real time.
	/// </summary>
	public static class Time { public static float deltaTime = 1f / 60f; }

	public static class Application {
		/// <summary>
		/// Only prints the name and size; Unity writes the image file.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			Console.WriteLine("Screenshot " + filename + " " + Screen.width * superSize + "x" + Screen.height * superSize);
		}
	}
	public static class Resources {
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		/// <summary>
		/// Registered prefabs come first, and otherwise Resources/&lt;path&gt;.txt beside the
		/// program is read. A missing file throws, where Unity's Load returns null.
		/// </summary>
		public static Object Load(string path)
		{
			if (prefabs.ContainsKey(path)) return prefabs[path];
			TextAsset asset = new TextAsset();
			asset.name = path;
			asset.text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"));
			return asset;
		}
		public static void UnloadUnusedAssets() { }
	}
	/// <summary>
	/// Values last only for the run and Save does nothing; Unity keeps them on disk.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) ? values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }
	}
	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Exp(float f) { return (float)Math.Exp(f); }
	}
	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
}

// Stands in for UnityEngine (the engine core), with only the members src/ calls, doing plain work:
// objects with Unity's null semantics, the GameObject/Component tree, the frame loop (Engine), Time
// advanced per frame, Random with Unity's range rules, Input from keys the host feeds, maths types.
// Nothing is drawn. Engine is not Unity's: it is the stand-in's loop that the host drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The stand-in's engine loop (Unity's player loop, driven by the host).
	public static class Engine
	{
		public const float frame_step = 0.1f;   // Time.time advance per frame
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<float, Object>> pending_destroys = new List<KeyValuePair<float, Object>>();
		internal static readonly HashSet<string> keys_now = new HashSet<string>();
		public static bool quit_requested;
		public static readonly List<string> errors = new List<string>();   // exceptions thrown by game callbacks (Unity logs and goes on)

		public static void reset()
		{
			objects.Clear(); pending_destroys.Clear(); keys_now.Clear(); errors.Clear();
			quit_requested = false;
			Time.time = 0f;
			Random.reset();
		}

		// Keys held down during the next frame (Unity key names: "right", "left shift", "escape", "[1]", "a"...).
		public static void press(params string[] keys)
		{
			keys_now.Clear();
			foreach (string k in keys) keys_now.Add(k);
		}

		public static IEnumerable<GameObject> all_objects() { return objects.ToArray(); }

		public static void run_frame()
		{
			// Time advances by a fixed step each frame here, while Unity's Time.time and deltaTime
			// follow the real time each frame takes.
			Time.time += frame_step;
			Time.deltaTime = frame_step;
			for (int i = pending_destroys.Count - 1; i >= 0; i--) {
				if (pending_destroys[i].Key <= Time.time) {
					Object o = pending_destroys[i].Value;
					pending_destroys.RemoveAt(i);
					Object.destroy_now(o);
				}
			}
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour mb) live.Add(mb);
				}
			}
			foreach (MonoBehaviour mb in live) {
				if (!mb.started && mb && mb.gameObject.activeInHierarchy) { mb.started = true; call(mb, "Start"); }
			}
			foreach (MonoBehaviour mb in live) {
				if (mb && mb.gameObject.activeInHierarchy) call(mb, "Update");
			}
			keys_now.Clear();
		}

		static readonly Dictionary<(Type, string), MethodInfo> method_cache = new Dictionary<(Type, string), MethodInfo>();

		// The game's Awake/Start/Update are plain methods (not overrides): found by name, as Unity does.
		internal static void call(MonoBehaviour mb, string name)
		{
			Type t = mb.GetType();
			if (!method_cache.TryGetValue((t, name), out MethodInfo m)) {
				m = null;
				for (Type s = t; s != null && m == null; s = s.BaseType) {
					m = s.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				method_cache[(t, name)] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, null); }
			catch (TargetInvocationException e) {
				Exception inner = e.InnerException ?? e;
				string msg = t.Name + "." + name + ": " + inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace;
				errors.Add(msg);
				Debug.LogError(msg);
			}
		}

		// Awake once at first activation, OnEnable at each activation.
		internal static void activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) activated(c);
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeSelf) activated(child.gameObject);
			}
		}

		internal static void activated(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (!mb.awoken) { mb.awoken = true; call(mb, "Awake"); }
			call(mb, "OnEnable");
		}
	}

	public class Object
	{
		internal bool destroyed;
		public string name;

		// Unity's null semantics: a destroyed object equals null and is false.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = !a, b_null = !b;
			if (a_null || b_null) return a_null && b_null;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			// A delay of zero or less destroys at once in this stub, while Unity's Destroy always
			// waits until after the current Update loop.
			if (t <= 0f) destroy_now(obj);
			else Engine.pending_destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		internal static void destroy_now(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) destroy_now(child.gameObject);
				if (go.transform.parent_t != null) go.transform.parent_t.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				Engine.objects.Remove(go);
			}
			else if (obj is Component c && !(obj is Transform)) {
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		// Clones the object tree with its components; references inside the tree point to the clones.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject src = original as GameObject;
			// Unity's Instantiate also clones a component, with its whole GameObject, or an asset;
			// this stub throws for anything but a GameObject.
			if (src == null) throw new ArgumentException("Instantiate: only GameObjects are cloned by the stand-in");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = clone_tree(src, null, map);
			foreach (Object o in map.Values) {
				if (o is Component c && !(c is Transform)) remap_fields(c, map);
			}
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Engine.activated(copy);
			return copy as T;
		}

		static GameObject clone_tree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(src.name);
			copy.placeholder = src.placeholder;
			copy.active_self = src.active_self;
			map[src] = copy;
			map[src.transform] = copy.transform;
			RectTransform t = (RectTransform)copy.transform, st = (RectTransform)src.transform;
			t.localPosition = st.localPosition; t.localScale = st.localScale; t.rotation = st.rotation;
			t.anchorMin = st.anchorMin; t.anchorMax = st.anchorMax; t.sizeDelta = st.sizeDelta; t.offsetMin = st.offsetMin; t.offsetMax = st.offsetMax;
			if (parent != null) { t.parent_t = parent; parent.children.Add(t); }
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				Component cc = c.clone_for(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children) clone_tree(child.gameObject, t, map);
			return copy;
		}

		static void remap_fields(Component c, Dictionary<Object, Object> map)
		{
			for (Type s = c.GetType(); s != typeof(Component) && s != null; s = s.BaseType) {
				foreach (FieldInfo f in s.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
				}
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active_self = true;
		// A placeholder of the missing scene (made by the host): it answers GetChild(i) with blank children,
		// as the scene's panels had them.
		public bool placeholder;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform();
			transform.owner = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active_self; } }
		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parent_t) {
					if (!t.gameObject.active_self) return false;
				}
				return !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (value == active_self) return;
			bool was = activeInHierarchy;
			// Deactivating calls nothing here, while Unity calls OnDisable on the object's enabled
			// scripts when it leaves the active hierarchy.
			active_self = value;
			if (!was && activeInHierarchy) Engine.activated(this);
		}

		// Engine types (Text, Image, RectTransform, AudioSource, Camera...) are added on first ask,
		// as the missing scene's objects had them; the game's own components only where added.
		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type t)
		{
			foreach (Component c in components) {
				if (t.IsInstanceOfType(c)) return c;
			}
			// Unity's GetComponent gives null for a component the object lacks; here an engine
			// type is added instead.
			if (t.Assembly == typeof(GameObject).Assembly && !t.IsAbstract && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
			return null;
		}

		// Only what is there (adds nothing).
		public bool TryGetComponent<T>(out T component)
		{
			foreach (Component c in components) {
				if (c is T found) { component = found; return true; }
			}
			component = default(T);
			return false;
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.owner = this;
			components.Add(c);
			if (activeInHierarchy) Engine.activated(c);
			return c;
		}

		// Finds an active object by name.
		public static GameObject Find(string name)
		{
			// Names are compared whole, while Unity's GameObject.Find reads a name containing '/'
			// as a path through the hierarchy.
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		internal virtual Component clone_for(GameObject go)
		{
			// MemberwiseClone copies every field, private ones included, and the clone shares
			// lists and arrays with the original; Unity copies only serialized fields and gives
			// the clone its own serialized lists and arrays.
			Component c = (Component)MemberwiseClone();
			c.owner = go;
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component clone_for(GameObject go)
		{
			MonoBehaviour c = (MonoBehaviour)base.clone_for(go);
			c.awoken = false; c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform parent_t;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parent_t; }
			set { SetParent(value); }
		}

		public Vector3 position {
			// The world position is only the sum of local positions up the tree, while Unity also
			// applies each parent's rotation and scale.
			get { return parent_t == null ? localPosition : parent_t.position + localPosition; }
			set { localPosition = parent_t == null ? value : value - parent_t.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			while (gameObject.placeholder && index >= children.Count) {
				GameObject child = new GameObject(gameObject.name + "/" + children.Count);
				child.placeholder = true;
				child.transform.SetParent(this);
			}
			// An index past the children of an object that is not a placeholder throws the list's
			// ArgumentOutOfRangeException, where Unity throws a UnityException.
			return children[index];
		}

		// Keeps the world position, as Unity's SetParent(p) does.
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			bool was = gameObject.activeInHierarchy;
			if (parent_t != null) parent_t.children.Remove(this);
			parent_t = p;
			if (p != null) p.children.Add(this);
			position = world;
			if (!was && gameObject.activeInHierarchy) Engine.activated(gameObject);
		}

		internal override Component clone_for(GameObject go) { throw new InvalidOperationException("transforms are made with their object"); }
	}

	// Every object's transform is a RectTransform (UI objects' kind).
	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax, offsetMin, offsetMax;
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		/// <summary>
		/// Unity also derives rect from the anchors and pivot; here it is always centred and sized
		/// by sizeDelta alone, so a stretched panel with sizeDelta (0, 0) gives an empty rect.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		internal static void reset() { rng = new System.Random(); }
		/// <summary>
		/// The same seed gives a different sequence than in Unity, whose generator is not
		/// System.Random.
		/// </summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }

		// max exclusive (if min > max: a value in (max, min]), as Unity's int Range.
		public static int Range(int min, int max)
		{
			if (min < max) return min + (int)(rng.NextInt64((long)max - min));
			if (min > max) return min - (int)(rng.NextInt64((long)min - max));
			return min;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static int Max(params int[] values)
		{
			if (values.Length == 0) return 0;
			int m = values[0];
			foreach (int v in values) if (v > m) m = v;
			return m;
		}
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static int Min(params int[] values)
		{
			if (values.Length == 0) return 0;
			int m = values[0];
			foreach (int v in values) if (v < m) m = v;
			return m;
		}
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	// Unity's console: here standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("WARNING: " + message); }
	}

	public static class Application
	{
		// Set by the host (Unity sets it per device).
		public static string persistentDataPath { get; set; } = ".";
		public static bool runInBackground { get; set; }
		// The host stands in for an Android device (see AndroidJavaObject below).
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Unity opens the address in the device's browser; the stub only prints it to standard
		/// output.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OPEN URL: " + url); }
		/// <summary>
		/// Unity ends the player; here only quit_requested is set, for the host to act on.
		/// </summary>
		public static void Quit() { Engine.quit_requested = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 x 1080 here; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public enum RuntimePlatform { Android = 11 }

	public enum KeyCode { LeftShift = 304, RightShift = 303 }

	// Answers from the keys the host feeds for the current frame (Engine.press).
	public static class Input
	{
		public static bool anyKey { get { return Engine.keys_now.Count > 0; } }
		/// <summary>
		/// Always the origin here; Unity gives the pointer's pixel position.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKeyDown(string name) { return Engine.keys_now.Contains(name); }
		public static bool GetKey(KeyCode key)
		{
			return Engine.keys_now.Contains(key == KeyCode.LeftShift ? "left shift" : "right shift");
		}
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal static Quaternion identity { get { return new Quaternion { w = 1f }; } }
		public static Quaternion Euler(float x, float y, float z)
		{
			double cx = Math.Cos(x * Math.PI / 360), sx = Math.Sin(x * Math.PI / 360);
			double cy = Math.Cos(y * Math.PI / 360), sy = Math.Sin(y * Math.PI / 360);
			double cz = Math.Cos(z * Math.PI / 360), sz = Math.Sin(z * Math.PI / 360);
			return new Quaternion {
				w = (float)(cx * cy * cz + sx * sy * sz), x = (float)(sx * cy * cz - cx * sy * sz),
				y = (float)(cx * sy * cz + sx * cy * sz), z = (float)(cx * cy * sz - sx * sy * cz)
			};
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class ColorUtility
	{
		// "#RRGGBB" or "#RRGGBBAA".
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = new Color(0f, 0f, 0f, 1f);
			// Unity also accepts #RGB, #RGBA and colour names such as red; this stub refuses them.
			if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)) return false;
			if (!uint.TryParse(htmlString.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out uint v)) return false;
			if (htmlString.Length == 7) v = (v << 8) | 0xFF;
			color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
			return true;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	// Silent.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public void Play() { }
		public void Stop() { }
		public void Pause() { }
		public void UnPause() { }
	}

	// An orthographic camera: world units to screen pixels around the camera's position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixels_per_unit = Screen.height / (2f * orthographicSize);
			// Camera rotation is not applied and z is the plain depth difference, where Unity
			// projects through the camera's rotation.
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * pixels_per_unit, Screen.height / 2f + d.y * pixels_per_unit, d.z);
		}
	}

	// Nothing is drawn.
	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	// Stands in for the Android device: asked for the app's files folder, it answers persistentDataPath.
	public class AndroidJavaObject
	{
		protected readonly string java_name;
		public AndroidJavaObject(string java_name) { this.java_name = java_name; }

		public T Call<T>(string method, params object[] args)
		{
			// Only the chain that yields the files folder is answered; any other call throws,
			// while the real class forwards calls to Java.
			if (method == "getFilesDir" && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.io.File");
			if (method == "getPath" && java_name == "java.io.File" && typeof(T) == typeof(string)) return (T)(object)Application.persistentDataPath;
			throw new NotSupportedException("AndroidJavaObject." + method + " is not stood in for");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string class_name) : base(class_name) { }

		public T GetStatic<T>(string field)
		{
			if (field == "currentActivity" && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("android.app.Activity");
			throw new NotSupportedException("AndroidJavaClass." + field + " is not stood in for");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Only named by `using` lines in src/; the namespace must exist.
	public static class SceneManager { }
}

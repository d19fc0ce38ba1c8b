// Stand-in for the game engine's scripting API (namespace UnityEngine), not the engine: only the
// members that the scripts and the example call. Nothing is drawn; a ray is a box test along the
// orthographic camera's view. The frame loop and the scene table are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Unity destroys a GameObject too, and does so after the current frame's update; this stub
		/// removes only a component, at once, and a GameObject passed in stays in the scene.
		/// </summary>
		public static void Destroy (Object obj) {
			Component component = obj as Component;
			if (component != null) component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SetActive (bool value) {
			// In this stub only the flag changes; Unity also sends OnEnable or OnDisable, and
			// Awake on first activation.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName, object value) {
			// Unity reports an error when no component has the method; this stub sends to none
			// silently.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// The engine calls the scripts' messages (Awake, Start, Update, OnGUI, OnTriggerEnter...) by name.
		internal object Send (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>
		/// Unity returns a Coroutine handle; this stub returns nothing.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(new Engine.Timer { owner = this, routine = routine });
		}

		// A coroutine started by its method's name can be stopped by that name.
		public void StartCoroutine (string methodName) {
			Engine.Resume(new Engine.Timer { owner = this, routine = (IEnumerator)Send(methodName), method = methodName });
		}

		public void StopCoroutine (string methodName) {
			Engine.timers.RemoveAll(t => t.owner == this && t.routine != null && t.method == methodName);
		}

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Engine.clock + time, repeat = repeatRate });
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Vector3 forward = new Vector3(0, 0, 1);

		// Positions are kept relative to the parent, so children follow their parent's moves.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			// Only the parent's offset is applied; Unity also applies the parent's rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void LookAt (Transform target) {
			forward = (target.position - position).normalized;
		}

		public IEnumerator GetEnumerator () {
			return children.ToList().GetEnumerator();
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized { get { return this * (1 / (float)Math.Sqrt(x * x + y * y + z * z)); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The ray runs along z, as the orthographic camera casts it: the nearest box holding its x and y is hit.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
				Collider c = o.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 p = o.transform.position, half = c.size * 0.5f;
				float distance = p.z - half.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - p.x) <= half.x && Math.Abs(ray.origin.y - p.y) <= half.y && distance >= 0 && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				// Unity returns the first enabled camera tagged MainCamera; this stub ignores
				// enabled.
				GameObject o = GameObject.FindWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) / unit + Screen.width / 2f, (position.y - p.y) / unit + Screen.height / 2f, position.z - p.z);
		}
	}

	public static class Input {
		// In pixels from the bottom left.
		public static Vector3 mousePosition;
		internal static bool mouseDown;

		public static bool GetMouseButtonDown (int button) {
			// Only the left button, 0, is ever down in this stub.
			return button == 0 && mouseDown;
		}
	}

	// Typed as the engine's: a getter of the other type gives the default.
	public static class PlayerPrefs {
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteAll () { values.Clear(); }

		// One line a key, as the file keeps it: Key=int:Value or Key=string:Value.
		public static IEnumerable<string> Lines () {
			return values.Select(p => p.Key + "=" + (p.Value is int ? "int:" : "string:") + p.Value);
		}

		public static void Save (string path) {
			File.WriteAllLines(path, Lines());
		}

		public static void Load (string path) {
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int equals = line.IndexOf('='), colon = line.IndexOf(':', equals);
				string value = line.Substring(colon + 1);
				values[line.Substring(0, equals)] = line.Substring(equals + 1, colon - equals - 1) == "int" ? int.Parse(value) : (object)value;
			}
		}
	}

	public static class Resources {
		// The art is missing: every path gives a blank texture named by it.
		public static Object Load (string path) {
			return new Texture2D { name = path };
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public enum FontStyle { Normal }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public static class GUI {
		// True on the frame of a click inside the rect; GUI rects count from the top left.
		public static bool Button (Rect position, Texture image, GUIStyle style) {
			// Unity's GUI.Button reports a click when the mouse is released over it; this stub
			// reports it on the frame the mouse goes down.
			return Input.mouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class GUIElement : Behaviour {
		public Color color = Color.white;
	}

	public class GUITexture : GUIElement {
		public Rect pixelInset;
		public Texture texture;

		// The position is a fraction of the screen, the inset in pixels.
		public Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector2 screenPosition) {
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	public class Collider : Behaviour {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class BoxCollider : Collider { }

	public class Collision { }

	public class AudioSource : Behaviour {
		public void Play () {
			Debug.Log("audio: " + gameObject.name + " plays");
		}
	}

	public static class Time {
		public static float timeScale = 1;
		// The frame's time times timeScale.
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Application {
		public static string loadedLevelName;

		// The scene is replaced at the end of the frame.
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Mathf {
		public static int CeilToInt (float f) {
			return (int)Math.Ceiling(f);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}

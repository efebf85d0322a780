// Plain stand-in for the Unity engine, not the engine itself: only the members this project calls,
// plus the engine's own part they rest on (Engine below: loading and reloading the scene, frames,
// Invoke, contacts). What the device would do is printed as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame and accepts any Object, this stub
		/// removes the component at once and takes only components.
		/// </summary>
		public static void Destroy(Component component) {
			component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, changing the active state here sends no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Unlike Unity, adding a component here runs no Awake or OnEnable; only Engine.LoadLevel
		/// sends those.
		/// </summary>
		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName) {
			Engine.invokes.RemoveAll(invoke => invoke.behaviour == this && invoke.method == methodName);
		}
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class TextMesh : Component {
		public string text;
		public TextAnchor anchor;
	}

	// alpha stands in for the material colour's alpha that a fade changes.
	public class Renderer : Component {
		public bool enabled = true;
		public float alpha = 1f;
	}

	public class Collider : Component {
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	// Screen points are world points; the camera looks along +z.
	public class Camera : Component {
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest collider ahead of the ray, under it, within maxDistance, on an object active in the hierarchy.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject obj in Engine.objects) {
				Collider collider = obj.GetComponent<Collider>();
				if (collider == null || !obj.activeInHierarchy)
					continue;
				Vector3 position = obj.transform.position;
				float distance = position.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - position.x) <= collider.size.x / 2 && Math.Abs(ray.origin.y - position.y) <= collider.size.y / 2
				    && distance >= 0 && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum KeyCode { Escape, Mouse0 }

	// The device feeds mousePosition and acceleration; Engine.Frame feeds the keys.
	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		internal static KeyCode? down;
		internal static KeyCode? up;

		public static bool GetKeyDown(KeyCode key) {
			return down == key;
		}

		public static bool GetKeyUp(KeyCode key) {
			return up == key;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public override string ToString() {
			// Unity prints components with fixed decimals, while this stub prints them shortest,
			// as in "(0, 8, 0)".
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Unity measures each frame's length, while this stub keeps the step fixed unless code
		/// assigns it.
		/// </summary>
		public static float deltaTime = 1f / 32;
	}

	// Kept in a plain file that the host names, a "key=value" line each, written on every change.
	public static class PlayerPrefs {
		private static string path;
		private static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void Open(string file) {
			path = file;
			values = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
				: new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue) {
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return int.TryParse(GetString(key, ""), out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			SetString(key, "" + value);
		}
	}

	public enum SystemLanguage { ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Korean, Russian }

	public static class Application {
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static string loadedLevelName { get { return Engine.levelName; } }

		// Done at the end of the frame, as the engine does.
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open URL: " + url);
		}

		public static void Quit() {
			Console.WriteLine("quit");
			Engine.quit = true;
		}

		public static void CaptureScreenshot(string filename) {
			Console.WriteLine("screenshot: " + filename);
		}
	}

	// Records the calls made on it; a void call is what the device is asked, and is printed.
	public class AndroidJavaObject : IDisposable {
		protected string description;

		public AndroidJavaObject(string className, params object[] args) {
			description = className;
		}

		// The calls made here return the object itself, as an Intent's setters do.
		public T Call<T>(string methodName, params object[] args) {
			description += " " + describeCall(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args) {
			Console.WriteLine("android: " + description + " " + describeCall(methodName, args));
		}

		/// <summary>
		/// Unlike Unity, which frees the Java reference on Dispose, this stub frees nothing.
		/// </summary>
		public void Dispose() {
		}

		private static string describeCall(string methodName, object[] args) {
			return methodName + "(" + string.Join(", ", args.Select(arg => arg is AndroidJavaObject ? ((AndroidJavaObject)arg).description
				: "\"" + arg.ToString().Replace("\n", "\\n") + "\"")) + ")";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject(description + "." + fieldName);
		}
	}

	// The engine's own part, run by the host: the levels it holds, the scene's objects, frames and contacts.
	public static class Engine {
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static string levelName;
		internal static string pendingLevel;
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		// The old scene's behaviours get OnDisable, then the new scene's get Awake and OnEnable.
		public static void LoadLevel(string name) {
			if (!levels.ContainsKey(name)) {
				Console.WriteLine("level " + name + " is not in this build");
				return;
			}
			send("OnDisable");
			objects = new List<GameObject>();
			invokes.Clear();
			levelName = name;
			levels[name]();
			send("Awake");
			send("OnEnable");
		}

		public static void Frame(KeyCode? down = null, KeyCode? up = null) {
			Input.down = down;
			Input.up = up;
			Time.time += Time.deltaTime;
			send("Update");
			foreach (var invoke in invokes.Where(invoke => invoke.time <= Time.time).ToList()) {
				invokes.Remove(invoke);
				call(invoke.behaviour, invoke.method);
			}
			Input.down = Input.up = null;
			if (pendingLevel != null) {
				string name = pendingLevel;
				pendingLevel = null;
				LoadLevel(name);
			}
		}

		// obj's trigger meets other.
		public static void Touch(GameObject obj, Collider other) {
			foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
				call(behaviour, "OnTriggerEnter", other);
		}

		private static void send(string method) {
			foreach (MonoBehaviour behaviour in objects.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.GetComponents<MonoBehaviour>()).ToList())
				call(behaviour, method);
		}

		private static void call(MonoBehaviour behaviour, string method, params object[] args) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(behaviour, args);
		}
	}
}

// Stand-in for the Unity engine: a plain stand-in of the members the game's scripts call, so that
// they run outside the engine. The host (the example or a test) plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		bool destroyed;

		/// <summary>
		/// This only sets a flag that takes effect at once. Unity defers destruction to the end of
		/// the frame and also destroys a GameObject's components.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj != null) obj.destroyed = true;
		}

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) return found;
			}
			return null;
		}

		public static GameObject Find (string name) {
			return all.Find(go => go && go.activeSelf && go.name == name);
		}

		/// <summary>
		/// A method no component has is skipped silently here. Unity by default logs an error when
		/// no component receives the message.
		/// </summary>
		public void SendMessage (string methodName) { Send(methodName, new object[0]); }

		public void SendMessage (string methodName, object value) { Send(methodName, new[] { value }); }

		void Send (string methodName, object[] args) {
			foreach (Component component in components.ToArray()) {
				foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (method.Name == methodName && method.GetParameters().Length == args.Length) {
						method.Invoke(component, args);
						break;
					}
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the whole routine at once and ignores what it yields. Unity resumes a coroutine
		/// across frames after each yield.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext()) { }
		}

		public void StartCoroutine (string methodName, object value) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)method.Invoke(this, new[] { value }));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		// Turns +z toward the point: yaw around y, pitch around x (positive looks down), 0 to 360.
		public void LookAt (Vector3 target) {
			double x = target.x - position.x, y = target.y - position.y, z = target.z - position.z;
			eulerAngles = new Vector3(Degrees(-Math.Atan2(y, Math.Sqrt(x * x + z * z))), Degrees(Math.Atan2(x, z)), 0);
		}

		static float Degrees (double radians) {
			double degrees = radians * 180 / Math.PI;
			return (float)(degrees < 0 ? degrees + 360 : degrees);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Light : Component {
		public Color color;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class Texture : Object { }

	public class Material : Object {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture (string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture (string propertyName) { return textures.GetValueOrDefault(propertyName); }
	}

	public static class Resources {
		// A texture named by the path when a file of that path, any extension, lies under Resources/.
		public static Object Load (string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
			return new Texture { name = path };
		}
	}

	public class AsyncOperation {
		public bool isDone;
		public float progress;
	}

	public static class Application {
		public static string loadedLevelName = "";

		// Loads at once: the operation is done when it is handed back.
		public static AsyncOperation LoadLevelAsync (string name) {
			loadedLevelName = name;
			return new AsyncOperation { isDone = true, progress = 1 };
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// A plain field the host sets here. In Unity it is read-only and set by the engine each
		/// frame.
		/// </summary>
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) { }
	}

	public class LocalUser {
		public string userName = "";
	}

	public class SocialPlatform {
		public LocalUser localUser = new LocalUser();
	}

	public static class Social {
		public static SocialPlatform Active = new SocialPlatform();
	}
}

// Stand-in for the Unity engine, not the engine itself: the values, assets, components and static
// services the game's scripts call, with real vector math. Sound, art and devices do nothing here.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		/// <summary>
		/// The angle between two directions in degrees, 0 to 180.
		/// </summary>
		public static float Angle (Vector3 from, Vector3 to) {
			float m = from.magnitude * to.magnitude;
			if (m == 0) {
				return 0;
			}
			float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / m;
			return (float)(Math.Acos (Math.Max (-1f, Math.Min (1f, cos))) * 180 / Math.PI);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta) {
				return target;
			}
			return current + d * (maxDistanceDelta / m);
		}
	}

	/// <summary>
	/// A rotation kept as its Euler angles in degrees, each in 0 to 360.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			Quaternion q;
			q.eulerAngles = new Vector3 ((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360);
			return q;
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
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	public class MeshRenderer : Component {
		public Material material;
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public bool mute;

		public void PlayOneShot (AudioClip clip) { }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {
		public Collider collider;
		public Vector3[] contacts = new Vector3[1];
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1f;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	/// <summary>
	/// The host sets the platform, the build's scene list and the loaded scene, and loads the scene
	/// last asked for.
	/// </summary>
	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string[] levels = new string[0];
		public static string loadedLevelName, levelAsked;

		public static int loadedLevel { get { return Array.IndexOf (levels, loadedLevelName); } }

		public static void LoadLevel (string name) {
			levelAsked = name;
		}

		public static void LoadLevel (int index) {
			levelAsked = levels [index];
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public enum KeyCode { None, Escape }

	/// <summary>
	/// The host sets the key released in the coming frame.
	/// </summary>
	public static class Input {
		public static KeyCode keyUp;

		public static bool GetKeyUp (KeyCode key) {
			return key == keyUp;
		}
	}

	public static class RenderSettings {
		public static Material skybox;
		public static Color ambientLight;
	}

	public static class Handheld {
		public static void Vibrate () { }
	}

	/// <summary>
	/// No Java runs here: each call is logged as class.method(arguments in order).
	/// </summary>
	public class AndroidJavaObject {
		public static List<string> log = new List<string> ();
		protected string className;

		public AndroidJavaObject (string className) {
			this.className = className;
		}

		public void Call (string methodName, params object[] args) {
			string line = className + "." + methodName + "(" + string.Join (", ", args) + ")";
			log.Add (line);
			Debug.Log ("Java: " + line);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }

		public T CallStatic<T> (string methodName, params object[] args) {
			Call (methodName, args);
			return (T)(object)new AndroidJavaObject (className);
		}
	}
}

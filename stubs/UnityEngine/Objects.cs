// Stand-in for the Unity engine, not the engine itself: objects, components and behaviours as the
// game's scripts call them, and the frame step, messages, coroutines and Invoke that a host drives.
// No physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) {
			return o != null;
		}

		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !ReferenceEquals (a, b);
		}

		public override bool Equals (object o) {
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Every object of the loaded scene, in the order made.
		/// </summary>
		public static List<GameObject> all = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject FindWithTag (string tag) {
			return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of that name, private or not, on each behaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, params object[] args) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				Engine.Call (b, methodName, args);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Positions and rotations are world values; a child does not move with its parent.
	/// </summary>
	public class Transform : Component {
		List<Transform> children = new List<Transform> ();
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public int childCount { get { return children.Count; } }

		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)(Math.Sin (y) * Math.Cos (x)), (float)-Math.Sin (x), (float)(Math.Cos (y) * Math.Cos (x)));
			}
		}

		public void SetParent (Transform p) {
			parent = p;
			p.children.Add (this);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double yaw = Math.Atan2 (d.x, d.z), pitch = Math.Atan2 (-d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler ((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Run (new Engine.Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName, object value) {
			StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, Engine.Any).Invoke (this, new object[] { value }));
		}

		public void StopAllCoroutines () {
			Engine.routines.RemoveAll (r => r.owner == this && r.body != null);
		}

		public void Invoke (string methodName, float time) {
			Engine.routines.Add (new Engine.Routine { owner = this, method = methodName, wake = Time.time + time, frame = Engine.frame });
		}
	}

	/// <summary>
	/// The host's side: it loads a scene by making its objects after Clear, then steps frames.
	/// </summary>
	public static class Engine {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public float wake;
			public int frame;
		}

		internal static List<Routine> routines = new List<Routine> ();
		internal static int frame;

		/// <summary>
		/// Unloads the scene: its objects, coroutines and Invokes.
		/// </summary>
		public static void Clear () {
			GameObject.all.Clear ();
			routines.Clear ();
		}

		/// <summary>
		/// One frame: Awake then Start on each behaviour of an active object that has not had them,
		/// Update on each started one, then the coroutines and Invokes that are due. Time advances by
		/// the step times Time.timeScale.
		/// </summary>
		public static void Step (float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in Behaviours (b => b.enabled && !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours (b => b.enabled && b.started)) {
				Call (b, "Update");
			}
			foreach (Routine r in routines.ToArray ()) {
				if (routines.Contains (r) && r.frame < frame && r.wake <= Time.time + 0.0001f) {
					routines.Remove (r);
					if (r.body == null) {
						Call (r.owner, r.method);
					} else {
						Run (r);
					}
				}
			}
			Input.keyUp = KeyCode.None;
		}

		static IEnumerable<MonoBehaviour> Behaviours (Func<MonoBehaviour, bool> due) {
			foreach (MonoBehaviour b in GameObject.all.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ()) {
				if (b.gameObject.activeInHierarchy && due (b)) {
					yield return b;
				}
			}
		}

		/// <summary>
		/// An exception in a message is logged and the frame goes on.
		/// </summary>
		public static void Call (MonoBehaviour b, string method, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (method, Any);
			try {
				if (m != null) {
					m.Invoke (b, args.Length == 0 ? null : args);
				}
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		internal static void Run (Routine r) {
			try {
				if (!r.body.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Debug.Log (e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Time.time + (wait != null ? wait.seconds : 0f);
			r.frame = frame;
			routines.Add (r);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine), written from this project's callers: it is not Unity.
// Engine does the host's part: Engine.Frame runs one frame (Start, Update, coroutines, then the ad SDKs'
// callbacks posted with Engine.Later before this frame), Engine.SendMessage delivers a host message such as
// OnApplicationFocus, Engine.Reset unloads the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
		public bool activeSelf { get; private set; }

		public GameObject () {
			activeSelf = true;
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (activeSelf) {
				component.Call ("OnEnable");
			}
			return component;
		}

		public void SetActive (bool value) {
			if (activeSelf == value) {
				return;
			}
			activeSelf = value;
			foreach (MonoBehaviour component in components.ToArray ()) {
				if (!value) {
					component.coroutines.Clear ();
				}
				component.Call (value ? "OnEnable" : "OnDisable");
			}
		}

		internal List<MonoBehaviour> activeComponents () {
			return activeSelf ? new List<MonoBehaviour> (components) : new List<MonoBehaviour> ();
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject { get; internal set; }
		internal bool started;
		internal readonly List<Routine> coroutines = new List<Routine> ();

		internal class Routine {
			public string name;
			public IEnumerator body;
			public float resumeAt;

			// runs to the next yield and notes when to go on; false once the coroutine is done
			public bool step () {
				if (!body.MoveNext ()) {
					return false;
				}
				WaitForSeconds wait = body.Current as WaitForSeconds;
				resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
				return true;
			}
		}

		// calls one of the script's methods by name, private ones too, as Unity does; null when it has none
		internal object Call (string methodName, params object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method != null ? method.Invoke (this, args) : null;
		}

		public void StartCoroutine (string methodName) {
			Routine routine = new Routine { name = methodName, body = (IEnumerator)Call (methodName) };
			if (routine.step ()) {
				coroutines.Add (routine);
			}
		}

		public void StopCoroutine (string methodName) {
			coroutines.RemoveAll (r => r.name == methodName);
		}

		internal void resumeCoroutines () {
			foreach (Routine routine in coroutines.ToArray ()) {
				if (coroutines.Contains (routine) && Time.time >= routine.resumeAt && !routine.step ()) {
					coroutines.Remove (routine);
				}
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static List<Action> callbacks = new List<Action> ();
		// the ad SDKs' stand-ins forget what they hold when the scene is unloaded
		public static event Action onReset;

		public static void Frame (float deltaTime) {
			List<Action> due = callbacks;
			callbacks = new List<Action> ();
			Time.time += deltaTime;
			foreach (MonoBehaviour component in components ()) {
				if (!component.started) {
					component.started = true;
					component.Call ("Start");
				}
			}
			foreach (MonoBehaviour component in components ()) {
				component.Call ("Update");
			}
			foreach (MonoBehaviour component in components ()) {
				component.resumeCoroutines ();
			}
			foreach (Action callback in due) {
				callback ();
			}
		}

		// an SDK's answer, delivered on the next frame after its coroutines
		public static void Later (Action callback) {
			callbacks.Add (callback);
		}

		public static void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour component in components ()) {
				component.Call (methodName, value);
			}
		}

		public static void Reset () {
			foreach (GameObject o in objects) {
				o.SetActive (false);
			}
			objects.Clear ();
			callbacks.Clear ();
			Time.time = 0;
			Application.loadedLevel = 0;
			if (onReset != null) {
				onReset ();
			}
		}

		static List<MonoBehaviour> components () {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ()) {
				all.AddRange (o.activeComponents ());
			}
			return all;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Application {
		public static int loadedLevel;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

// A plain stand-in for the Unity engine: only the members that PlayUI and the example call, behaving as
// PlayUI's comments say Unity does. One scene at a time lives in memory; Time.Pass is the host's clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		/// <summary>
		/// Only a null check in this stub, unlike Unity, where a destroyed object also converts to
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }

		// Active objects only, and the components on them.
		public static Object[] FindObjectsOfType (Type type) {
			return GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.Prepend<Object> (o)).Where (type.IsInstanceOfType).ToArray ();
		}
		public static Object FindObjectOfType (Type type) {
			return FindObjectsOfType (type).FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}
		/// <summary>
		/// Only sets the flag in this stub, unlike Unity, which also runs OnEnable, OnDisable or
		/// Awake on the object's behaviours.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		/// <summary>
		/// Matches the exact name only in this stub, unlike Unity, which also accepts a path with
		/// "/".
		/// </summary>
		public static GameObject Find (string name) { return scene.Find (o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string tag) { return scene.Find (o => o.tag == tag && o.activeInHierarchy); }

		// Calls the named method, private ones too, on each behaviour of this object.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A behaviour with no such method is skipped silently in this stub, unlike Unity,
				// which by default logs an error when no receiver is found.
				method?.Invoke (behaviour, value == null ? null : new [] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		// A direct child, inactive ones too.
		public Transform FindChild (string name) {
			// Takes a plain child name only in this stub, unlike Unity, which also follows a path
			// with "/".
			return GameObject.scene.Find (o => o.transform.parent == this && o.name == name)?.transform;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
	}

	public class MonoBehaviour : Component {
		class Coroutine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float wait;
		}
		static List<Coroutine> running = new List<Coroutine> ();

		// Runs the named method at once up to its first yield.
		public void StartCoroutine (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Coroutine coroutine = new Coroutine { owner = this, name = methodName, routine = (IEnumerator)method.Invoke (this, null) };
			running.Add (coroutine);
			Resume (coroutine);
		}
		public void StopCoroutine (string methodName) {
			running.RemoveAll (c => c.owner == this && c.name == methodName);
		}
		static void Resume (Coroutine coroutine) {
			if (!coroutine.routine.MoveNext ()) {
				running.Remove (coroutine);
			} else if (coroutine.routine.Current is WaitForSeconds wait) {
				coroutine.wait = wait.seconds;
			}
		}
		// One frame of the given scaled seconds: each coroutine whose wait is over goes on.
		internal static void Frame (float scaledSeconds) {
			foreach (Coroutine coroutine in running.ToList ()) {
				coroutine.wait -= scaledSeconds;
				if (coroutine.wait <= 0 && running.Contains (coroutine)) {
					Resume (coroutine);
				}
			}
		}
		internal static void EndScene () { running.Clear (); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1;

		// Not Unity's: the host lets this many seconds pass, a one-second frame at a time, in scaled time.
		public static void Pass (int seconds) {
			for (int frame = 0; frame < seconds; frame++) {
				if (timeScale > 0) {
					MonoBehaviour.Frame (timeScale);
				}
			}
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key) { return saved.TryGetValue (key, out object value) ? (int)value : 0; }
		public static string GetString (string key) { return saved.TryGetValue (key, out object value) ? (string)value : ""; }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }
		static void Set (string key, object value) {
			saved [key] = value;
			Console.WriteLine ("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// Ends the current scene, its objects and their coroutines; the host lays out the next one.
		public static void LoadLevel (string name) {
			// Clears the scene at once in this stub, unlike Unity, which finishes the load at the
			// end of the frame.
			GameObject.scene.Clear ();
			MonoBehaviour.EndScene ();
			loadedLevelName = name;
			Console.WriteLine ("LoadLevel " + name);
		}
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component {
		public float value;
	}

	public class Text : Component {
		public string text = "";
		public int fontSize = 14;
	}
}

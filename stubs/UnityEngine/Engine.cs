// A stand-in for the Unity engine, which these machines lack: what the host's part needs beyond
// Unity's members. It holds the running scene and runs its frames as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;

		// The scene builders by build index.
		public static Action[] scenes;
		public static string prefsPath = "PlayerPrefs.txt";

		// The next frame's input: a button's label or texture name (the clickNumber-th button
		// with it), a key, the text typed into a field, the Input button held.
		public static string click;
		public static int clickNumber = 1;
		public static KeyCode key;
		public static string typed;
		public static string button;

		// The GUI lines drawn in the last frame, and whether Application.Quit was called.
		public static List<string> lines = new List<string>();
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		internal static List<string> row;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();
		static int clicks;

		// Takes a template (a prefab) out of the running scene.
		public static GameObject Prefab(GameObject template) {
			objects.Remove(template);
			return template;
		}

		public static void Load(int level) {
			objects.Clear();
			started.Clear();
			touching.Clear();
			routines.Clear();
			Application.loadedLevel = level;
			scenes[level]();
		}

		public static void Frame() {
			Time.time += step;
			MonoBehaviour[] scripts = (MonoBehaviour[])Object.FindObjectsOfType(typeof(MonoBehaviour));
			foreach (MonoBehaviour m in scripts) {
				if (started.Add(m)) {
					Call(m, "Start");
				}
			}
			Move();
			foreach (MonoBehaviour m in scripts) {
				Call(m, "Update");
			}
			foreach (KeyValuePair<IEnumerator, float> routine in routines.ToArray()) {
				if (Time.time > routine.Value) {
					routines.Remove(routine);
					StartCoroutine(routine.Key);
				}
			}
			Event.current = new Event();
			Event.current.keyCode = key;
			lines.Clear();
			clicks = 0;
			foreach (MonoBehaviour m in scripts) {
				Call(m, "OnGUI");
			}
			foreach (Object o in destroyed) {
				objects.Remove(o as GameObject);
			}
			destroyed.Clear();
			click = null;
			clickNumber = 1;
			key = KeyCode.None;
			typed = null;
			button = null;
			if (Application.pendingLevel >= 0) {
				Load(Application.pendingLevel);
				Application.pendingLevel = -1;
			}
		}

		// Runs a routine to its next yield; WaitForSeconds waits in game time.
		internal static void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		// Rigidbodies move by their velocity; colliders that start to overlap are told on both sides.
		static void Move() {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null) {
					body.position = body.position + body.velocity * step;
				}
				Collider collider = go.GetComponent<Collider>();
				if (collider != null) {
					colliders.Add(collider);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
					if (Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 1) {
						now.Add((colliders[i], colliders[j]));
						if (!touching.Contains((colliders[i], colliders[j]))) {
							Trigger(colliders[i], colliders[j]);
							Trigger(colliders[j], colliders[i]);
						}
					}
				}
			}
			touching = now;
		}

		static void Trigger(Collider collider, Collider other) {
			foreach (Component c in collider.gameObject.components.ToArray()) {
				if (c is MonoBehaviour) {
					Call((MonoBehaviour)c, "OnTriggerEnter", other);
				}
			}
		}

		static void Call(MonoBehaviour script, string method, params object[] args) {
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				info.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		internal static void Draw(string kind, string text) {
			string line = kind + ": " + text;
			if (row != null) {
				row.Add(line);
			} else {
				lines.Add(line);
			}
		}

		internal static bool Clicked(string label) {
			return label == click && ++clicks == clickNumber;
		}
	}
}

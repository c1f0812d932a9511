// Stands in for the Unity engine: the player loop that runs the scripts, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Player {
		// Scene builders by level name
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		// Sounds, URLs, loads and the quit, until the caller clears them
		public static readonly List<string> events = new List<string> ();
		// What OnGUI drew in the last frame
		public static readonly List<string> drawn = new List<string> ();

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyed = new List<Object> ();
		internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<(GameObject target, GameObject other)> collisions = new List<(GameObject, GameObject)> ();
		internal static string level;
		internal static Vector3? click;
		internal static KeyCode? key;

		// The mouse clicks in the next frame, at screen pixels with y down
		public static void Click (float x, float y) {
			click = new Vector3 (x, y, 0);
		}

		// The key goes down in the next frame
		public static void Press (KeyCode down) {
			key = down;
		}

		// The other object touches the target in the next frame
		public static void Collide (GameObject target, GameObject other) {
			collisions.Add ((target, other));
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			drawn.Clear ();
			var scripts = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var script in scripts.Where (s => !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (var (target, other) in collisions.Where (c => c.target.GetComponent<Collider> ()?.enabled != false)) {
				foreach (var script in target.components.OfType<MonoBehaviour> ()) {
					Call (script, "OnCollisionEnter", new Collision { gameObject = other });
				}
			}
			collisions.Clear ();
			scripts.ForEach (s => Call (s, "Update"));
			foreach (var invoke in invokes.FindAll (i => i.time <= Time.time + .001f)) {
				invokes.Remove (invoke);
				if (objects.Contains (invoke.script.gameObject) && !Call (invoke.script, invoke.method)) {
					Console.Error.WriteLine ("Trying to Invoke method: " + invoke.script.GetType ().Name + "." + invoke.method + " couldn't be called.");
				}
			}
			scripts.ForEach (s => Call (s, "OnGUI"));
			click = null;
			key = null;
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			if (level != null) {
				objects.Clear ();
				invokes.Clear ();
				scenes[level] ();
				Application.loadedLevelName = level;
				level = null;
			}
		}

		// Calls the script's method of that name, if it has one
		static bool Call (MonoBehaviour script, string method, params object[] args) {
			var found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke (script, args);
			return found != null;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		internal static bool quit;

		// Takes effect at the end of the frame
		public static void LoadLevel (string name) {
			Player.level = name;
			Player.events.Add ("load " + name);
		}

		public static void OpenURL (string url) {
			Player.events.Add ("url " + url);
		}

		public static void Quit () {
			quit = true;
			Player.events.Add ("quit");
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Screen {
		public static int width, height;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		// True only in the frame in which the key went down
		public static bool GetKeyDown (KeyCode down) => Player.key == down;
	}
}

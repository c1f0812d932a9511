/*
 * Sets up a 1280x720 screen and a builder for each level name, which the player loop runs when
 * that level loads. It then reads text commands line by line, turns each into input for the
 * engine, and runs one frame. Register must run before any LoadLevel, because Frame looks up the
 * builder by name. Print then reports the frame's events, the drawn lines, the objects that have
 * an animation and, in level scenes, the SceneMenu tally.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the scenes that the scripts load and feeds them typed input.
/// </summary>
public static class Program {

	public static void Register () {
		Screen.width = 1280;
		Screen.height = 720;
		Player.scenes["mainScene"] = () => {
			var menu = Menu<MainMenu> ();
			menu.ourSkin = new GUISkin ();
			menu.mainBg = new Texture { name = "mainBg" };
			menu.quitBg = new Texture { name = "quitBg" };
			menu.btn_sound = new AudioClip { name = "btn_sound" };
		};
		Player.scenes["LevelsList"] = () => {
			var menu = Menu<LevelsListMenu> ();
			menu.ourSkin = new GUISkin ();
			menu.levelsBg = new Texture { name = "levelsBg" };
			menu.loadImg = new Texture { name = "loadImg" };
			menu.btn_sound = new AudioClip { name = "btn_sound" };
		};
		// All eight level scenes, scene1 to scene8, get the same builder; the lambda never reads
		// i.
		for (int i = 1; i <= 8; i++) {
			Player.scenes["scene" + i] = () => {
				// Run's "lake" command looks up this object by its name and uses it as the other
				// side of the collision.
				new GameObject ("Lake");
				var enemy = Enemy<OnEnemyHit> ("Enemy");
				enemy.animal = enemy.transform;
				enemy.speed = 1;
				var enemy02 = Enemy<OnEnemyHit02> ("Enemy02");
				enemy02.animal = enemy02.transform;
				enemy02.speed = 1;
				var waterEnemy = Enemy<OnEnemyInWater> ("WaterEnemy");
				waterEnemy.animal = waterEnemy.transform;
				waterEnemy.speed = 1;
			};
		}
	}

	// A menu object with its sound
	static T Menu<T> () where T : MonoBehaviour, new () {
		// The AudioSource lets the script's audio accessor find a source to play button sounds on.
		var menu = new GameObject ("Menu");
		menu.AddComponent<AudioSource> ();
		return menu.AddComponent<T> ();
	}

	static T Enemy<T> (string name) where T : MonoBehaviour, new () {
		var enemy = new GameObject (name);
		// The Animation makes Print list this enemy, and the Collider's enabled flag decides
		// whether Frame delivers collisions to it.
		enemy.AddComponent<Animation> ();
		enemy.AddComponent<Collider> ();
		return enemy.AddComponent<T> ();
	}

	/// <summary>
	/// Runs one command and a frame after it; returns what is wrong with it, or null.
	/// </summary>
	public static string Run (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		// The second word is parsed once here and reused by both click and wait; the invariant
		// culture makes "2.9" read the same everywhere.
		bool number = words.Length > 1 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
		// Events are cleared before the command runs, so Print shows only what this command and
		// its frame caused.
		Player.events.Clear ();
		if (words.Length == 3 && words[0] == "click" && number && float.TryParse (words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Player.Click (x, y);
		} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse (words[1], out KeyCode key) && Enum.IsDefined (key)) {
			Player.Press (key);
		} else if (words.Length == 2 && words[0] == "wait" && number) {
			// The loop runs round(x/0.02) - 1 frames, and the frame at the end adds one more. For
			// "wait 2.9" that is 144 + 1 = 145 frames, or 2.9 s. "wait 0" still runs the final
			// 0.02 s frame.
			for (int i = 1; i < Math.Round (x / .02f); i++) {
				Player.Frame (.02f);
			}
		} else if (words.Length == 2 && (words[0] == "hit" || words[0] == "lake")) {
			var target = GameObject.Find (words[1]);
			if (target == null) {
				return "no object is named " + words[1];
			}
			// "hit" creates a short-lived bullet object to collide with; "lake" uses the scene's
			// Lake.
			var other = words[0] == "hit" ? new GameObject ("AS_Bullet(Clone)") : GameObject.Find ("Lake");
			Player.Collide (target, other);
			if (words[0] == "hit") {
				// Destroy only takes effect at the end of the next frame, so the bullet still
				// exists while OnCollisionEnter runs.
				UnityEngine.Object.Destroy (other);
			}
		} else {
			return "can't read: " + line;
		}
		Player.Frame (.02f);
		return null;
	}

	static void Main () {
		Register ();
		// The load takes effect at the end of Frame(0), which builds the scene. Start first runs
		// in the frame of "wait 0", and that frame also draws the first screen.
		Application.LoadLevel ("mainScene");
		Player.Frame (0);
		Print ("mainScene", Run ("wait 0"));
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			// The name is read before Run, because a load during the frame changes
			// loadedLevelName.
			var scene = Application.loadedLevelName;
			Print (scene, Run (line));
		}
	}

	// The scene that ran the frame, what it did and drew, and the enemies
	static void Print (string scene, string error) {
		if (error != null) {
			Console.WriteLine (error);
			return;
		}
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} at {1:0.00} s", scene, Time.time));
		foreach (var line in Player.events) {
			Console.WriteLine ("  " + line);
		}
		foreach (var line in Player.drawn) {
			Console.WriteLine ("  " + line);
		}
		foreach (var o in Player.objects) {
			var animation = o.GetComponent<Animation> ();
			// Only objects with an Animation are listed, which means the enemies.
			if (animation != null) {
				Console.WriteLine ("  " + o.name + " at " + o.transform.position + ", playing " + (animation.playing ?? "nothing"));
			}
		}
		if (Application.loadedLevelName.StartsWith ("scene")) {
			Console.WriteLine ("  score " + SceneMenu.score + ", deadEnemy " + SceneMenu.deadEnemy + ", enemyChk " + SceneMenu.enemyChk);
		}
	}
}

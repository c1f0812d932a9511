/*
 * Drives the example's scenes through Program.Run and the player loop. The tests check events,
 * drawn lines, positions, animations, saved prefs and the SceneMenu tally. All engine state is
 * static, so the constructor wipes saved prefs and the tally and registers the scenes again before
 * each test. Load builds a scene before the first command runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, through the example's scenes and the stand-in's player loop.
/// </summary>
public class GameTests {

	// Button centres on the 1280x720 screen
	const string play = "click 640 273", more = "click 640 403", sound = "click 640 533";
	/// <summary>
	/// These are the Yes and No buttons of the dialog that Escape opens on the main menu.
	/// </summary>
	const string yes = "click 640 317", no = "click 640 461";

	public GameTests () {
		// Deleting the file means Saved sees only what this test wrote.
		PlayerPrefs.DeleteAll ();
		SceneMenu.score = SceneMenu.deadEnemy = SceneMenu.enemyChk = 0;
		Program.Register ();
	}

	static void Load (string scene) {
		Application.LoadLevel (scene);
		// The zero-length frame builds the queued scene without advancing time; the scripts' Start
		// waits for the next frame.
		Player.Frame (0);
	}

	static void Run (string command) {
		// Program.Run returns null on success, so an unreadable command fails the test.
		Assert.Null (Program.Run (command));
	}

	static string Saved => File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt"));

	// Level button N of the grid of four columns in two rows
	static string Level (int n) => "click " + (316 + 216 * ((n - 1) % 4)) + " " + (n <= 4 ? 281 : 468);

	/// <summary>
	/// A missing object makes this throw, so the tests check for removed objects with Find
	/// directly.
	/// </summary>
	static float Z (string name) => GameObject.Find (name).transform.position.z;

	static string Playing (string name) => GameObject.Find (name).GetComponent<Animation> ().playing;

	static void Tally (int score, int deadEnemy) {
		Assert.Equal (score, SceneMenu.score);
		Assert.Equal (deadEnemy, SceneMenu.deadEnemy);
		// enemyChk is expected to be 1 once any enemy has died, and 0 before that.
		Assert.Equal (deadEnemy > 0 ? 1 : 0, SceneMenu.enemyChk);
	}

	[Fact]
	public void PlayLoadsTheLevelList () {
		Load ("mainScene");
		Run (play);
		Assert.Equal ("LevelsList", Application.loadedLevelName);
	}

	[Fact]
	public void MoreOpensTheStorePage () {
		Load ("mainScene");
		Run (more);
		Assert.Contains ("url https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", Player.events);
	}

	[Fact]
	public void SoundIsOnAtFirstAndTogglesAndIsSaved () {
		Load ("mainScene");
		// One frame runs Start, which by then has saved sound as 1.
		Run ("wait 0");
		Assert.Contains ("sound=1", Saved);
		Run (sound);
		Assert.Equal (new[] { "sound btn_sound" }, Player.events);
		Assert.Contains ("sound=2", Saved);
		Run (play);
		Run (Level (1));
		// With sound set to 2, the level button loads the level without a button sound.
		Assert.Equal (new[] { "load scene1" }, Player.events);

		Load ("mainScene");
		Run (sound);
		Assert.Equal (new[] { "sound btn_sound" }, Player.events);
		Assert.Contains ("sound=1", Saved);
		Run (play);
		Run (Level (1));
		Assert.Equal (new[] { "sound btn_sound", "load scene1" }, Player.events);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting () {
		Load ("mainScene");
		// An unreadable command returns its message instead of null.
		Assert.Equal ("can't read: key Space", Program.Run ("key Space"));
		Run ("key Escape");
		Assert.Contains ("label \"QUIT?\" label (388, 129.6, 504, 504)", Player.drawn);
		Run (no);
		// The main menu label is asserted only after one more frame.
		Run ("wait 0");
		Assert.Contains ("label \"MAIN MENU\" label (388, 122.4, 504, 504)", Player.drawn);
		Run ("key Escape");
		Run (yes);
		Assert.Contains ("quit", Player.events);
	}

	[Fact]
	public void LevelButtonsOpenOnlyUnlockedLevels () {
		// With sound on, a locked level's button plays its sound but loads nothing. Level 1 needs
		// no key to open.
		PlayerPrefs.SetInt ("sound", 1);
		for (int n = 2; n <= 8; n++) {
			Load ("LevelsList");
			// For example, Level(6) clicks x = 316 + 216*1 = 532 and y = 468.
			Run (Level (n));
			Assert.Equal (new[] { "sound btn_sound" }, Player.events);
			PlayerPrefs.SetInt ("level" + n, 1);
		}
		for (int n = 1; n <= 8; n++) {
			Load ("LevelsList");
			Run (Level (n));
			Assert.Equal (new[] { "sound btn_sound", "load scene" + n }, Player.events);
			Assert.Contains ("currLevel=" + n, Saved);
		}
	}

	[Fact]
	public void EscapeLeavesTheLevelList () {
		Load ("LevelsList");
		Run ("key Escape");
		Assert.Equal ("mainScene", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyWalksDivesAndDiesOnTheSecondBullet () {
		Load ("scene1");
		Run ("wait 2.9");
		// The position is compared to three decimals. At speed 1, the enemy reaches z = -2.9 after
		// 2.9 s.
		Assert.Equal (-2.9f, Z ("Enemy"), 3);
		Assert.Null (Playing ("Enemy"));
		Run ("wait 0.2");
		Assert.Equal ("dive", Playing ("Enemy"));
		// After its dive is stopped by hand, the enemy is found playing dive again 3 s later.
		GameObject.Find ("Enemy").GetComponent<Animation> ().Stop ();
		Run ("wait 3");
		Assert.Equal ("dive", Playing ("Enemy"));
		Assert.Equal ("no object is named Nobody", Program.Run ("hit Nobody"));
		Run ("lake Enemy");
		Tally (0, 0);
		Run ("hit Enemy");
		Tally (10, 0);
		Run ("hit Enemy");
		// The second hit adds 20 and counts a kill; a third hit changes nothing.
		Tally (30, 1);
		Run ("hit Enemy");
		Tally (30, 1);
		Run ("wait 3.9");
		Assert.NotNull (GameObject.Find ("Enemy"));
		Run ("wait 0.2");
		// The killed enemy is removed between 3.9 and 4.1 s after the kill.
		Assert.Null (GameObject.Find ("Enemy"));
	}

	[Fact]
	public void Enemy02DiesOnTheSecondBulletAndGoesAfter12Seconds () {
		Load ("scene1");
		Run ("wait 1");
		Assert.Equal (-1, Z ("Enemy02"), 3);
		Run ("hit Enemy02");
		Tally (10, 0);
		Run ("hit Enemy02");
		Tally (30, 1);
		Assert.Equal ("death", Playing ("Enemy02"));
		Run ("hit Enemy");
		Run ("hit Enemy");
		Tally (60, 2);
		Run ("wait 11.9");
		Assert.NotNull (GameObject.Find ("Enemy02"));
		Run ("wait 0.2");
		Assert.Null (GameObject.Find ("Enemy02"));
	}

	[Fact]
	public void WaterEnemyFliesSwimsAndFalls () {
		Load ("scene1");
		Run ("wait 1");
		Run ("hit WaterEnemy");
		Tally (10, 0);
		Assert.Equal ("fly", Playing ("WaterEnemy"));
		Run ("wait 0.4");
		Assert.Equal (0, Z ("WaterEnemy"));
		Run ("wait 0.2");
		Assert.True (Z ("WaterEnemy") > 0);
		Run ("lake WaterEnemy");
		Assert.Equal ("swim", Playing ("WaterEnemy"));
		Run ("hit WaterEnemy");
		Tally (30, 1);
		Assert.Equal ("FallingToHitTheFloor", Playing ("WaterEnemy"));
		// The disabled collider makes Frame skip later hits, so the next hit leaves the tally
		// unchanged.
		Assert.False (GameObject.Find ("WaterEnemy").GetComponent<Collider> ().enabled);
		Run ("hit WaterEnemy");
		Tally (30, 1);
		Run ("wait 2.9");
		Assert.NotNull (GameObject.Find ("WaterEnemy"));
		Run ("wait 0.2");
		Assert.Null (GameObject.Find ("WaterEnemy"));
	}

	[Fact]
	public void WaterEnemyKilledOutsideTheLakeStaysAndCountsOnce () {
		Load ("scene1");
		Run ("hit WaterEnemy");
		Run ("hit WaterEnemy");
		Run ("hit WaterEnemy");
		Tally (30, 1);
		Run ("wait 4");
		// This enemy, killed before it reached the lake, is still present after 4 s.
		Assert.NotNull (GameObject.Find ("WaterEnemy"));
	}
}

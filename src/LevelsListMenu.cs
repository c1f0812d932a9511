/*
 * Shows a level-select grid of eight buttons on a background panel and loads the chosen level's
 * scene. Start caches the screen size, the sound setting and the unlock flags from PlayerPrefs,
 * then sizes the fonts, and OnGUI redraws the grid from those cached values on every GUI event.
 * Level 1 is always open, while levels 2 to 8 open only when their flag is exactly 1, so an absent
 * key (read as 0) shows as locked. Escape returns to the main scene.
 */
using UnityEngine;

public class LevelsListMenu : MonoBehaviour {

	public GUISkin ourSkin;
	public Texture levelsBg;
	public Texture loadImg;
	public AudioClip btn_sound;

	/// <summary>
	/// Every rectangle is measured in multiples of SH and centred on SW*.5, so the layout keeps its
	/// shape on any screen.
	/// </summary>
	private float SW, SH;
	private int counter;
	private int currLevel;
	private int sound;
	/// <summary>
	/// Read only in Start, so a flag changed elsewhere shows up the next time this scene loads.
	/// </summary>
	private int level2, level3, level4, level5, level6, level7, level8;

	private GUIStyle btnStyle;
	private GUIStyle btnLockStyle;
	private GUIStyle labelStyle;

	void Start () {
		SW = Screen.width;
		SH = Screen.height;
		sound = PlayerPrefs.GetInt ("sound");
		
		counter = PlayerPrefs.GetInt ("counter");
		level2 = PlayerPrefs.GetInt ("level2");
		level3 = PlayerPrefs.GetInt ("level3");
		level4 = PlayerPrefs.GetInt ("level4");
		level5 = PlayerPrefs.GetInt ("level5");
		level6 = PlayerPrefs.GetInt ("level6");
		level7 = PlayerPrefs.GetInt ("level7");
		level8 = PlayerPrefs.GetInt ("level8");
		

		// Must come after SH is set, since setGUI scales the font sizes from it.
		setGUI ();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("mainScene");		
		}
	}

	void OnGUI () {
		GUI.skin = ourSkin;

		GUI.DrawTexture (new Rect (SW*.5f - SH*.7f, SH*.15f, SH*1.4f, SH*.7f), levelsBg);
		GUI.Label (new Rect (SW*.5f - SH*.35f, SH*.17f, SH*.7f, SH*.7f), "LEVELS", labelStyle);

		// Buttons are 0.2 SH squares on a 0.3 SH stride: with SH = 1000 the columns start at SW/2
		// - 550, -250, +50 and +350 and the rows at y 290 and 550, inside a panel spanning SW/2 ±
		// 700.
		if (GUI.Button (new Rect(SW*.5f - SH*.55f, SH*.29f, SH*.2f, SH*.2f), "1", btnStyle)) {
			playSound();
			currLevel = 1;
			// Saved before LoadLevel so the chosen number is already in PlayerPrefs when the new
			// scene starts.
			PlayerPrefs.SetInt ("currLevel", currLevel);
			PlayerPrefs.Save ();
			Application.LoadLevel ("scene1");
		}

		//gui btn 2
		if(level2 == 1) {
			// Shown only when level 2 is unlocked; otherwise the same spot gets a blank
			// locked-style button whose click just plays the sound.
			if (GUI.Button (new Rect(SW*.5f - SH*.25f, SH*.29f, SH*.2f, SH*.2f), "2", btnStyle)) {
				playSound();
				currLevel = 2;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene2");
			}
		}else if(GUI.Button (new Rect(SW*.5f - SH*.25f, SH*.29f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

		//gui btn 3
		if(level3 == 1) {
			if (GUI.Button (new Rect(SW*.5f + SH*.05f, SH*.29f, SH*.2f, SH*.2f), "3", btnStyle)) {
				playSound();
				currLevel = 3;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene3");
			}
		}else if(GUI.Button (new Rect(SW*.5f + SH*.05f, SH*.29f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

		//gui btn 4
		if(level4 == 1) {
			if (GUI.Button (new Rect(SW*.5f + SH*.35f, SH*.29f, SH*.2f, SH*.2f), "4", btnStyle)) {
				playSound();
				currLevel = 4;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene4");
			}
		}else if(GUI.Button (new Rect(SW*.5f + SH*.35f, SH*.29f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

		//gui btn 5
		if (level5 == 1) {
			if (GUI.Button (new Rect(SW*.5f - SH*.55f, SH*.55f, SH*.2f, SH*.2f), "5", btnStyle)) {
				playSound();
				currLevel = 5;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene5");
			}
		}else if(GUI.Button (new Rect(SW*.5f - SH*.55f, SH*.55f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

		//gui btn 6
		if (level6 == 1) {
			if (GUI.Button (new Rect(SW*.5f - SH*.25f, SH*.55f, SH*.2f, SH*.2f), "6", btnStyle)) {
				playSound();
				currLevel = 6;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene6");
			}
		}else if(GUI.Button (new Rect(SW*.5f - SH*.25f, SH*.55f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

		//gui btn 7
		if (level7 == 1) {
			if (GUI.Button (new Rect(SW*.5f + SH*.05f, SH*.55f, SH*.2f, SH*.2f), "7", btnStyle)) {
				playSound();
				currLevel = 7;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene7");
			}
		}else if(GUI.Button (new Rect(SW*.5f + SH*.05f, SH*.55f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

		//gui btn 8
		if (level8 == 1) {
			if (GUI.Button (new Rect(SW*.5f + SH*.35f, SH*.55f, SH*.2f, SH*.2f), "8", btnStyle)) {
				playSound();
				currLevel = 8;
				PlayerPrefs.SetInt ("currLevel", currLevel);
				PlayerPrefs.Save ();
				Application.LoadLevel ("scene8");
			}
		}else if(GUI.Button (new Rect(SW*.5f + SH*.35f, SH*.55f, SH*.2f, SH*.2f), "", btnLockStyle)){playSound();}

	}

	// set the GUI style
	void setGUI(){
		btnStyle = ourSkin.GetStyle ("btnStyle2");
		btnLockStyle = ourSkin.GetStyle ("btnLevelLock");
		labelStyle = ourSkin.GetStyle ("label");
		// Truncated to int: with SH = 1000 the label font is 120 and the button font 80.
		labelStyle.fontSize = (int)(SH * .12f);
		btnStyle.fontSize = (int)(SH * .08f);
	}

	// play the sound
	void playSound () {
		// The sound plays only when the stored setting is 1.
		if(sound == 1){
			audio.PlayOneShot (btn_sound);
		}
	}
}

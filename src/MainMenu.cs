/*
 * Runs the main menu, which switches between the menu panel and a quit confirmation through the
 * mainIs flag: Escape shows the confirmation, NO returns to the menu and YES quits. PLAY loads the
 * level list scene. The sound setting lives in PlayerPrefs as 1 for on and 2 for off, and the
 * SOUND button flips it and saves it at once.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Texture mainBg;
	public Texture quitBg;
	public GUISkin ourSkin;
	public AudioClip btn_sound;

	private bool mainIs;
	private int sound;
	private int counter;
	private float SW, SH;

	private GUIStyle btnStyle;
	private GUIStyle labelStyle;
	private GUIStyle btnSoundOn;
	private GUIStyle btnSoundOff;

	void Start () {
		SW = Screen.width;
		SH = Screen.height;
		mainIs = true;
	
		// Called after SW and SH are set, since the font sizes are scaled from SH.
		setGUI ();

		// An unset key reads as 0, which is turned into 1 so sound starts on.
		sound = PlayerPrefs.GetInt ("sound");
		if (sound == 0) {
			sound = 1;
			PlayerPrefs.SetInt ("sound", sound);
			PlayerPrefs.Save ();
		}
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			mainIs = false;
		}
	}

	void OnGUI () {
		GUI.skin = ourSkin;

		if (mainIs) {

			GUI.DrawTexture (new Rect (SW*.5f - SH*.35f, SH*.15f, SH*.7f, SH*.7f), mainBg);
			GUI.Label (new Rect (SW*.5f - SH*.35f, SH*.17f, SH*.7f, SH*.7f), "MAIN MENU", labelStyle);

			if (GUI.Button (new Rect(SW*.5f - SH*.24f, SH*.3f, SH*.48f, SH*.16f), "PLAY", btnStyle)) {
				playSound();
				Application.LoadLevel ("LevelsList");
			}
			
			if (GUI.Button (new Rect(SW*.5f - SH*.24f, SH*.48f, SH*.48f, SH*.16f), "MORE", btnStyle)) {
				playSound();
				Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
			}


			// Only the values 1 and 2 draw the SOUND button, and Start has already replaced 0.
			if(sound == 1){
				if (GUI.Button (new Rect(SW*.5f - SH*.24f, SH*.66f, SH*.48f, SH*.16f), "SOUND", btnStyle)) {
					// The click sound plays before the switch to 2, while sound is still on.
					playSound();
					sound = 2;
					PlayerPrefs.SetInt ("sound", sound);
					PlayerPrefs.Save ();
				}
			}else if (sound == 2){
				if (GUI.Button (new Rect(SW*.5f - SH*.24f, SH*.66f, SH*.48f, SH*.16f), "SOUND", btnSoundOff)) {
					// Set to 1 before playSound so that turning sound back on is heard too.
					sound = 1;
					playSound();
					PlayerPrefs.SetInt ("sound", sound);
					PlayerPrefs.Save ();
				}
			}
		}else{
			GUI.DrawTexture (new Rect (SW*.5f - SH*.35f, SH*.15f, SH*.7f, SH*.7f), quitBg);
			GUI.Label (new Rect (SW*.5f - SH*.35f, SH*.18f, SH*.7f, SH*.7f), "QUIT?", labelStyle);
			
			if (GUI.Button (new Rect(SW*.5f - SH*.24f, SH*.36f, SH*.48f, SH*.16f), "YES", btnStyle)) {
				playSound();
				Application.Quit();
			}
			
			if (GUI.Button (new Rect(SW*.5f - SH*.24f, SH*.56f, SH*.48f, SH*.16f), "NO", btnStyle)) {
				playSound();
				mainIs = true;
			}
		}
	}

	// set the GUI style
	void setGUI(){
		btnStyle = ourSkin.GetStyle ("btnStyle");
		labelStyle = ourSkin.GetStyle ("label");
		btnSoundOff = ourSkin.GetStyle ("btnSoundOff");
		labelStyle.fontSize = (int)(SH * .12f);
		btnStyle.fontSize = (int)(SH * .08f);
		btnSoundOff.fontSize = (int)(SH * .08f);
	}

	// play the sound
	void playSound () {
		if(sound == 1){
			audio.PlayOneShot (btn_sound);
		}
	}
}

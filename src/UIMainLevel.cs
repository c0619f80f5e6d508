/*
 * Main menu controller that initialises the stored keys, opens scenes, quits on Escape and keeps
 * the sound and music toggles in step with stored prefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMainLevel : MonoBehaviour {
	public Toggle toggle_sound,toggle_music;
	public GameObject panel_option;
	// Use this for initialization
	void Awake(){
		CSDL.initKey ();
	}

	void Start () {
	}

	void OnEnable(){
		loadStateToggle ();
	}

	void FixedUpdate () {
		// Escape is polled each physics step.
		if (Input.GetKey (KeyCode.Escape)){
			Application.Quit ();
		}
		
	}
	public void button_StartGame(){
		Application.LoadLevel ("SelectLevel");
	}

	public void button_OptionGame(){
		UIPanelShow.show_PANEL_ANIMATOR (panel_option);
	}

	public void toggle_soundChange(){
		CSDL.setIPlayPref (CSDL.sound, toggle_sound.isOn ? 1 : 0);
		loadStateToggle ();
	}

	public void toggle_musicChange(){
		CSDL.setIPlayPref (CSDL.music, toggle_music.isOn ? 1 : 0);
		loadStateToggle ();
	}
	private void loadStateToggle(){
		// Only a stored 1 counts as on; any other value leaves the toggle off.
		if (CSDL.getIPlayPref (CSDL.sound) == 1) {
			toggle_sound.isOn = true;
		} else {
			toggle_sound.isOn = false;
		}
		if (CSDL.getIPlayPref (CSDL.music) == 1) {
			toggle_music.isOn = true;
		} else {
			toggle_music.isOn = false;
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

public class UIMainLevel : MonoBehaviour {
	public Toggle toggle_sound,toggle_music;
	// Use this for initialization
	void Awake(){
		// Keys must be set up before OnEnable reads preferences, which is why this is in Awake.
		CSDL.initKey ();
	}

	void Start () {
	}

	void OnEnable(){
		loadStateToggle ();
	}

	void FixedUpdate () {
		// GetKey is true every step while held; Quit is called repeatedly until the app exits.
		if (Input.GetKey (KeyCode.Escape)){
			Application.Quit ();
		}
		
	}
	public void button_StartGame(){
		Application.LoadLevel ("SelectLevel");
	}

	public void button_OptionGame(){

	}

	public void toggle_soundChange(){
		loadStateToggle ();
	}

	public void toggle_musicChange(){
		loadStateToggle ();
	}
	private void loadStateToggle(){
		if (CSDL.getIPlayPref (CSDL.sound) == 1) {
		} else {
		}
		if (CSDL.getIPlayPref (CSDL.music) == 1) {
		} else {
		}
	}
}

/*
 * Panel helper that activates an object and sets its Animator "open" flag. Hiding only clears the
 * flag, and the object stays active until eventHidePanel runs.
 */
using UnityEngine;

public class UIPanelShow : MonoBehaviour {

	void Start () {
	}
	public void showPanel(){
		gameObject.SetActive (true);
		Animator an = gameObject.GetComponent<Animator>();
		an.SetBool ("open", true);
	}

	public void hidePanel(){
		Animator an = gameObject.GetComponent<Animator>();
		an.SetBool ("open", false);
	}
		
	public void eventHidePanel(){
		gameObject.SetActive (false);
	}

	public static void show_PANEL_ANIMATOR(GameObject g){
		// The object must carry a UIPanelShow.
		g.GetComponent<UIPanelShow> ().showPanel ();
	}
	public static void hide_PANEL_ANIMATOR(GameObject g){
		g.GetComponent<UIPanelShow> ().hidePanel ();
	}
}

/*
 * Runs the in-game HUD, with most game state shared through the static Stt fields. Pausing sets
 * Time.timeScale to 0 and resuming restores it. Skill buttons and item pickups forward to
 * GeneralScripts. button_play and nextlevel set up a level and flash its name. showpanelLoseGame
 * saves the best score and adds the run's coins to the stored total, then animates the final
 * counts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Facebook.Unity;

public class UIGamePlay : MonoBehaviour {

	public GameObject btnpause;

	private GeneralScripts generalscripts;


	public GameObject group_losegame,group_playgame,group_pausegame;
	public Text lblscore_current_gameover,lblscore_best_gameover,
				lblscore_main,
				lblmain_levelname,lblmain_collectitem,
				lbltextlevel_pause,
				lbllevel_name,
				lblL1,lblL2,lblL3,lblM1,lblM2,lblM3,lblX1,lblX2,lblX3;

	public PlayerControl playControl;
	public SoundControl soundcontrol;

	void Start () {
		generalscripts=GameObject.Find ("GeneralScripts").GetComponent<GeneralScripts> ();
		Stt.bgtilemove=true;
		btnpause.SetActive (false);
	}

	public void button_pause(){
		// Pause is ignored outside a running game, and a second press resumes instead.
		if (!Stt.bgamerun)
			return;
		if (Stt.pausegame == false) {
			Stt.pausegame=true;
			Time.timeScale=0;
			UIPanelShow.show_PANEL_ANIMATOR(group_pausegame);
			lbltextlevel_pause.text = "LEVEL "+Stt.level;
		} else {
			button_resume();
		}
		soundcontrol.sbuttonClick ();
	}

	public void button_resume(){
		UIPanelShow.hide_PANEL_ANIMATOR(group_pausegame);
		Stt.pausegame=false;
		Time.timeScale=1;
		// If the game has stopped running, the time scale is kept frozen even after the pause
		// panel closes.
		if(Stt.bgamerun==false)
			Time.timeScale=0;
		soundcontrol.sbuttonClick ();
	}

	public void button_reload(){
		soundcontrol.sbuttonClick ();
		// Reloading from the pause panel must not carry the frozen time into the new scene.
		Time.timeScale=1;
		Application.LoadLevelAsync (Application.loadedLevel);
	}

	public void button_armor(){
		generalscripts.action_armor ();
		soundcontrol.sbuttonClick ();
	}

	public void button_fire(){
		generalscripts.action_destroyall ();
	}

	public void button_ice(){
		generalscripts.action_ice ();
		soundcontrol.sSkillIce ();
	}

	public void button_damgx2(){
		generalscripts.action_damgx2 ();
	}

	public void button_play(){
        
		btnpause.SetActive(true);
		group_playgame.GetComponent<UIPanelShow>().hidePanel();
		generalscripts.button_playGame();
		// The play panel is hidden and the game started before the player level is loaded and its
		// name shown.
		generalscripts.loadPlayerLevel ();
		StartCoroutine(showLevelName ());
		soundcontrol.sbuttonClick ();
	}

	public void button_quit(){
		if (Time.timeScale == 0)
			Time.timeScale = 1;
		Application.LoadLevelAsync ("GameStart");
	}

	IEnumerator showLevelName(){
		lblmain_levelname.GetComponent<UIPanelShow> ().showPanel ();
		lblmain_levelname.text = "LEVEL " + Stt.level;
		lbllevel_name.text="Level "+Stt.level;
		yield return new WaitForSeconds(0.5f);
		lblmain_levelname.GetComponent<UIPanelShow>().hidePanel();
	}

	public void showpanelLoseGame(){
		UIPanelShow.show_PANEL_ANIMATOR (group_losegame);
		btnpause.SetActive (false);
		// The best score is replaced only when strictly beaten. Coins below are added on every
		// loss.
		if (Stt.currentCoin > CSDL.getIPlayPref (CSDL.score)) {
			CSDL.setIPlayPref(CSDL.score,Stt.currentCoin);
			Plugin.GameServiceController.instance.ReportScore (CSDL.getIPlayPref(CSDL.score),"");
		}
		CSDL.setIPlayPref (CSDL.coin, CSDL.getIPlayPref (CSDL.coin) + Stt.currentCoin);
		// Stops any level-name or item-banner coroutine still waiting, so only the count-up runs.
		StopAllCoroutines ();
		StartCoroutine (WaitGameOver (0.3f));
		generalscripts.hideArmorDamage ();
		soundcontrol.mStopGamePlay ();
		soundcontrol.sLevelComplete ();
	}

	IEnumerator WaitGameOver(float time){
		lblL1.text=" x"+Stt.l1;
		lblL2.text=" x"+Stt.l2;
		lblL3.text=" x"+Stt.l3;
		lblM1.text=" x"+Stt.m1;
		lblM2.text=" x"+Stt.m2;
		lblM3.text=" x"+Stt.m3;
		lblX1.text=" x"+Stt.x1;
		lblX2.text=" x"+Stt.x2;
		lblX3.text=" x"+Stt.x3;
		yield return new WaitForSeconds (0.1f);
		lblscore_current_gameover.gameObject.SetActive (true);
		// Counts up in steps of a tenth of the total, at least 1. For example, 250 shows 25, 50
		// ... 250, and 105 steps by 10 to 110 before the line after the loop shows the exact 105.
		// A score of 0 skips the loop.
		for (int i=0; i<Stt.currentCoin;) {
			i+=Mathf.Max(1, Stt.currentCoin/10);
			lblscore_current_gameover.text = "Score current: " + i + "";
			yield return new WaitForSeconds (0.01f);
		}
		lblscore_current_gameover.text = "Score current: " + Stt.currentCoin + "";
        yield return new WaitForSeconds(0.3f);
		lblscore_best_gameover.gameObject.SetActive (true);
		// Same count-up for the stored best score, re-read on each pass.
		for (int i=0; i<(CSDL.getIPlayPref(CSDL.score));) {
			i+=Mathf.Max(1, CSDL.getIPlayPref(CSDL.score)/10);
			lblscore_best_gameover.text = "Score best: " + i + "";
			yield return new WaitForSeconds (0.01f);
		}
		lblscore_best_gameover.text = "Score best: " + CSDL.getIPlayPref(CSDL.score) + "";
	}

	public void button_resumeItemBuy(){
		// Resumes a paused running game, or just unfreezes time when the game is over.
		if (Stt.bgamerun && Stt.pausegame) {
			button_resume();
		} else if (!Stt.bgamerun && Time.timeScale==0) {
			Time.timeScale=1;
		}
	}

	public void nextlevel(){
		print ("next level");
		generalscripts.action_destroyall ();
		Stt.level++;
		Stt.opp_number = 0;
		// Enemies needed to win grow with level: level 3 needs 80.
		Stt.opp_max_win = Stt.level * 10 + 50;
		playControl.loadPlayerSelect ();
		generalscripts.randomMap ();
		generalscripts.loadArmorDamage ();
		StartCoroutine(showLevelName ());
	}

	public void updateScoreMain(){
		lblscore_main.text = Stt.currentCoin + "";
	}
	IEnumerator textgun(int tt){
		UIPanelShow.show_PANEL_ANIMATOR (lblmain_collectitem.gameObject);
		// Codes 1–4 pick a sword but map to category_gun 1, 3, 4 and 2, not the same number. Codes
		// 5–8 fire a skill. Any other code shows the banner with its previous text and no effect.
		switch (tt) {
		case 1: lblmain_collectitem.text = "NORMAL SWORD";
				Stt.category_gun=1;
				soundcontrol.sItemGunCollect();
				break;
		case 2: lblmain_collectitem.text = "NOVA SWORD";
				Stt.category_gun=3;
				soundcontrol.sItemGunCollect();
				break;
		case 3: lblmain_collectitem.text = "FIRE BIRD SWORD";
				Stt.category_gun=4;
				soundcontrol.sItemGunCollect();
				break;
		case 4: lblmain_collectitem.text = "LIGHING SWORD";
				Stt.category_gun=2;
				soundcontrol.sItemGunCollect();
				break;
		case 5: lblmain_collectitem.text = "LIFE ARMOR";
				generalscripts.action_armor();
				soundcontrol.sItemGiveAddCollect()	;
				break;
		case 6: lblmain_collectitem.text = "DAMAGE DOUBLE";
				generalscripts.action_damgx2();
				soundcontrol.sItemGiveAddCollect();
				break;
		case 7: lblmain_collectitem.text = "DESTROY";
				generalscripts.action_destroyall();
				soundcontrol.sItemGiveAddCollect();
				break;
		case 8: lblmain_collectitem.text = "ICE ALL";
				generalscripts.action_ice();
				soundcontrol.sItemGiveAddCollect();
				break;
		}
		yield return new WaitForSeconds(0.5f);
		UIPanelShow.hide_PANEL_ANIMATOR (lblmain_collectitem.gameObject);
	}
	public void showTextGun(int tt){
		StartCoroutine (textgun (tt));
	}

	public void ButtonLeaderboard(){
		Plugin.GameServiceController.instance.ShowLeaderboard ();
	}
	public void ButtonShareFacebook(){
		FacebookControl.instance.CallFBLogin ();
	}
}

/*
 * An enemy falls straight down, with its speed and hit points both raised by Stt.level, and dies
 * when shots bring hp to zero or when it touches the player, which also triggers OnLose. Death
 * decrements the lane counter set by reviceNumberLine, spawns an explosion, may drop a gun pickup,
 * plays a sound and bumps a kill counter chosen from the object's name. Scoring and level
 * progression run through checkScore just before a shot-down enemy dies. reviceIce, pauseObject
 * and resumeObject stop or restore the downward velocity that Start computes.
 */
using UnityEngine;

public class OppObject : MonoBehaviour {
	public int hp;
	int inithp;
	int speedmove = 6;
	float speedRate = 0.4f;
	Animator animator;
	BoxCollider2D collider2d;
	GeneralScripts generalscripts;
	SoundControl soundcontrol;
	GameObject guncollect;
	int line_self;
	GameObject PsBum;
	UIGamePlay uiGamePlay;

	void Start () {
		generalscripts = GameObject.Find ("GeneralScripts").GetComponent<GeneralScripts> ();
		uiGamePlay = GameObject.Find ("UIGamePlay").GetComponent<UIGamePlay> ();
		soundcontrol = FindObjectOfType<SoundControl> ();
		PsBum = (GameObject)Resources.Load("Prefabs/PSBum");

		animator = GetComponent<Animator> ();
		collider2d = GetComponent<BoxCollider2D> ();
		guncollect = (GameObject)Resources.Load("Prefabs/guncollect");

		// Example: at level 2 speedmove becomes 8, so the downward speed set below is 0.4 * 8 =
		// 3.2 units per second.
		speedmove = speedmove + Stt.level;

		GetComponent<Rigidbody2D>().velocity = Vector3.down * speedRate * speedmove;

		hp = hp + Stt.level * Constrains.FUNTION_HP_OPP;
		// inithp keeps the scaled starting health so the coin reward in checkScore does not depend
		// on damage already taken.
		inithp = hp;
	}

	void reviceNumberLine(int line_number){
		line_self = line_number;
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "myplayer") {
			oppdie ();
			generalscripts.OnLose ();
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "shoot_thuong"){
			Destroy (other.gameObject);
			checkHP ();
		}
		if (other.gameObject.tag == "shoot_laze"){
			checkHP ();
		}
		if (other.gameObject.tag == "shoot_lienthanh"){
			Destroy (other.gameObject);
			checkHP ();
		}
	}

	/// <summary>
	/// This fires on every physics step while the shot overlaps, so this weapon damages repeatedly
	/// rather than once per contact.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "shoot_lua"){
			checkHP ();
		}
	}

	/// <summary>
	/// Damage is Stt.damage times a multiplier for the current gun category, and any category
	/// outside 1 to 4 does no damage. Example: category 2 with damage 3 removes 450 hp.
	/// </summary>
	void checkHP(){
		if (Stt.category_gun == 1) {
			hp = hp - Stt.damage * 60;
		}else if(Stt.category_gun == 2){
			hp = hp - Stt.damage * 150;
		}else if(Stt.category_gun == 3){
			hp = hp - Stt.damage * 70;
		}else if(Stt.category_gun == 4){
			hp = hp - Stt.damage * 110;
		}



		if (hp <= 0) {
			// Scoring runs before oppdie, so the kill is counted before the object is destroyed.
			checkScore ();
																		//kiem tra xem so luong dich cua duong do con bao nhieu
			oppdie ();
		}
	}

	void oppdie(){
		// Only lanes 1 to 4 have counters, so any other line_self value leaves all of them
		// unchanged.
		switch(line_self){
			case 1:
				Stt.line1_opps -= 1;
				break;
			case 2:
				Stt.line2_opps -= 1;
				break;
			case 3:
				Stt.line3_opps -= 1;
				break;
			case 4:
				Stt.line4_opps -= 1;
				break;
		}

		GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
		collider2d.enabled = false;

		gameObject.SetActive (false);

		Instantiate (PsBum, transform.position, Quaternion.identity);


		if (Stt.bgamerun == true) { //bgamerun neu dung trong game choi roi thi ds khong rot ra gun hay item
			// Random.Range excludes its upper bound for integers, giving 1 to 19, so a pickup
			// drops on about one death in 19.
			int random = Random.Range (1, 20);
			if (random == 1) {
				Instantiate(guncollect, transform.position, Quaternion.identity);
			}
		}
		soundcontrol.sHumanDie ();

		checkNumberOppsDie ();

		Destroy (gameObject);
	}

	void checkScore(){
		// Integer division drops any remainder of inithp.
		Stt.currentCoin = Stt.currentCoin + inithp / Constrains.FUNTION_INIT_HP;
		uiGamePlay.updateScoreMain ();
		Stt.opp_number++;
		if(Stt.opp_number >= Stt.opp_max_win){
			uiGamePlay.nextlevel ();
			return;
		}
	}

	void reviceIce(){
		GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
		animator.SetInteger ("tt", 1);
		// The guard stops repeated freezes from scheduling extra thaws, so the first 3-second
		// timer stands.
		if(!IsInvoking ()){
			Invoke ("continueIce", 3f);
		}
	}

	void continueIce(){
		animator.SetInteger ("tt", 0);
		GetComponent<Rigidbody2D> ().velocity = Vector3.down * speedRate * speedmove;
		Stt.bdongbang = false;
	}

	void pauseObject(){
		GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
	}

	void resumeObject(){
		GetComponent<Rigidbody2D> ().velocity = Vector3.down * speedRate * speedmove;
	}

	void checkNumberOppsDie(){
		// The checks run in order and stop at the first match, so a name holding several tags is
		// counted once, under the earliest one tested.
		if(gameObject.name.Contains ("L1")){
			Stt.l1++;
			return;
		}
		if(gameObject.name.Contains ("L2")){
			Stt.l2++;
			return;
		}
		if(gameObject.name.Contains ("L3")){
			Stt.l3++;
			return;
		}

		if(gameObject.name.Contains ("M1")){
			Stt.m1++;
			return;
		}
		if(gameObject.name.Contains ("M2")){
			Stt.m2++;
			return;
		}
		if(gameObject.name.Contains ("M3")){
			Stt.m3++;
			return;
		}

		if(gameObject.name.Contains ("X1")){
			Stt.x1++;
			return;
		}
		if(gameObject.name.Contains ("X2")){
			Stt.x2++;
			return;
		}
		if(gameObject.name.Contains ("X3")){
			Stt.x3++;
			return;
		}
	}
}

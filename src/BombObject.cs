/*
 * Drives a falling bomb that the player must not shoot. Start gives it a downward velocity, arms
 * it after half a second and schedules self-destruction after autodestroy seconds. The animator
 * integer "tt" doubles as state: 0 means live, 1 means exploding. This lets invokeDestroy run once
 * whether it is reached by the timer or by a hit.
 */
using UnityEngine;

public class BombObject : MonoBehaviour {
	
	private Animator animator;
	
	private GeneralScripts generalscripts;
	public int speedmove=1;
	private bool checkbomno;
	private SoundControl soundControl;
	public float autodestroy=3.5f;
	// Use this for initialization
	void Start () {
		animator=GetComponent<Animator>();
		generalscripts=GameObject.Find ("GeneralScripts").GetComponent<GeneralScripts>();
		// Speed is 0.5 times speedmove, so the default 1 falls at 0.5 units per second and 3 at
		// 1.5.
		GetComponent<Rigidbody2D> ().velocity = Vector3.down * 0.5f * speedmove;
		soundControl=FindObjectOfType<SoundControl> ();
		Invoke ("invokeCheckBomNo", 0.5f);
		Invoke ("invokeDestroy", autodestroy);
        
	}
	void OnTriggerEnter2D(Collider2D other) {
		// Hits are ignored for the first 0.5 seconds, until invokeCheckBomNo arms the bomb.
		if (checkbomno) {
			if (other.gameObject.tag == "shoot_thuong" || other.gameObject.tag == "shoot_laze" ||
				other.gameObject.tag == "shoot_lienthanh" || other.gameObject.tag == "shoot_lua") {
				if (animator.GetInteger ("tt") == 0) {
					invokeDestroy ();
					// invokeDestroy has already set "tt" to 1, so a second shot in the same moment
					// cannot trigger another loss.
					generalscripts.OnLose ();
				}
			}
		}
	}
	void invokeDestroy(){
		if (animator.GetInteger ("tt") == 0) {
			GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			// When reached by a hit, this cancels the pending timer.
			if (IsInvoking ("invokeDestroy")) {
	            CancelInvoke("invokeDestroy");
	        }
			animator.SetInteger ("tt", 1);
			soundControl.sDieVoice ();
			// The 0.3 second delay leaves time for the "tt" = 1 animation.
			Destroy (gameObject, 0.3f);
		}
	}

	void invokeCheckBomNo(){
		checkbomno = true;
	}

	void OnDestroy(){
		Stt.bombHuong = 0;
	}

	void pauseObject(){		
		GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
	}

	void resumeObject(){
		GetComponent<Rigidbody2D> ().velocity =  Vector3.down *0.5f*speedmove;
	}
}

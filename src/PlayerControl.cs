/*
 * Turns touches into firing for up to four player characters standing in screen columns. Start
 * loads the bullet prefabs and then picks the visible character set and how many of its players
 * show for Stt.level. Each touch start picks a column and raises that player. It then starts the
 * weapon chosen by Stt.category_gun, and each touch end lowers everyone and stops firing.
 * clickshoot is the shared state, where 0 means idle and 1 to 4 means lstmyplayer[clickshoot - 1]
 * is the muzzle.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour
{
	public GeneralScripts generalScripts;

	/// <summary>
	/// Index n holds the selected set's child player(n + 1), which serves screen column n + 1.
	/// </summary>
	private GameObject[] lstmyplayer = new GameObject[4];

	/// <summary>
	/// Local height a firing player is raised to; resetInitPos lowers players back to moveYinit.
	/// </summary>
	private float moveY = 1f;
	private float moveYinit;

	private int clickshoot = 0;

	private GameObject shoot_thuong;
	private GameObject shoot_lienthanh;
	private GameObject shoot_laze;
	private GameObject shoot_lua;

	public GameObject[] lstPlayerSelect;
	public SoundControl soundControl;

	void Start ()
	{
		shoot_thuong = Resources.Load ("Prefabs/shoot_thuong") as GameObject;
		shoot_laze = Resources.Load ("Prefabs/shoot_laze") as GameObject;
		shoot_lua = Resources.Load ("Prefabs/shoot_lua") as GameObject;
		shoot_lienthanh = Resources.Load ("Prefabs/shoot_lienthanh") as GameObject;

		loadPlayerSelect ();
	}

	public void loadPlayerSelect ()
	{
		// Only the entry whose index equals Stt.selectObject is shown and supplies the four
		// players.
		for (int i = 0; i < lstPlayerSelect.Length; i++) {
			if (Stt.selectObject == i) {
				lstPlayerSelect [i].SetActive (true);

				lstmyplayer [0] = lstPlayerSelect [i].transform.FindChild ("player1").gameObject;
				lstmyplayer [1] = lstPlayerSelect [i].transform.FindChild ("player2").gameObject;
				lstmyplayer [2] = lstPlayerSelect [i].transform.FindChild ("player3").gameObject;
				lstmyplayer [3] = lstPlayerSelect [i].transform.FindChild ("player4").gameObject;
			} else {
				lstPlayerSelect [i].SetActive (false);
			}
		}

		loadPlayerLevel ();
	}

	void loadPlayerLevel ()
	{
		// Level 1 shows only the middle two players, level 2 the first three, any other level all
		// four; On_TouchStart closes the matching columns.
		if (Stt.level == 1) {
			lstmyplayer [0].SetActive (false);
			lstmyplayer [1].SetActive (true);
			lstmyplayer [2].SetActive (true);
			lstmyplayer [3].SetActive (false);
		} else if (Stt.level == 2) {
			lstmyplayer [0].SetActive (true);
			lstmyplayer [1].SetActive (true);
			lstmyplayer [2].SetActive (true);
			lstmyplayer [3].SetActive (false);
		} else {
			lstmyplayer [0].SetActive (true);
			lstmyplayer [1].SetActive (true);
			lstmyplayer [2].SetActive (true);
			lstmyplayer [3].SetActive (true);
		}
	}

	void Update ()
	{
		// Each ended touch resets firing, so lifting any finger stops whatever another finger
		// started.
		for (var i = 0; i < Input.touchCount; ++i) {
			Touch touch = Input.touches [i];

			if (touch.phase == TouchPhase.Began) {
				On_TouchStart (touch.position);
			}

			if (touch.phase == TouchPhase.Ended) {
				On_TouchUp ();
			}


		}
	}

	void On_TouchStart (Vector3 touchPosition)
	{
		if (!Stt.bgamerun || Stt.pausegame) {
			return;
		}

		iTween.ShakePosition (Camera.main.gameObject, new Vector3 (0, 0.1f, 0), 0.05f);

		// Viewport coordinates run 0 to 1, so the lower three quarters of the screen form four
		// columns 0.25 wide; a touch at x 0.6, y 0.3 lands in column 3 and fires from
		// lstmyplayer[2].
		Vector3 touchVec = Camera.main.ScreenToViewportPoint (touchPosition);

		if (touchVec.y <= 0.75f) {
			if ((touchVec.x >= 0.75f) && (touchVec.x < 1.0f) && (Stt.level != 1 && Stt.level != 2)) {
				// Touching the column already firing does nothing. resetInitPos must run first
				// because it clears clickshoot, and clickshoot must be set before actionShoot,
				// since single-shot weapons fire at once and skip when it is 0.
				if (clickshoot != 4) {
					resetInitPos ();
					clickshoot = 4;
					actionShoot ();

					lstmyplayer [3].transform.localPosition = new Vector3 (lstmyplayer [3].transform.position.x, moveY, lstmyplayer [3].transform.position.z);
					Animator animator = lstmyplayer [3].GetComponent<Animator> ();
					animator.SetInteger ("tt", 2);

				}
			}

			if ((touchVec.x >= 0.5f) && (touchVec.x < 0.75f)) {
				if (clickshoot != 3) {
					resetInitPos ();
					clickshoot = 3;
					actionShoot ();

					lstmyplayer [2].transform.localPosition = new Vector3 (lstmyplayer [2].transform.position.x, moveY, lstmyplayer [2].transform.position.z);
					Animator animator = lstmyplayer [2].GetComponent<Animator> ();
					animator.SetInteger ("tt", 2);

				}
			}

			if ((touchVec.x >= 0.25f) && (touchVec.x < 0.5f)) {
				if (clickshoot != 2) {
					resetInitPos ();
					clickshoot = 2;
					actionShoot ();

					lstmyplayer [1].transform.localPosition = new Vector3 (lstmyplayer [1].transform.position.x, moveY, lstmyplayer [1].transform.position.z);
					Animator animator = lstmyplayer [1].GetComponent<Animator> ();
					animator.SetInteger ("tt", 2);

				}
			}

			// Column 1 stays closed on level 1, where player 1 is hidden.
			if ((touchVec.x >= 0.0f) && (touchVec.x < 0.25f) && (Stt.level != 1)) {
				if (clickshoot != 1) {
					resetInitPos ();
					clickshoot = 1;
					actionShoot ();

					lstmyplayer [0].transform.localPosition = new Vector3 (lstmyplayer [0].transform.position.x, moveY, lstmyplayer [0].transform.position.z);
					Animator animator = lstmyplayer [0].GetComponent<Animator> ();
					animator.SetInteger ("tt", 2);

				}
			}
		}

	}

	void On_TouchUp ()
	{
		resetInitPos ();
	}

	void resetInitPos ()
	{

		clickshoot = 0;
		stopShoot ();

		// Only active players with an Animator get tt set back to 0, undoing the 2 set when
		// firing.
		foreach (GameObject p in lstmyplayer) {

			p.transform.localPosition = new Vector3 (p.transform.position.x, moveYinit, p.transform.position.z);
			if (p && p.activeInHierarchy) {
				Animator animator = p.GetComponent<Animator> ();
				if (animator != null) {
					animator.SetInteger ("tt", 0);

				}
			}

		}
	}

	private void actionShoot ()
	{

		// Types 1 and 4 repeat every 0.15 s and 0.1 s until stopShoot cancels them; types 2 and 3
		// spawn once; other values fire nothing.
		if (Stt.category_gun == 1) {
			InvokeRepeating ("shootthuong", 0.01f, 0.15f);

		} else if (Stt.category_gun == 2) {

			shootlaze ();

		} else if (Stt.category_gun == 3) {

			shootlua ();

		} else if (Stt.category_gun == 4) {
			InvokeRepeating ("shootlienthanh", 0.01f, 0.1f);
		}

	}

	private void stopShoot ()
	{
		if (IsInvoking ("shootthuong")) {
			CancelInvoke ("shootthuong");
		}
		// Stopping removes the first object found with the shoot_lua tag and stops the looping
		// fire sound.
		GameObject flame = GameObject.FindGameObjectWithTag ("shoot_lua");
		if (flame != null) {
			Destroy (flame);
		}
		soundControl.stop_sshoot2 ();

		if (IsInvoking ("shootlienthanh")) {
			CancelInvoke ("shootlienthanh");
		}
	}

	private void shootthuong ()
	{
		// Checked on every repeat, so no bullet spawns once the game stops running or firing is
		// reset; bullets start one unit above the player moving up at 50 units per second.
		if (clickshoot != 0 && Stt.bgamerun) {
			GameObject bullet = Instantiate (shoot_thuong, lstmyplayer [clickshoot - 1].transform.position + Vector3.up, Quaternion.identity)as GameObject;

			bullet.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 50f);
			soundControl.sshoot1 ();
		}
	}

	private void shootlaze ()
	{
		if (clickshoot != 0 && Stt.bgamerun) {
			Instantiate (shoot_laze, lstmyplayer [clickshoot - 1].transform.position, Quaternion.identity);
			soundControl.sshoot3 ();

		}
	}

	private void shootlua ()
	{
		if (clickshoot != 0 && Stt.bgamerun) {
			Instantiate (shoot_lua, lstmyplayer [clickshoot - 1].transform.position + Vector3.up, Quaternion.identity);
			soundControl.sshoot2 ();

		}
	}

	private void shootlienthanh ()
	{
		if (clickshoot != 0 && Stt.bgamerun) {
			GameObject bullet = Instantiate (shoot_lienthanh, lstmyplayer [clickshoot - 1].transform.position + Vector3.up, Quaternion.identity)as GameObject;

			bullet.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 50f);
			soundControl.sshoot4 ();
		}
	}
}

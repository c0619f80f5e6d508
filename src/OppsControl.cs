using UnityEngine;

/// <summary>
/// Spawns one opponent at a time at the top of a column that the level uses; now and then a bomb
/// falls instead, one at a time.
/// </summary>
public class OppsControl : MonoBehaviour {
	public Transform[] lstSpawn = new Transform[4];
	public float timeSpawn = 1f;

	public void startOpps(){
		InvokeRepeating ("spawnOpp", timeSpawn, timeSpawn);
	}

	public void stopOpps(){
		CancelInvoke ("spawnOpp");
	}

	void spawnOpp(){
		// Ice stops the spawning until a frozen opponent thaws.
		if (Stt.bdongbang) {
			return;
		}
		// The same columns as PlayerControl: 2 and 3 at level 1, 1 to 3 at level 2, all four above.
		int line;
		if (Stt.level == 1) {
			line = Random.Range (2, 4);
		} else if (Stt.level == 2) {
			line = Random.Range (1, 4);
		} else {
			line = Random.Range (1, 5);
		}

		if (Stt.bombHuong == 0 && Random.Range (0, 10) == 0) {
			Stt.bombHuong = line;
			Instantiate (Resources.Load ("Prefabs/bomb"), lstSpawn [line - 1].position, Quaternion.identity);
			return;
		}

		string kind = "X";
		if (Stt.level == 1) {
			kind = "L";
		} else if (Stt.level == 2) {
			kind = "M";
		}
		GameObject opp = Instantiate (Resources.Load ("Prefabs/" + kind + Random.Range (1, 4)), lstSpawn [line - 1].position, Quaternion.identity) as GameObject;
		opp.SendMessage ("reviceNumberLine", line);
		switch (line) {
		case 1:
			Stt.line1_opps += 1;
			break;
		case 2:
			Stt.line2_opps += 1;
			break;
		case 3:
			Stt.line3_opps += 1;
			break;
		case 4:
			Stt.line4_opps += 1;
			break;
		}
	}
}

// Stand-in for the iTween animation library, which can't be had here: ShakePosition only.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 origin, amount;
	float left;

	// Shakes the target's position within amount for time seconds, then puts it back.
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween shake = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (shake.left <= 0) shake.origin = target.transform.position;
		shake.amount = amount;
		shake.left = time;
	}

	void Update()
	{
		if (left <= 0) return;
		left -= Time.deltaTime;
		transform.position = left > 0
			? origin + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z))
			: origin;
	}
}

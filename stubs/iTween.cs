// Stand-in for iTween, which can't be had here: RotateTo, the one call the game makes.
using System;
using UnityEngine;

public class iTween : MonoBehaviour {
	Quaternion from, to;
	float time, elapsed;

	/// <summary>Turns target to these Euler angles over time seconds.</summary>
	public static void RotateTo (GameObject target, Vector3 rotation, float time) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.rotation;
		tween.to = Quaternion.Euler(rotation);
		tween.time = time;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		// Normalised linear blend along the shorter way round.
		float sign = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0f ? -1f : 1f;
		Quaternion q = new Quaternion(from.x + (sign * to.x - from.x) * t, from.y + (sign * to.y - from.y) * t, from.z + (sign * to.z - from.z) * t, from.w + (sign * to.w - from.w) * t);
		float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		transform.rotation = new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		if (t >= 1f) { Destroy(this); }
	}
}

/*
 * Launches an object with a random velocity, moves it in local space, lowers its y speed every
 * frame, and destroys it after removeAfter seconds.
 */
using UnityEngine;

public class Fall : MonoBehaviour {
	
	public Vector3 fallSpeed;
	public float removeAfter=3;
	float gravity=-.05f;
	Transform tfm;

	void Start () {
		tfm=transform;
		fallSpeed=new Vector3(Random.Range(-.05f,.05f),Random.Range(.05f,.1f),-.2f);
		Destroy(gameObject,removeAfter);
	}

	void Update () {
		tfm.Translate(fallSpeed*Time.deltaTime,Space.Self);
		fallSpeed.y+=gravity;
	}
}

/*
 * After moveDelay seconds, eases an object toward targetPos in x and y, covering moveSpeed times
 * deltaTime of the remaining gap each frame.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	
	public Vector3 initSpeed;
	public Vector3 targetPos;
	public float moveDelay;
	public float moveSpeed;
	
	Transform tfm;
	
	void Start () {
		tfm=transform;
		// initSpeed is used here as the start position.
		tfm.position=initSpeed;
	}
	
	void Update () {
		if(moveDelay>0){
			moveDelay-=Time.deltaTime;
		}
		else {
			if(Mathf.Abs(tfm.position.x-targetPos.x)>.001f || Mathf.Abs(tfm.position.y-targetPos.y)>.001f) {
				Vector3 currPos=tfm.position;
				currPos.x-=(tfm.position.x-targetPos.x)*moveSpeed*Time.deltaTime;
				currPos.y-=(tfm.position.y-targetPos.y)*moveSpeed*Time.deltaTime;
				tfm.position=currPos;
			}
			else {
				// Once within 0.001 on both axes it snaps onto targetPos, z included.
				if(tfm.position!=targetPos) {
					tfm.position=targetPos;
				}
			}
		}
	}
}

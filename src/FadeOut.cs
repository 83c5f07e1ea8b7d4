/*
 * Fades an object's material alpha from one down to zero while it drifts, and destroys it at the
 * moment the fade ends.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {
	
	public float fadeTime=1;
	public Vector3 speed=new Vector3(0,.1f,0);
	public float speedDecay=.8f;
	
	Transform tfm;
	float initFadeTime;
	
	void Start(){
		tfm=transform;
		initFadeTime=fadeTime;
		Destroy(gameObject,fadeTime);
	}
	
	void Update () {
		fadeTime-=Time.deltaTime;
		// Alpha is remaining time over starting time, so with fadeTime 1 it is 0.5 after half a
		// second.
		renderer.material.color=new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,fadeTime/initFadeTime);
		tfm.position+=speed*Time.deltaTime;
		speed*=speedDecay;
	}
}

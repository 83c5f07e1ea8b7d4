/*
 * Drives a character's face animations. A hurt or laugh event picks a face clip and sets hurtTime
 * to that clip's length, and while that time runs down Update keeps crossfading to the clip.
 * Otherwise Update cycles through idle clips on a timer. Each event also queues a delayed sound
 * through AudioHelper.
 */
using UnityEngine;
using System.Collections;

public class Face : MonoBehaviour {	
	
	private string idle1,idle2,idle3;
	private float nextIdleTime;
	public float idleTime=10;

	public AnimationClip[] faces;
	public AnimationClip idleClip1,idleClip2,idleClip3, theFace;
	public AudioClip evilLaugh;
	
	private GameBoard lev;
	private int random=999999;
	public float hurtTime;
	public int ran;
	
	#region Callbacks and Messages										// Callbacks, events and messages
	void OnEnable (){													// Called When Script is Enabled 
		GameEventManager.EntitySoundPlayRandomHurt += OnPlayRandomHurtEvent;
		GameEventManager.EntityPlayLaugh += OnPlayLaughEvent;
	}
	void OnDisable (){													// Called When Script is Disabled 
		GameEventManager.EntitySoundPlayRandomHurt -= OnPlayRandomHurtEvent;
		GameEventManager.EntityPlayLaugh -= OnPlayLaughEvent;
	}
	#endregion
	
	// Use this for initialization
	void Start () {
		
		idle1=idleClip1.name;
		idle2=idleClip2.name;
		idle3=idleClip3.name;
		
		for (int i=0;i<faces.Length;i++){
			// Halves the playback speed of every face clip in the Animation component.
			animation[faces[i].name].speed=.5f;
		}
		nextIdleTime=idleTime;
	}
	
	// Update is called once per frame
	void Update () {
		// play the current face animation
		if (hurtTime>0){
			hurtTime-=Time.deltaTime;
			animation.CrossFade( theFace.name );
		}else{
			if (nextIdleTime>0){
				nextIdleTime-=Time.deltaTime;
				// play an idle animation
				switch(ran){
					case 0:
						if (GameManager.instance.playerTries<3){
							animation.CrossFade( idle2 );
						}else{
							animation.CrossFade( idle1 );
						}
						break;
					case 1:
						if (GameManager.instance.playerTries<3){
							animation.CrossFade( idle2 );
						}else{
							animation.CrossFade( idle1 );
						}
						break;
					case 2:
						animation.CrossFade( idle3 );
						break;
				}
			}else{
				// The int overload of Random.Range excludes its upper bound, so ran is 0, 1 or 2.
				// For 2 the next idle period lasts exactly one idle3 clip, and for the others it
				// lasts idleTime seconds.
				ran=Random.Range(0,3);
				
				if (ran==2){
					nextIdleTime=animation[idle3].length;
				}else{
					nextIdleTime=idleTime;
				}
			}
		}
		
		
	}
	
	public void OnPlayRandomHurtEvent(){
		// The int upper bound is exclusive, so the last face is never chosen here and is left to
		// the laugh. audioOuch needs at least faces.Length-1 entries, because the same index picks
		// the sound.
		random=Random.Range(0, faces.Length-1);
		theFace=faces[random];
		hurtTime=theFace.length;
		
		StartCoroutine( OnShowRandomHurt(random) );
		// The coroutine has already received the index as its argument, so this reset does not
		// change which sound plays.
		random=999999;
	}
	
	IEnumerator OnShowRandomHurt(int ranNum){
		yield return new WaitForSeconds(.25f);
		AudioHelper.CreatePlayAudioObject(audioOuch[ranNum], 1,false, "Ouch Hit Audio");
	}
	
	public void OnPlayLaughEvent(){
		theFace=faces[faces.Length-1];
		hurtTime=theFace.length;
		
		StartCoroutine( OnShowEvilLaugh() );
	}
	
	IEnumerator OnShowEvilLaugh(){
		yield return new WaitForSeconds(.5f);
		AudioHelper.CreatePlayAudioObject(evilLaugh, 1,false, "Ebil Laugh Audio");
	}
	
	public AudioClip[] audioOuch;
}

/*
 * Keeps a single persistent music player: the newest instance replaces any older one, plays the
 * logo clip once, then after seven seconds switches to looping menu music at 0.6 volume.
 */
using System.Collections;
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager instance = null;

	public AudioClip logoMusic;
	public AudioClip menuMusic;
	public AudioClip gameMusic;

	/// <summary>
	/// While this stays true, as it does by default, OnPlayMusic does nothing.
	/// </summary>
	[HideInInspector] public bool loopFromLoad = true;

	AudioClip playClip;

	//game events
	void OnEnable(){

		GameEventManager.AudioStop += OnAudioStop;
		GameEventManager.AudioPlayMusic += OnPlayMusic;
	}
	
	void OnDisable(){

		GameEventManager.AudioStop -= OnAudioStop;
		GameEventManager.AudioPlayMusic -= OnPlayMusic;
	}

	void Awake () {

		// Destroying the older object keeps only one player across scene loads.
		if (instance != null) { Destroy (instance.gameObject); }
		instance = this; 	
		DontDestroyOnLoad (instance);
		
		audio.Stop ();
	}

	/// <summary>
	/// Start runs as a coroutine so the switch to menu music can wait seven seconds.
	/// </summary>
	IEnumerator Start () {

		audio.playOnAwake = true;
		audio.loop = false;
		audio.volume = 1f;
		
		audio.Stop ();
		audio.clip = logoMusic;
		audio.Play ();
		
		yield return new WaitForSeconds(7f);
		
		audio.Stop ();
		audio.loop = true;
		audio.volume = 0.6f;
		audio.clip = menuMusic;
		audio.Play ();
	}

	//stop any music currently running
	public void OnAudioStop(){

		audio.Stop ();
	}

	public void OnPlayMusic(AudioClip clip, float vol, bool loop){

		if (!loopFromLoad) {//loop music for non-gameplay events

			audio.volume = vol;
			audio.clip = clip;
			audio.loop = loop;
			audio.Play ();
		}
	}
}

/*
 * Starts the menu sound effect through AudioHelper when the scene starts.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public AudioClip menuSoundFX;
	
	void Start () {

		AudioHelper.CreatePlayAudioObject (menuSoundFX, 1.0f, false, "MenuSoundFX");	
	}
}

using UnityEngine;

/// <summary>
/// Plays a clip on a new audio object of its own.
/// </summary>
public class AudioHelper : MonoBehaviour {

	//play a clip on a new object, removed once a clip that does not loop has ended
	public static void CreatePlayAudioObject(AudioClip clip, float volume, bool loop, string name) {

		CreateGetPlayAudioObject (clip, volume, loop, null, true, name);
	}

	//play a clip on a new object under parent (null: none), kept across scene loads unless destroyOnLoad
	public static GameObject CreateGetPlayAudioObject(AudioClip clip, float volume, bool loop, Transform parent,
	                                                  bool destroyOnLoad, string name) {

		GameObject audioObject = new GameObject (name);
		audioObject.transform.parent = parent;

		AudioSource source = audioObject.AddComponent<AudioSource> ();
		source.clip = clip;
		source.volume = volume;
		source.loop = loop;
		source.Play ();

		if (!loop) {
			Destroy (audioObject, clip.length);
		}
		if (!destroyOnLoad) {
			DontDestroyOnLoad (audioObject);
		}
		return audioObject;
	}
}

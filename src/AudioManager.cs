using UnityEngine;

/// <summary>
/// Single sound-effect player kept across scene loads; the latest instance to wake becomes
/// instance and an older one is destroyed.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager instance=null;
		
	#region Callbacks and Messages										// Callbacks, events and messages
	void OnEnable (){													// Called When Script is Enabled
		
		GameEventManager.AudioPlaySound += OnPlaySound;
	}
	void OnDisable (){													// Called When Script is Disabled 
		
		GameEventManager.AudioPlaySound -= OnPlaySound;
	}
	
	#endregion
	
	#region Instance and Singleton									// Singleton Management
	void Awake () {
		
		if (instance!=null){Destroy(instance.gameObject);}
		instance=this;

		DontDestroyOnLoad(instance);
		
		audio.Stop();
	}
	#endregion
	

	
	#region Sound and Music Stuff											// Sound and Music
	
	public void OnPlaySound(AudioClip clip, bool loop){
			// Stops the current clip first, so a new sound always cuts off the previous one.
			audio.Stop ();
			audio.clip = null;
			audio.clip=clip;
			audio.loop=loop;
			audio.Play ();
	}
	#endregion
	
}

using UnityEngine;

/// <summary>
/// Persistent background music, looping at the volume that the settings' music switch writes.
/// </summary>
public class MusicPlayer : MonoBehaviour {
	public static MusicPlayer instance;

	private AudioSource audioSource;

	//
	void Awake(){
		makeInstance ();
	}

	//
	void makeInstance(){
		if (instance != null) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
			audioSource = gameObject.GetComponent<AudioSource> ();
			audioSource.loop = true;
			audioSource.volume = PlayerPrefs.GetFloat ("LMusicVol", 1f);
			audioSource.Play ();
		}
	}

	// follows the switch
	void Update(){
		audioSource.volume = PlayerPrefs.GetFloat ("LMusicVol", 1f);
	}
}

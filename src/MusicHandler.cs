/*
 * Keeps one music player alive across scene loads. The first instance plays a randomly chosen
 * theme at the volume saved under musicVolume. A later copy only marks itself stopped, so its
 * Update starts nothing. Update starts another theme whenever playback ends, unless StopMusic was
 * called.
 */
using UnityEngine;

public class MusicHandler : MonoBehaviour {
	
	private static MusicHandler instance = null;
	public static MusicHandler Instance {
		get {
			return instance;
		}
	}
	public AudioClip[] mainThemes;

	private bool isStoppedMusic;

	void Awake()
	{
		if (instance == null){
			instance = this;
			float currentVolume = PlayerPrefs.GetFloat("musicVolume");
			int index = Random.Range(0, mainThemes.Length - 1);
			audio.clip = mainThemes[index];
			audio.volume = currentVolume;
			audio.Play ();
			DontDestroyOnLoad(gameObject);
		}else{
			isStoppedMusic = true;
		}
	}

	public void SetAudioVolume(float volume){
		audio.volume = volume;
	}

	public void ApplySavedVolume(){
		float currentVolume = PlayerPrefs.GetFloat("musicVolume");
		audio.volume = currentVolume;
	}

	public void StopMusic(){
		isStoppedMusic = true;
		audio.Stop ();
	}

	public void ContinueMusic(){
		isStoppedMusic = false;
		audio.Play ();
	}

	public void Update(){
		if (audio.isPlaying == false && !isStoppedMusic) {
			float currentVolume = PlayerPrefs.GetFloat("musicVolume");
			// A finished track is replaced by theme index 1 or 2.
			int index = Random.Range(1, 3);
			audio.clip = mainThemes[index];
			audio.volume = currentVolume;
			audio.Play ();
			SetAudioVolume(currentVolume);
		}
	}
}

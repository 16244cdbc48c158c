/*
 * Plays named clips on a few audio layers shared statically, so any script can call PlaySound once
 * Start has added the sources and published the clip list.
 */
using UnityEngine;

public class myAudio : MonoBehaviour {
	
	
	//Music
	public AudioClip[] sounds_get;
	public static AudioClip[] sounds;

	public static int layer = 3;

	public static AudioSource[] audioComp = new AudioSource[layer];

	// Use this for initialization
	void Start () {
		for (int i = 0 ; i < layer ; i++) {
			audioComp[i] = gameObject.AddComponent<AudioSource>();
			audioComp[i].volume = 0.5f;
		}
		sounds = sounds_get;
	}
	//PlaySound
	public static void PlaySound(string name,int playInLayer) {

		if (PlayerPrefs.GetInt("mute") == 1)
			return;

		int sound = 0;
		foreach(AudioClip clip in sounds){
			if(clip.name == name){
				break;
			}
			sound++;
		}
		// Layers are numbered from 1, and stopping first keeps one clip per layer.
		audioComp[playInLayer-1].Stop();
		audioComp[playInLayer-1].PlayOneShot(sounds[sound]);
	}
}

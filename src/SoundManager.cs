/*
 * Sound player kept across scene loads and reached through a static instance; PlaySound plays the
 * clip at that index.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

	public AudioClip[] sounds;
	public AudioSource audioSource;

	public static SoundManager instance;

	public void PlaySound(int soundID){
		audioSource.PlayOneShot (sounds [soundID]);
	}

	void Start(){
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
}

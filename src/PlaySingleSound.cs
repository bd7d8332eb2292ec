/*
 * Plays one assigned clip through this object's AudioSource, either as an overlapping one-shot at
 * full or given volume, or as the source's own clip through Play.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlaySingleSound : MonoBehaviour {

	public AudioClip PlaySoundClip;


	public void PlaySound()
	{
		GetComponent<AudioSource>().PlayOneShot(PlaySoundClip, 1f);
	}

	public void PlaySoundVolume(float V)
	{
		GetComponent<AudioSource>().PlayOneShot(PlaySoundClip, V);
	}

	public void PlayLoopSoujnd()
	{
		GetComponent<AudioSource>().clip = PlaySoundClip;
		GetComponent<AudioSource>().Play();
	}

}

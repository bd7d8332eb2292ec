/*
 * Plays card-unlock audio. Each NewCardUnlocked variant loads a voice clip from Resources under
 * Voices/ plus the player name into a shared field, then starts a coroutine that plays a rarity
 * sting, the unlock sound and finally that voice clip in sequence. The _Func methods play a single
 * clip at once with no sequencing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PackRewardSounds : MonoBehaviour {
	public AudioSource audioS;

	public AudioClip UnlockSound;
	public AudioClip RareCardSound;
	public AudioClip EpicCardSound;
	public AudioClip LegendarySound;
	/// <summary>
	/// Shared by all sequences, so a new unlock started before an earlier sequence reaches its last
	/// step replaces the clip that sequence will play.
	/// </summary>
	AudioClip PlayerNameSound;

	public void NewCardUnlocked_Common(string PlayerName) {
		// Resources.Load returns null when no asset has that path, and the as-cast also gives null
		// for a non-audio asset.
		PlayerNameSound = Resources.Load("Voices/" + PlayerName) as AudioClip;
		StartCoroutine (PlayCardSound_Common());
	}

	IEnumerator  PlayCardSound_Common() {
		audioS.PlayOneShot(UnlockSound);
		yield return new WaitForSeconds(UnlockSound.length);
		audioS.PlayOneShot(PlayerNameSound);
	}

	public void CommonCardSound_Func(string PlayerName) {
		PlayerNameSound = Resources.Load("Voices/" + PlayerName) as AudioClip;
		audioS.PlayOneShot(PlayerNameSound);
	}

	public void RareCardSound_Func() {
		audioS.PlayOneShot(RareCardSound);
	}

	public void EpicCardsoundFunc() {
		audioS.PlayOneShot(EpicCardSound);
	}

	public void LegendaryCardSound_Func() {
		audioS.PlayOneShot(LegendarySound);
	}



	public void NewCardUnlocked_Rare(string PlayerName) {
		PlayerNameSound = Resources.Load("Voices/" + PlayerName) as AudioClip;
		StartCoroutine (PlayCardSound_Rare());
	}

	IEnumerator  PlayCardSound_Rare() {
		audioS.PlayOneShot(RareCardSound);
		// Waiting one second less than the sting lets the unlock sound overlap its end. With a
		// 3-second sting, the unlock starts at 2 seconds.
		yield return new WaitForSeconds(RareCardSound.length-1f);
		audioS.PlayOneShot(UnlockSound);
		yield return new WaitForSeconds(UnlockSound.length);
		audioS.PlayOneShot(PlayerNameSound);
	}


	public void NewCardUnlocked_Epic(string PlayerName) {
		PlayerNameSound = Resources.Load("Voices/" + PlayerName) as AudioClip;
		StartCoroutine (PlayCardSound_Epic());
	}

	IEnumerator  PlayCardSound_Epic() {
		audioS.PlayOneShot(EpicCardSound);
		yield return new WaitForSeconds(EpicCardSound.length-1f);
		audioS.PlayOneShot(UnlockSound);
		yield return new WaitForSeconds(UnlockSound.length);
		audioS.PlayOneShot(PlayerNameSound);
	}


	public void NewCardUnlocked_Legendary(string PlayerName) {
		PlayerNameSound = Resources.Load("Voices/" + PlayerName) as AudioClip;
		StartCoroutine (PlayCardSound_Legendary());
	}

	IEnumerator  PlayCardSound_Legendary() {
		audioS.PlayOneShot(LegendarySound);
		yield return new WaitForSeconds(LegendarySound.length-1f);
		audioS.PlayOneShot(UnlockSound);
		yield return new WaitForSeconds(UnlockSound.length);
		audioS.PlayOneShot(PlayerNameSound);
	}

}

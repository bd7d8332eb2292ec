using UnityEngine;
using System.Collections;

/// <summary>
/// Calls out both players' names at the start of a match, one after the other.
/// </summary>
public class MultiplayerSounds : MonoBehaviour
{
	public void StartSound(string Player1Name, string Player2Name)
	{
		StartCoroutine(PlayNames(Player1Name, Player2Name));
	}

	IEnumerator PlayNames(string Player1Name, string Player2Name)
	{
		AudioClip Player1Voice = Resources.Load("Voices/" + Player1Name) as AudioClip;
		AudioClip Player2Voice = Resources.Load("Voices/" + Player2Name) as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(Player1Voice);
		yield return new WaitForSeconds(Player1Voice.length);
		GetComponent<AudioSource>().PlayOneShot(Player2Voice);
	}
}

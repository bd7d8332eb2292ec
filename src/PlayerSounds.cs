/*
 * Plays emoticon reactions for two sides: the opponent uses audio_s and the plain face objects,
 * and the player uses audio_ME and the _Me objects. Every public method does nothing while
 * TutorialBool is true; otherwise it swaps the clip, plays it, shows a face and hides it 1.25 s
 * later. Some reactions schedule a reply from the other side after the same delay.
 */
using UnityEngine;
using System.Collections;

public class PlayerSounds : MonoBehaviour 
{

	//Gameobjects to show emoticons

	public GameObject LoughingFaceGO;
	public GameObject AngryFaceGO;
	public GameObject JoyFaceGO;
	public GameObject CryingFaceGO;

	//Gameobjects to show emoticons -> PLAYER

	public GameObject LoughingFaceGO_Me;
	public GameObject AngryFaceGO_Me;
	public GameObject JoyFaceGO_Me;
	public GameObject CryingFaceGO_Me;



	//Audio Files

	public AudioClip Loughing;
	public AudioClip Angry;
	public AudioClip Joy;
	public AudioClip Crying;




	//Player audio source Component

	public AudioSource audio_s;
	public bool TutorialBool;



	//PLAYER

	public AudioSource audio_ME;

	//Play an AudioFile
	public void PlayLoughing()
	{
		if(!TutorialBool)
		{
			this.audio_s.clip = Loughing;
			// Assigning the clip and calling Play cuts off whatever this source was already
			// playing.
			this.audio_s.Play ();
			LoughingFaceGO.SetActive(true);
			StartCoroutine(HideItDelay(LoughingFaceGO));
		}
	}


	/// <summary>
	/// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches the delay, and the
	/// coroutine stops if this GameObject is deactivated. Two calls within 1.25 s start two timers,
	/// so the face hides 1.25 s after the first call.
	/// </summary>
	IEnumerator HideItDelay(GameObject HideGO)
	{
		yield return new WaitForSeconds(1.25f);
		HideGO.SetActive(false);
	}


	public void PlayAngry()
	{
		if(!TutorialBool)
		{
			this.audio_s.clip = Angry;
			this.audio_s.Play ();
			AngryFaceGO.SetActive(true);
			AngryFaceGO.GetComponent<Animator>().Play("Idle");

			StartCoroutine(HideItDelay(AngryFaceGO));
		}
	}


	public void PlayJoy()
	{
		if(!TutorialBool)
		{
			this.audio_s.clip = Joy;
			this.audio_s.Play ();
			JoyFaceGO.SetActive(true);
			StartCoroutine(HideItDelay(JoyFaceGO));
			JoyFaceGO.GetComponent<Animator>().Play("Idle");

			// The player's angry reaction follows the opponent's joy after 1.25 s.
			StartCoroutine(PlayAngryAfterDelay_Me());
		}
	}

	public void PlayCrying()
	{
		if(!TutorialBool)
		{
			this.audio_s.clip = Crying;
			this.audio_s.Play ();

			CryingFaceGO.GetComponent<Animator>().Play("Idle");
			CryingFaceGO.SetActive(true);
			StartCoroutine(HideItDelay(CryingFaceGO));

		}
	}



	//PLAYER 
	//Play an audio clip PLAYER

	public void PlayerLoughing_Me()
	{

		if(!TutorialBool)
		{
			this.audio_ME.clip = Loughing;
			this.audio_ME.Play ();
			LoughingFaceGO_Me.GetComponent<Animator>().Play("Idle");
			LoughingFaceGO_Me.SetActive(true);
			StartCoroutine(HideItDelay(LoughingFaceGO_Me));
		}

	}

	public void PlayAngry_Me()
	{
		if(!TutorialBool)
		{
			this.audio_ME.clip = Angry;
			this.audio_ME.Play ();
			AngryFaceGO_Me.GetComponent<Animator>().Play("Idle");
			AngryFaceGO_Me.SetActive(true);
			StartCoroutine(HideItDelay(AngryFaceGO_Me));
		}
	}


	public void PlayJoy_Me()
	{
		if(!TutorialBool)
		{
			this.audio_ME.clip = Joy;
			this.audio_ME.Play ();
			JoyFaceGO_Me.SetActive(true);
			JoyFaceGO_Me.GetComponent<Animator>().Play("Idle");
			StartCoroutine(HideItDelay(JoyFaceGO_Me));
			// Player joy triggers opponent anger, and player crying triggers opponent laughing,
			// each after 1.25 s.
			StartCoroutine(PlayAngryAfterDelay());
			
		}
	}


	/// <summary>
	/// Calls go through the public method, so TutorialBool is checked again when the delay ends,
	/// not when it was scheduled.
	/// </summary>
	IEnumerator PlayAngryAfterDelay()
	{
		yield return new WaitForSeconds(1.25f);
		this.PlayAngry();
	}
	
	IEnumerator PlayAngryAfterDelay_Me()
	{
		yield return new WaitForSeconds(1.25f);
		this.PlayAngry_Me();
	}
	
	IEnumerator PlayLoughingAfterDelay()
	{
		yield return new WaitForSeconds(1.25f);
		this.PlayLoughing();
	}

	
	public void PlayCrying_Me()
	{
		if(!TutorialBool)
		{
			this.audio_ME.clip = Crying;
			this.audio_ME.Play ();
			CryingFaceGO_Me.SetActive(true);
			CryingFaceGO_Me.GetComponent<Animator>().Play("Idle");
			StartCoroutine(HideItDelay(CryingFaceGO_Me));
			StartCoroutine(PlayLoughingAfterDelay());
		}
	}

}

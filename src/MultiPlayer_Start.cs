/*
 * Starts, restarts and replays multiplayer matches by driving the Matchmaker on this object.
 * RestartGame checks Gold against the EntyFee set by MultiPlayer_Modes before asking for a
 * rematch. StartRematch waits 1.5 seconds and resets matchmaking, then calls RematchJOW.
 * RematchJOW hides the results board, clears its payout guard and zeroes the scores before a new
 * game.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiPlayer_Start : MonoBehaviour
{

	public GameObject NotEnoughGOldGO;
	public bool RematchBool;
	public GameObject WinboardGO;

	public void StartQuickmatch ()
	{
		GetComponent<ShowGameObject> ().Show ();

		GetComponent<Matchmaker> ().enabled = true;
		GetComponent<MultiPlayer_Opponent> ().enabled = true;
		GetComponent<Matchmaker> ().BeginnSearching ();
	}

	public void RestartGame ()
	{
		if (ObscuredPrefs.GetInt ("Gold") >= ObscuredPrefs.GetInt ("EntyFee")) {
			GetComponent<Matchmaker> ().enabled = true;
			GetComponent<Matchmaker> ().RematchInt = 1;
			// Clears the flag that the results board sets, so Matchmaker updates again.
			GetComponent<Matchmaker> ().NoMoreUpdate2 = false;
		} else {
			GetComponent<PlaySingleSound> ().PlaySound ();
			NotEnoughGOldGO.SetActive (true);
		}
	}

	bool SendOnce;

	public GameObject IngameBorderGO;
	public GameObject MainScriptsGO;

	public void StartRematch ()
	{
		// SendOnce blocks repeated rematch requests until RematchJOW clears it.
		if (!SendOnce) {
			StartCoroutine (StartRematchDelay ());
			SendOnce = true;
		}
	}

	IEnumerator StartRematchDelay ()
	{
		MainScriptsGO.GetComponent<StartScript>().RandomInteger = 0;
		yield return new WaitForSeconds (1.5f);
		GetComponent<Matchmaker> ().StartDelayF = 3;
		GetComponent<Matchmaker> ().RematchReset ();
		GetComponent<Matchmaker> ().RematchInt = 0;
		MultiplayerController.Instance.RematchInt = 0;
		RematchJOW ();
	}

	public void RematchJOW ()
	{
		WinboardGO.SetActive (false);
		// Lets ShowWinBoard pay out again for the next match.
		WinboardGO.GetComponent<MultiPlayer_winBoard> ().CalcOnce = false;
		IngameBorderGO.SetActive (false);

		GetComponent<Matchmaker> ().Start_MultiPlayer_Game ();
		MainScriptsGO.GetComponent<StartScript> ().ScoreInt = 0;
		MainScriptsGO.GetComponent<StartScript> ().MultiPlayer = 0;
		MainScriptsGO.GetComponent<StartScript> ().MultiplierCounter = 0;

		MainScriptsGO.GetComponent<ShootScript> ().RematchFunc ();
		MainScriptsGO.GetComponent<StartScript> ().RematchFunction2 ();

		GetComponent<Matchmaker> ().RematchInt = 0;
		MultiplayerController.Instance.RematchInt = 0;
		SendOnce = false;
	}
}

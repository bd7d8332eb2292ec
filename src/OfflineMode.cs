/*
 * Switches between online and offline groups of scene objects by network reachability, showing a
 * connection prompt when offline unless the player has already chosen offline play. Nothing
 * happens at start when the stored NoCommercial flag is nonzero. PlayOfflineMode records that
 * choice, so later starts toggle the groups silently instead of showing the prompt.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class OfflineMode : MonoBehaviour {
	public GameObject InternetConnectionGO;
	public GameObject[] OnlineGO;
	public GameObject[] OfflineGO;

	void Start () {

if (ObscuredPrefs.GetInt ("NoCommercial") == 0) {
		// An OfflineMode value of 0 means offline play was never chosen, so the check that can
		// show the prompt runs.
		if (ObscuredPrefs.GetInt ("OfflineMode") == 0) {
			TestInternetConnection ();
		} else if (Application.internetReachability != NetworkReachability.NotReachable) {
			for (int j = 0; j < OnlineGO.Length; j++) {
				OnlineGO [j].SetActive (true);
			}
			for (int i = 0; i < OfflineGO.Length; i++) {
				OfflineGO [i].SetActive (false);
			}
		} else {
			for (int j = 0; j < OnlineGO.Length; j++) {
				OnlineGO [j].SetActive (false);
			}
			for (int i = 0; i < OfflineGO.Length; i++) {
				OfflineGO [i].SetActive (true);
			}
		}
}
	}
	public void RetryInternetConnection () {
		TestInternetConnection ();
	}

	public void TestInternetConnection() {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			InternetConnectionGO.SetActive (true);
			for (int j = 0; j < OnlineGO.Length; j++) {
				OnlineGO [j].SetActive (false);
			}
			for (int i = 0; i < OfflineGO.Length; i++) {
				OfflineGO [i].SetActive (true);
			}
		} else { 
			InternetConnectionGO.SetActive (false);
			for (int j = 0; j < OnlineGO.Length; j++) {
				OnlineGO [j].SetActive (true);
			}
			for (int i = 0; i < OfflineGO.Length; i++) {
				OfflineGO [i].SetActive (false);
			}
		}
	}

	public void OpenUrlProVersion () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.GarmeTia.StreetSoccerFlickPro");
	}

	/// <summary>
	/// Only hides the online objects and the prompt. The offline group keeps whatever state it had.
	/// </summary>
	public void PlayOfflineMode () {
		for (int j = 0; j < OnlineGO.Length; j++) {
			OnlineGO [j].SetActive (false);
		}
		InternetConnectionGO.SetActive (false);
		ObscuredPrefs.SetInt ("OfflineMode", 1);
	}
}

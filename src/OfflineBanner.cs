/*
 * Rotates promotional banners while offline, unless the stored NoCommercial flag is nonzero, which
 * hides the object at start. A self-restarting coroutine hides the object when online and
 * otherwise swaps the sprite every 10 seconds, and ClickBanner opens the store page that matches
 * the shown index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

#pragma warning disable 0618

public class OfflineBanner : MonoBehaviour {
	public GameObject BannerGO;
	public Sprite[] Banners;
	public bool NoInternetBool;

	int CommercialInt;

	void Awake () {
if (ObscuredPrefs.GetInt ("NoCommercial") == 0) {
			StartCoroutine (StartBannerLoop());
		} else {
			gameObject.SetActive (false);
		}
	}

	IEnumerator StartBannerLoop() {
		// NoInternetBool is only ever set to true, so once a pass sees no network the banner keeps
		// cycling even after connectivity returns. Deactivating the object stops this coroutine.
		TestInternetConnection ();
		if (NoInternetBool == true) {

		} else {
			gameObject.SetActive (false);
		}

		// Each pass waits 10 seconds, then advances one banner, back to the first after the last,
		// and restarts itself.
		yield return new WaitForSeconds(10f);
		GetComponent<Animator> ().Play ("BannerTransition");

		// With 5 sprites, index 4 wraps back to 0.
		CommercialInt = (CommercialInt + 1) % Banners.Length;
		gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Banners [CommercialInt];
		StartCoroutine (StartBannerLoop ());
	}

	public void ClickBanner () {
		// Index 0, and any index above 4, opens nothing.
		if (CommercialInt == 1) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ObveFen.BoxingRoadToChampion");
		}
		if (CommercialInt == 2) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.GarmeTia.KickboxingRoadToChampionF");
		}
		if (CommercialInt == 3) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.GarmeTia.MuayThaiFightingOrigins");
		}
		if (CommercialInt == 4) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.GarmeTia.UrbanSoccerChallenge");
		}
	}

	public void TestInternetConnection () {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
		} else { 
			NoInternetBool = true;
		}
	}

}

/*
 * Starts the app. Start locks the screen to portrait, saves OfflineMode as 0 and runs
 * PlayStartMovie, which plays Intro.mp4 full screen and waits a quarter second. It then loads
 * MainMenu if TutorialDone is 1, or Tutorial otherwise, both through the async StartLoading
 * coroutine. The connection test methods check only Unity's reachability flag. With no network,
 * the first shows InternetConnectionGO and the retry shows nothing, because that panel is already
 * visible; with a network, both run PlayStartMovie again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;


public class PlayMovie : MonoBehaviour {


	// Load Level

	public GameObject InternetConnectionGO;
	public Sprite NewSplashScreenIMG;
	public  Image LoadingScreenImage;
	public string OnlineString;
    public GameObject LoadingScreen;
    public GameObject LoadingCircle;

    void Start()
    {
        // Portrait is set and all four autorotation flags are cleared, so the device cannot rotate
        // the view away from portrait.
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;

		// Make it default to Singleplayer 
		ObscuredPrefs.SetInt("OfflineMode",0);

		StartCoroutine(PlayStartMovie());


	}

	public void ShowNoInternetConnection()
	{
		InternetConnectionGO.SetActive(true);
	}

	IEnumerator DownloadFunc(WWW w2) {
		yield return w2; 
		if (w2.error == null) { 
			OnlineString = w2.text;}
		if( w2.isDone ) {
			Debug.Log (string.Empty+OnlineString);
			
			if (OnlineString == "YouAreOnline")
			{
				StartCoroutine(PlayStartMovie());
				
			}else{
				ShowNoInternetConnection();
				
			}	
			
			
		}
		
		
	}

	public void TestInternetConnection()
	{

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			// No internet connection detected
			ShowNoInternetConnection();
			
		}else{
			// IS ONLINE!
			StartCoroutine(PlayStartMovie());
			
		}
	}

	public void TestInternetConnectionRetry()
	{
		
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			// No internet connection detected - no message because already have message visible
			
		}else{
			// IS ONLINE!
			StartCoroutine(PlayStartMovie());
			
		}
	}







    // Play Intro Movie and Load next Scene
    protected IEnumerator PlayStartMovie()
    {       
		Handheld.PlayFullScreenMovie("Intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

        yield return new WaitForSeconds(0.25f);
        
        int GetTutorialInt= ObscuredPrefs.GetInt("TutorialDone");
		// Any value other than 1, including the default 0 on a fresh install, sends the player to
		// the Tutorial scene.
		if (GetTutorialInt == 1)
		{
            LoadLevel();
        }
		else
		{
            LoadLevel2();
		}

	}


	IEnumerator StartLoading(string LevelName)
	{
		AsyncOperation async1 = Application.LoadLevelAsync(LevelName);
		
		while (! async1.isDone)
		{
			Debug.Log(async1.progress);
			// Yielding the AsyncOperation resumes only when loading is done, so progress is
			// usually logged once per load.
			yield return async1;
		}
	}
	
	public void LoadLevel2()
	{
		
		StartCoroutine("StartLoading","Tutorial");
		
	}
	
	public void LoadLevel()
	{
		
		StartCoroutine("StartLoading","MainMenu");
		
	}
}

using UnityEngine;
using UnityEngine.UI;


public class MyFBLogin : MonoBehaviour {

	public GameObject LikeBtn; 
	public GameObject GlobalGoldGO;

	void Awake()
	{
		// Once the like reward has been given, the like object hides itself on every later load.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("FBlike")!=0)
		{
			gameObject.SetActive(false);
		}
	}

	void OnHideUnity(bool isGameShown) 
	{
		if (!isGameShown) {
			// pause the game - we will need to hide
			Time.timeScale = 0;
		
		} else {
			// start the game back up - we're getting focus again
			if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("FBlike")==0)
			{
				// Pays out only if LikeUs has not yet stored the flag; LikeUs already pays before
				// returning.
				GetGold();
			}
			LikeBtn.GetComponent<Button>().enabled = false;
			Time.timeScale = 1;
		}
	}	
		
	string FBLinkString = "https://www.facebook.com/examplestudio/";
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "https://www.facebook.com/examplestudio/";


	public void LikeUs()
	{
		print("FB Logged in");
		Application.OpenURL(FBLinkString);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("FBlike")==0)
		{
			GetGold();
		}
		LikeBtn.GetComponent<Button>().enabled = false;
		// The flag is stored after the reward, which makes the reward one-time across sessions.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("FBlike",1);
	}

	void GetGold()
	{
	
		// A negative amount pays the 75 gold out.
		GlobalGoldGO.GetComponent<GlobalGoldScript>().CalcGold(-75);
	}

}

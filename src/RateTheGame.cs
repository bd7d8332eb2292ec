/*
 * Counts game starts and shows a rating banner on every seventh, until the banner is clicked or
 * shown past the fourteenth start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class RateTheGame : MonoBehaviour 
{

	public GameObject ShowRatingBanner;
	void Start () 
	{
		if(ObscuredPrefs.GetInt("NotRateAgain") == 0)
		{
			int RateInt = ObscuredPrefs.GetInt("GetRatingInt");
			RateInt ++;
			ObscuredPrefs.SetInt("GetRatingInt", RateInt);
			
			if((RateInt %7 ) == 0 && RateInt != 0)
			{
				ShowRatingBanner.SetActive(true);
				// Trace: the banner shows at counts 7 and 14; at 21 it shows and NotRateAgain is
				// set, so counting stops.
				if(RateInt > 14)
				{
					ObscuredPrefs.SetInt("NotRateAgain", 1);
				}
			}	
		}
	}

	public void Hide()
	{
		ShowRatingBanner.SetActive(false);
	}

	public void ClickBanner()
	{
		ObscuredPrefs.SetInt("NotRateAgain", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.CalralinMultimediaGames.StreetSoccerFlickUS");
	}
}

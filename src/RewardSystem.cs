using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;



public class RewardSystem : MonoBehaviour {

	public ShopCards shopcardScript;


	 private DateTime ActiveDateTime;
	DateTime LastSavedDate_Time;


	//URL to something that has to do some kind of speedy ftp website - WWW has currently a problem with https.
	public string OnlineDateTimeUrl = "http://www.google.de";
	string ActiveDateTimeString = "NoValue";
	string LastSavedDate = "NoValue";

	 string[] dateFmt =
	    {"M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt",
	     "MM/dd/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss",
	     "M/d/yyyy hh:mm tt", "M/d/yyyy hh tt", "M/d/yyyy h:mm",
	     "M/d/yyyy h:mm", "MM/dd/yyyy hh:mm", "M/dd/yyyy hh:mm",
	     "ddd, dd MMM yyyy HH:mm:ss 'GMT'", "dd MMM yyyy HH:mm:ss 'GMT'",
		"ddd, dd MMM yyyy HH:mm:ss", "dd MMM yyyy HH:mm:ss"};


	void Awake()
	{
		// This tag is written only after a successful online time lookup, so a first run without a
		// server time retries creation on the next launch.
		if (!ES2.Exists("DailyRewardFile2.txt?tag=RewardSystem"))
		{
			CreateSaveFile();

		}
	}


	void Start ()
	{
		// Awake has already run, so a file created there is on disk before LoadRSData.
		ActiveDateTime = GetOnlineDateTime (); 
		LoadRSData();
		CheckIfNewDay();

	}

public void CheckIfNewDay()
{
		DateTime DayAfterSaved = LastSavedDate_Time.Date.AddDays(1);

		// A new day is any calendar date at least one day after the saved one. A failed lookup
		// leaves ActiveDateTime at MinValue, which never passes; an unparsed saved date stays
		// MinValue, so any real date passes.
		if(ActiveDateTime.Date >= DayAfterSaved.Date) //CHECK
		{
			ObscuredPrefs.SetInt("NewDayInt", 0);

			shopcardScript.RecalcStart();

			// Written with dateFmt's "M/d/yyyy h:mm tt" in the invariant culture, so it parses
			// back under any culture.
			LastSavedDate = ActiveDateTime.ToString(dateFmt[1], CultureInfo.InvariantCulture);
			DateTime.TryParseExact(LastSavedDate, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastSavedDate_Time);        
			SaveRSData();


		}
}

	void CreateSaveFile()
	{

		DateTime timeTemp = GetOnlineDateTime();

		if (!timeTemp.Equals(DateTime.MinValue))
		{
			DateTime dateTime = DateTime.MinValue;

			string temp = timeTemp.ToString(dateFmt[1], CultureInfo.InvariantCulture);
			DateTime.TryParseExact(temp, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out dateTime);        














			// Backdating one day lets the first check grant the reward; e.g. online 5 Aug is saved
			// as 4 Aug, and 5 Aug passes.
			dateTime = dateTime - new TimeSpan(1,0,0,0);



		LastSavedDate = dateTime.ToString(dateFmt[1], CultureInfo.InvariantCulture);




		DateTime.TryParseExact(LastSavedDate, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastSavedDate_Time);        
		ES2.Save("Created", "DailyRewardFile2.txt?tag=RewardSystem");
			Debug.Log("Reward System Save File Created");

		SaveRSData();

		}
	}



	public void SaveRSData() {

		ES2.Save(LastSavedDate, "DailyRewardFile2.txt?tag=LastSavedDate");
	}
	 
	public void LoadRSData()
	{
		if(ES2.Exists ("DailyRewardFile2.txt?tag=RewardSystem"))
		{
		LastSavedDate = ES2.Load<string>("DailyRewardFile2.txt?tag=LastSavedDate");
		DateTime.TryParseExact(LastSavedDate, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastSavedDate_Time);        
		}
	}





	private DateTime GetOnlineDateTime() {

		return GetOnlineDateTimeCrossplatform (OnlineDateTimeUrl);
	}

	DateTime GetOnlineDateTimeCrossplatform(string targetURL)
	{
		DateTime dateTime = DateTime.MinValue;

		//Start a HTTP request to a valid URL
		WWW w = GetDateTime (targetURL);

		if (w == null) {
			return DateTime.MinValue;
		}

		if (w.responseHeaders.Count > 0  ) {

			//Try to find a header called date, if found try to parse it to a DateTime object:
			foreach(KeyValuePair<string, string> entry in w.responseHeaders) {
				// Only the exact upper-case key DATE is matched; any other casing returns
				// MinValue.
				if (entry.Key.Equals("DATE")) {
					//String comes in this form: Date: Sun, 02 Aug 2015 17:57:28 GMT

					DateTime.TryParseExact(entry.Value, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out dateTime);
					break;
				}
			}

			w.Dispose ();
			return dateTime;
		}

		w.Dispose ();
		return DateTime.MinValue;
	}

	private WWW GetDateTime(string url)
	{
		WWW response = new WWW (url);
		Boolean timeOut = false;

		//We can't wait... it's synchronous! at least not in the action frame.
		while (!response.isDone) {
			if (response.error != null) {
				timeOut = true;
				break;
			}
		}//waif for response to return

		if(timeOut) {
			response.Dispose();
			return null;
		}
		return response;
	}


	void Update () {

		// Key 1 moves the active date one day ahead and reruns the new-day check.
		if(Input.GetKeyDown("1"))
		{
			AddOneDay();
		}

	}

public void AddOneDay()
{ActiveDateTime = ActiveDateTime.Date.AddDays(1); CheckIfNewDay();}
	


}

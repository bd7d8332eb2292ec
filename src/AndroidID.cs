/*
 * Holds full-version flags and Inspector-set lists of key strings, boot and cloth names and ball
 * objects, plus coroutines that suspend until a given WWW request finishes.
 */
using UnityEngine;
using System.Collections;

public class AndroidID : MonoBehaviour {


	public bool FullVersionBool = false;
	public GameObject FullVersionGO; //Reactivates mahts / flappy

	string android_id;

	public bool FullVersionNotSoFastBool = false;

	string PlayerProgress;
	string successLogin;

	string PlayerPrefsString;
	string PlayerPrefsValue;

	string successLogin1;
	int counter = 0;
	string vergleich;
	string PlayerDLString;

	public System.Collections.Generic.List <string> PlayerPrefStrings = new System.Collections.Generic.List <string>();

	public System.Collections.Generic.List <string> AllAvaible_Boots = new System.Collections.Generic.List <string>();
	public System.Collections.Generic.List <string> AllAvaibleCloth = new System.Collections.Generic.List <string>();



	public System.Collections.Generic.List <GameObject> AllAvaibleBalls = new System.Collections.Generic.List <GameObject>();




	void Awake()
	{

		

	}

	void GetAllProgress()
	{
	}

	public void FirstTime()
	{

		

		
	}





	/// <summary>
	/// Started as a coroutine with a request; when FullVersionNotSoFastBool is true it ends at once
	/// without waiting.
	/// </summary>
	IEnumerator Update(WWW w)
	{

		if(!FullVersionNotSoFastBool){
		

		yield return w;

		
		if (w.error == null)
		{
		}
	}

	}	


	
	
	/// <summary>
	/// Like DownloadFunc, this only waits for the request to complete, then ends.
	/// </summary>
	IEnumerator Register(WWW w)
	{
		yield return w;
	}




	IEnumerator DownloadFunc(WWW w2)
	{
		yield return w2;
	}

}

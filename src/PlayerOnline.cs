/*
 * Keeps a player count in ValueInt for PlayersOnlineText. ExitThisScene lowers it by one, and the
 * download coroutine parses the fetched text into it and shows the count plus one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerOnline : MonoBehaviour {

	public Text PlayersOnlineText;

	string successLogin;
	string ObscuredPrefsString;
	string PlayerDLString;
	public int ValueInt;


	void Awake () {

	}

	public void ExitThisScene()
	{
		ValueInt --;

	}


	IEnumerator Update2(WWW w) {
		yield return w; 
		if (w.error == null) { 
		}
		
	}


	IEnumerator DownloadFunc(WWW w2) {
		yield return w2; 
		if (w2.error == null) { 
			PlayerDLString = w2.text;
			
		}
		if( w2.isDone ) {
			
			// When the text is null or not a number, TryParse sets ValueInt to 0 and the label
			// shows 1.
			int.TryParse(PlayerDLString,out ValueInt);

			print("PlayersOnlineText: " + ValueInt.ToString(string.Empty));
			PlayersOnlineText.text =  (ValueInt +1).ToString(string.Empty);
		}
		
		
	}






}

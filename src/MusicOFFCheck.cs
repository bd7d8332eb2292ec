using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MusicOFFCheck : MonoBehaviour {
	
	public bool NoMusicBool;


	void Start () 
	{

		// A stored value of 2 means music off; any other value, including the default 0, leaves
		// the source enabled.
		if(ObscuredPrefs.GetInt("MusicOn") ==2)
		{
			GetComponent<AudioSource>().enabled = false;

		
		}
		else 
		{
			GetComponent<AudioSource>().enabled = true;
		}

	}
}

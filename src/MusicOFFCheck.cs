using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MusicOFFCheck : MonoBehaviour {
	
	public bool NoMusicBool;


	void Start () 
	{

		// The options save music off as MusicSettings 1; any other value, including the default 0,
		// leaves the source enabled.
		if(ObscuredPrefs.GetInt("MusicSettings") ==1)
		{
			GetComponent<AudioSource>().enabled = false;

		
		}
		else 
		{
			GetComponent<AudioSource>().enabled = true;
		}

	}
}

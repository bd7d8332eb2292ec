/*
 * Keeps one looping music object alive across scene loads. In scenes flagged MusicLoopSceneBool it
 * spawns one from InstantiateGO, but only if no object named LoopSound(Clone) exists; in other
 * scenes it destroys that object.
 */
using UnityEngine;

public class MusicBetweenScenes : MonoBehaviour {

	public bool MusicLoopSceneBool;

	public GameObject InstantiateGO;


	void Awake() {

		if  (MusicLoopSceneBool)
			{
				GameObject CheckIfAlreadyExist = GameObject.Find ("LoopSound(Clone)");
				
				if (!CheckIfAlreadyExist)
				        { 
					  GameObject NewTarget = (GameObject)Instantiate(InstantiateGO,transform.position, transform.rotation);					
					  DontDestroyOnLoad(NewTarget.gameObject);
				     }
				
			}
			else
			{
				GameObject LoopMusicGO = GameObject.Find ("LoopSound(Clone)");
				Destroy(LoopMusicGO);
				
			}


	}	

}

/*
 * On start, saves the open scene's name under LastMenuScene, which BackMenuScene reads.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class SaveMainScenes : MonoBehaviour 
{
	void Start () 
	{
		ObscuredPrefs.SetString ("LastMenuScene",Application.loadedLevelName);
	}
}

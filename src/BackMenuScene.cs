/*
 * Loads a scene asynchronously, picking the target from the name saved under LastMenuScene and the
 * scene now open; the button handler also shows LoadingScreen, while the Escape key does not.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class BackMenuScene : MonoBehaviour 
{

	public GameObject LoadingScreen;
	
	AsyncOperation async1;

	void Start () 
	{

	}
	
	IEnumerator StartLoading(string LevelName)
	{
		// When the saved name is the current scene, or the open scene is one of those listed, a
		// fixed scene is loaded instead: from SelectionScene the target is MainMenu, and from
		// Level2 with Level2 saved it is MultiSelectionScene.
		if(Application.loadedLevelName == LevelName || Application.loadedLevelName == "" ||(Application.loadedLevelName == "Tutorial")
		   || (Application.loadedLevelName == "MultiSelectionScene") ||(Application.loadedLevelName == "SelectionScene"))
		{
			if(Application.loadedLevelName != "Level2")
			{
				async1 = Application.LoadLevelAsync("MainMenu");
			}
			else
			{
				async1 = Application.LoadLevelAsync ("MultiSelectionScene");

			}
		}
		else
		{
			async1 = Application.LoadLevelAsync(LevelName);
		}
		
		while(!async1.isDone)
		{
			Debug.Log(async1.progress);
			if(async1.isDone)
			{
				ObscuredPrefs.SetString ("LastMenuScene",Application.loadedLevelName);
			}
			yield return async1;
		}
	}

	public void LoadLevelFunc()
	{
		LoadingScreen.SetActive (true);
		StartCoroutine ("StartLoading",ObscuredPrefs.GetString ("LastMenuScene"));
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine ("StartLoading",ObscuredPrefs.GetString ("LastMenuScene"));
		}
	}
}

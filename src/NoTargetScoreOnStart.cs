/*
 * Loads a named scene asynchronously after saving NoStartBanner as 1 in ObscuredPrefs, so the flag
 * is already set when the new scene begins loading.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class NoTargetScoreOnStart : MonoBehaviour {

	IEnumerator StartLoading(string LevelName)
	{
		AsyncOperation async1 = Application.LoadLevelAsync(LevelName);
		
		while (!async1.isDone)
		{
			Debug.Log(async1.progress);
			yield return async1;
		}
	}
	
	public void LoadLevelFunc(string LevelName)
	{
		ObscuredPrefs.SetInt("NoStartBanner",1);
		StartCoroutine("StartLoading",LevelName);
		
	}
}

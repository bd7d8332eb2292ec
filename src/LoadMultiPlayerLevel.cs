/*
 * Shows the loading screen if one is set, restores normal time, loads the named scene
 * asynchronously while logging progress until it is done, and saves 100 under the GameMode pref.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadMultiPlayerLevel : MonoBehaviour
{


public GameObject LoadingScreen;

public void LoadLevelFunc(string LevelName)
{
    if (LoadingScreen)
    {
        LoadingScreen.SetActive(true);
    }
     Time.timeScale = 1;
     StartCoroutine("StartLoading", LevelName);
     ObscuredPrefs.SetInt("GameMode", 100);
 }
 
 private IEnumerator StartLoading(string LevelName)
 {
     AsyncOperation async = Application.LoadLevelAsync(LevelName);


     while (!async.isDone)
     {
         Debug.Log(async.progress);
         yield return async;
     }
 }
}

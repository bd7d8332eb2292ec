// The start: does Unity's part for the boot scene. It builds the object that the boot scene holds
// (PlayMovie with its inspector references), runs frames until the next scene loads and prints
// which scene that is: Tutorial on a first run, MainMenu once TutorialDone is 1 in the saved prefs.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		Engine.RegisterScene("Boot", () =>
		{
			GameObject boot = new GameObject("PlayMovie");
			boot.SetActive(false);
			PlayMovie movie = boot.AddComponent<PlayMovie>();
			movie.InternetConnectionGO = new GameObject("InternetConnection");
			movie.InternetConnectionGO.SetActive(false);
			movie.LoadingScreen = new GameObject("LoadingScreen");
			movie.LoadingCircle = new GameObject("LoadingCircle");
			movie.LoadingScreenImage = new GameObject("LoadingScreenImage").AddComponent<Image>();
			movie.NewSplashScreenIMG = new Sprite("SplashScreen");
			boot.SetActive(true);
		});
		Application.LoadLevel("Boot");
		while (Application.loadedLevelName == "Boot" && Engine.FrameCount < 1000)
		{
			Engine.Step();
		}
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
	}
}

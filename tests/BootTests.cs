/*
 * Tests the boot scene's PlayMovie, built inactive by Make with its references filled. It checks
 * that the intro movie plays in portrait before Tutorial loads, or MainMenu once TutorialDone is
 * 1, and that the no-connection prompt appears when the network becomes unreachable.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class BootTests : SceneTest
{
	PlayMovie BootScene()
	{
		PlayMovie movie = Make<PlayMovie>();
		// Make gives this reference a fresh active object, so hiding it first lets the tests see
		// whether TestInternetConnection shows it.
		movie.InternetConnectionGO.SetActive(false);
		movie.gameObject.SetActive(true);
		return movie;
	}

	[Fact]
	public void BootPlaysTheMovieThenLoadsTutorialFirstAndMainMenuOnceTheTutorialIsDone()
	{
		BootScene();
		Engine.Run(0.2f);
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.False(Screen.autorotateToLandscapeLeft || Screen.autorotateToPortraitUpsideDown);
		Assert.Equal(new[] { "Intro.mp4" }, Handheld.Movies);
		// At 0.2 seconds the movie has played but no scene has loaded; by 0.3 seconds Tutorial
		// has.
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("Tutorial", Application.loadedLevelName);

		// A second boot within the same test reads this saved value.
		ObscuredPrefs.SetInt("TutorialDone", 1);
		BootScene();
		Engine.Run(0.3f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AnUnreachableNetworkShowsTheNoConnectionPrompt()
	{
		PlayMovie movie = BootScene();
		movie.TestInternetConnection();
		Assert.False(movie.InternetConnectionGO.activeSelf);
		Application.internetReachability = NetworkReachability.NotReachable;
		movie.TestInternetConnection();
		Assert.True(movie.InternetConnectionGO.activeSelf);
	}
}

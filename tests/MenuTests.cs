using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void BackReturnsToTheSavedMenuSceneAndLoadersSaveTheirFlags()
	{
		BackMenuScene back = null;
		// Each scene name gets a builder for its objects; Shop, Tutorial and Level2 store their
		// BackMenuScene in the captured variable, so it always points at the latest one.
		Engine.RegisterScene("MainMenu", () => Activate(Make<SaveMainScenes>()));
		Engine.RegisterScene("Shop", () => { back = Make<BackMenuScene>(); Activate(back); });
		Engine.RegisterScene("Tutorial", () => { back = Make<BackMenuScene>(); Activate(back); });
		Engine.RegisterScene("Level2", () => { Activate(Make<SaveMainScenes>()); back = Make<BackMenuScene>(); Activate(back); });

		Application.LoadLevel("MainMenu");
		Engine.Step();
		// Loading the main menu has SaveMainScenes record it as the menu to return to.
		Assert.Equal("MainMenu", ObscuredPrefs.GetString("LastMenuScene"));
		Application.LoadLevel("Shop");
		Engine.Step();
		back.LoadLevelFunc();
		// LoadLevelFunc shows the loading screen first; the load itself lands one frame later.
		Assert.True(back.LoadingScreen.activeSelf);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// The tutorial never goes back to itself, even when it was the scene saved last.
		ObscuredPrefs.SetString("LastMenuScene", "Tutorial");
		Application.LoadLevel("Tutorial");
		Engine.Step();
		Input.PressKey("escape");
		// Escape is read in one frame and the load follows in the next, hence two steps.
		Engine.Step(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Application.LoadLevel("Level2");
		Engine.Step();
		Input.PressKey("escape");
		Engine.Step(2);
		// Though Level2 also holds a SaveMainScenes, escape from it leads to MultiSelectionScene
		// rather than a saved menu.
		Assert.Equal("MultiSelectionScene", Application.loadedLevelName);

		Time.timeScale = 0;
		LoadMultiPlayerLevel multi = Make<LoadMultiPlayerLevel>();
		Activate(multi);
		multi.LoadLevelFunc("Level2");
		Engine.Step();
		Assert.Equal(100, ObscuredPrefs.GetInt("GameMode"));
		// The paused time scale is expected back at 1 after the load, with GameMode saved as 100.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Level2", Application.loadedLevelName);

		NoTargetScoreOnStart practice = Make<NoTargetScoreOnStart>();
		Activate(practice);
		practice.LoadLevelFunc("Practice");
		Engine.Step();
		Assert.Equal(1, ObscuredPrefs.GetInt("NoStartBanner"));
		Assert.Equal("Practice", Application.loadedLevelName);

		Activate(Make<MultiPlayer_winBoard>());
		// Quit on the board found in the engine loads MainMenu at once, without a step.
		Engine.Behaviours<MultiPlayer_winBoard>()[0].Quit();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OneMusicObjectSurvivesSceneLoadsAndStaysOffWhenTheOptionsSwitchedItOff()
	{
		// Instances of this prefab are named LoopSound(Clone), the name every Find below uses.
		GameObject prefab = Engine.NewPrefab("LoopSound");
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<MusicOFFCheck>();
		foreach (string scene in new[] { "MainMenu", "Shop" })
			Engine.RegisterScene(scene, () =>
			{
				MusicBetweenScenes music = Make<MusicBetweenScenes>();
				music.MusicLoopSceneBool = true;
				music.InstantiateGO = prefab;
				Activate(music);
			});
		Engine.RegisterScene("Level1", () => Activate(Make<MusicBetweenScenes>()));

		Application.LoadLevel("MainMenu");
		Engine.Step();
		GameObject loop = GameObject.Find("LoopSound(Clone)");
		Assert.True(loop.GetComponent<AudioSource>().enabled);
		Application.LoadLevel("Shop");
		Engine.Step();
		// The same instance after the Shop load, and a single MusicOFFCheck, show that the music
		// survived and the second MusicBetweenScenes made no copy.
		Assert.Same(loop, GameObject.Find("LoopSound(Clone)"));
		Assert.Single(Engine.Behaviours<MusicOFFCheck>(), m => m.gameObject.name == "LoopSound(Clone)");

		Application.LoadLevel("Level1");
		Engine.Step();
		// A scene whose MusicBetweenScenes has MusicLoopSceneBool unset removes the music.
		Assert.Null(GameObject.Find("LoopSound(Clone)"));

		ObscuredPrefs.SetInt("MusicSettings", 1);
		Application.LoadLevel("MainMenu");
		Engine.Step();
		// With MusicSettings at 1 the fresh copy's AudioSource starts disabled.
		Assert.False(GameObject.Find("LoopSound(Clone)").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void OptionTogglesCycleAreSavedAndApplyToTheAudio()
	{
		GameObject music = new GameObject("LoopSound(Clone)");
		AudioSource musicSource = music.AddComponent<AudioSource>();
		OptionMenu options = Make<OptionMenu>();
		options.SliderGO.AddComponent<Slider>();
		// Two effect sources are handed to the sound-off script.
		AudioSource[] effects = With<AudioSource>(Objects(2, "Effect"));
		options.soundoffScript.EffectSources.AddRange(effects);
		ObscuredPrefs.SetFloat("Volume", 0.8f);
		Activate(options);
		// After one frame the saved volume of 0.8 is on the slider and music shows as on.
		Engine.Step();
		Assert.True(options.MusicOnGO.activeSelf);
		Assert.False(options.MusicOffGO.activeSelf);
		Assert.Equal(0.8f, options.SliderGO.GetComponent<Slider>().value);

		options.ClickMusic();
		Assert.Equal(1, ObscuredPrefs.GetInt("MusicSettings"));
		Assert.True(options.MusicOffGO.activeSelf);
		// The music toggle mutes only the music source; effects stay audible until their own
		// toggle.
		Assert.True(musicSource.mute);
		Assert.False(effects[0].mute);

		options.ClickSoundEffects();
		Assert.Equal(1, ObscuredPrefs.GetInt("EffectsSettings"));
		Assert.True(effects[0].mute && effects[1].mute);

		options.SliderGO.GetComponent<Slider>().value = 0.4f;
		// VolumeSlider copies 0.4 from the slider to the prefs, the music and every effect source.
		options.VolumeSlider();
		Assert.Equal(0.4f, ObscuredPrefs.GetFloat("Volume"));
		Assert.Equal(0.4f, musicSource.volume);
		Assert.Equal(0.4f, effects[1].volume);

		// A new scene's music starts switched off, as MusicOFFCheck leaves it.
		music.AddComponent<MusicOFFCheck>();
		// Adding MusicOFFCheck while MusicSettings is 1 disables the music within one frame.
		Engine.Step();
		Assert.False(musicSource.enabled);
		options.ClickMusic();
		options.ClickShadows();
		Assert.Equal(0, ObscuredPrefs.GetInt("MusicSettings"));
		Assert.False(musicSource.mute);
		// Turning music back on both unmutes and re-enables it.
		Assert.True(musicSource.enabled);
		Assert.True(options.MusicOnGO.activeSelf);
		Assert.Equal(1, ObscuredPrefs.GetInt("ShadowsSettings"));
		Assert.True(options.ShadowsOffGO.activeSelf);
		options.ClickShadows();
		// Shadows flip between 1 and 0 on each click.
		Assert.Equal(0, ObscuredPrefs.GetInt("ShadowsSettings"));
	}

	OfflineMode OfflineMenu()
	{
		OfflineMode offline = Make<OfflineMode>();
		// Two objects each for the online and offline menus; the helper also steps one frame after
		// activation.
		offline.OnlineGO = Objects(2, "Online");
		offline.OfflineGO = Objects(2, "Offline");
		Activate(offline);
		Engine.Step();
		return offline;
	}

	[Fact]
	public void OfflineMenuFollowsReachabilityAndTheOfflineChoiceIsSaved()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		OfflineMode offline = OfflineMenu();
		// With no network the prompt shows, online parts hide and offline parts show.
		Assert.True(offline.InternetConnectionGO.activeSelf);
		Assert.False(offline.OnlineGO[0].activeSelf || offline.OnlineGO[1].activeSelf);
		Assert.True(offline.OfflineGO[0].activeSelf && offline.OfflineGO[1].activeSelf);

		// Choosing offline play hides the prompt and saves OfflineMode as 1.
		offline.PlayOfflineMode();
		Assert.False(offline.InternetConnectionGO.activeSelf);
		Assert.Equal(1, ObscuredPrefs.GetInt("OfflineMode"));

		// With offline play chosen, a later start switches silently, without the prompt.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		OfflineMode later = OfflineMenu();
		Assert.True(later.OnlineGO[1].activeSelf);
		Assert.False(later.OfflineGO[1].activeSelf);
		Assert.True(later.InternetConnectionGO.activeSelf);
		// Retrying with the network back hides the prompt.
		later.RetryInternetConnection();
		Assert.False(later.InternetConnectionGO.activeSelf);

		later.OpenUrlProVersion();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.GarmeTia.StreetSoccerFlickPro", Application.OpenedUrls[0]);
	}

	OfflineBanner Banner()
	{
		OfflineBanner banner = Make<OfflineBanner>();
		banner.gameObject.AddComponent<Image>();
		banner.gameObject.AddComponent<Animator>();
		// Five banner sprites; the image starts with none.
		banner.Banners = new[] { new Sprite("B0"), new Sprite("B1"), new Sprite("B2"), new Sprite("B3"), new Sprite("B4") };
		Activate(banner);
		return banner;
	}

	[Fact]
	public void BannersRotateEveryTenSecondsWhileOfflineAndOpenTheShownStorePage()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		OfflineBanner banner = Banner();
		Image image = banner.GetComponent<Image>();
		// Before the first change nothing is shown, so a click opens nothing.
		banner.ClickBanner();
		Assert.Empty(Application.OpenedUrls);
		Engine.Run(9.9f);
		Assert.Null(image.sprite);
		Engine.Run(0.2f);
		// At 10.1 seconds the second banner, B1, shows and the Animator plays BannerTransition; B0
		// only appears after a wrap.
		Assert.Equal("B1", image.sprite.name);
		Assert.Equal("BannerTransition", banner.GetComponent<Animator>().CurrentState);
		banner.ClickBanner();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.ObveFen.BoxingRoadToChampion", Application.OpenedUrls[0]);
		Engine.Run(10f);
		Assert.Equal("B2", image.sprite.name);
		banner.ClickBanner();
		Assert.EndsWith("KickboxingRoadToChampionF", Application.OpenedUrls[1]);
		// From B2, thirty seconds pass B3 and B4 and wrap to B0, then ten more give B1.
		Engine.Run(30f);
		Assert.Equal("B0", image.sprite.name);
		Engine.Run(10f);
		Assert.Equal("B1", image.sprite.name);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		OfflineBanner online = Banner();
		// While the network is reachable the banner switches its object off and never rotates.
		Assert.False(online.gameObject.activeSelf);
		Engine.Run(10.1f);
		Assert.Null(online.GetComponent<Image>().sprite);
	}

	[Fact]
	public void RatePromptShowsOnTheSeventhFourteenthAndTwentyFirstStartOnly()
	{
		// Each new RateTheGame counts one start: the 7th, 14th and 21st show the banner, the 28th
		// does not, and hiding it at the 7th does not stop later ones.
		for (int start = 1; start <= 28; start++)
		{
			RateTheGame rate = Make<RateTheGame>();
			rate.ShowRatingBanner.SetActive(false);
			Activate(rate);
			Engine.Step();
			Assert.Equal(start == 7 || start == 14 || start == 21, rate.ShowRatingBanner.activeSelf);
			if (start == 7) { rate.Hide(); Assert.False(rate.ShowRatingBanner.activeSelf); }
		}
	}

	[Fact]
	public void ClickingTheRateBannerOpensTheStorePageAndStopsThePrompts()
	{
		// A count of 6 makes this the seventh start, so the banner shows and can be clicked.
		ObscuredPrefs.SetInt("GetRatingInt", 6);
		RateTheGame rate = Make<RateTheGame>();
		rate.ShowRatingBanner.SetActive(false);
		Activate(rate);
		Engine.Step();
		rate.ClickBanner();
		Assert.EndsWith("StreetSoccerFlickUS", Application.OpenedUrls[0]);
		ObscuredPrefs.SetInt("GetRatingInt", 13);
		RateTheGame next = Make<RateTheGame>();
		next.ShowRatingBanner.SetActive(false);
		Activate(next);
		Engine.Step();
		// After the click even the fourteenth start shows nothing.
		Assert.False(next.ShowRatingBanner.activeSelf);
	}

	[Fact]
	public void LikingOpensThePageAndPays75GoldOnceThenTheLikeObjectHides()
	{
		ObscuredPrefs.SetInt("Gold", 10);
		MyFBLogin like = Make<MyFBLogin>();
		like.LikeBtn.AddComponent<Button>();
		Text goldText = like.GlobalGoldGO.AddComponent<Text>();
		like.GlobalGoldGO.AddComponent<GlobalGoldScript>();
		Activate(like);
		like.LikeUs();
		Assert.Equal("https://www.facebook.com/examplestudio/", Application.OpenedUrls[0]);
		// 10 gold plus the 75 reward gives 85, shown at once in the gold text.
		Assert.Equal(85, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal("85", goldText.text);
		Assert.False(like.LikeBtn.GetComponent<Button>().enabled);
		like.LikeUs();
		// A second like pays nothing.
		Assert.Equal(85, ObscuredPrefs.GetInt("Gold"));

		MyFBLogin later = Make<MyFBLogin>();
		Activate(later);
		// Once liked, a new instance switches its own object off on activation.
		Assert.False(later.gameObject.activeSelf);
	}

	[Fact]
	public void TheSavedExperienceIsShown()
	{
		ObscuredPrefs.SetInt("Experience", 1250);
		GlobalExpScript experience = Make<GlobalExpScript>();
		Text text = experience.gameObject.AddComponent<Text>();
		Activate(experience);
		Engine.Step();
		// The saved 1250 appears after one frame.
		Assert.Equal("1250", text.text);
	}
}

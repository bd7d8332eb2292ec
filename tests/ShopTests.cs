/*
 * Scene tests for the character, ball, cloth, card and currency screens. Each test seeds saved
 * values through ObscuredPrefs and builds a component with Make, adding the child objects,
 * renderers and texts it reads. It then activates the component and steps the engine once so its
 * start-up logic runs. The asserts cover textures, visible objects, label texts and the values
 * written back to prefs. A purchase is checked through the remaining balance, the owned flag and
 * the next item shown. The card tests add a RewardSystem that reads the current time from a local
 * HTTP server to decide whether a new day's draw is due.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Gives go a Renderer with the requested number of materials, so the texture or colour that
	/// the code under test sets on each slot can be read back.
	/// </summary>
	static Renderer Mesh(GameObject go, int materials)
	{
		Renderer renderer = go.AddComponent<Renderer>();
		renderer.materials = new Material[materials];
		for (int i = 0; i < materials; i++) renderer.materials[i] = new Material();
		return renderer;
	}

	/// <summary>
	/// Reads back the name of the texture the code under test put on a material slot under
	/// property, which defaults to the main texture.
	/// </summary>
	static string Tex(Renderer r, int slot, string property = "_MainTex") { return r.materials[slot].GetTexture(property).name; }

	/// <summary>
	/// Adds a TotalStatsWindow to go and hands it to Fill, so the selection screen has a stats
	/// panel to update.
	/// </summary>
	static TotalStatsWindow Stats(GameObject go)
	{
		TotalStatsWindow stats = go.AddComponent<TotalStatsWindow>();
		Fill(stats);
		return stats;
	}

	[Fact]
	public void TheFemaleLookIsBuiltFromTheSavedChoicesAndTheSwitchIsSavedWithItsStats()
	{
		// Saves the choices: female body (YourPlayer 1), female cloth 5, female skin 2, glasses 1,
		// female hair style 1 and colour 9, and ball 1. Cloth 3 and Skins 1 are male values, and
		// the asserts show the female slots do not read them.
		foreach (var pref in new[] { ("YourPlayer", 1), ("ClothFemale", 5), ("Cloth", 3), ("Skins", 1), ("SkinsFemale", 2), ("GlassFemale", 1),
			("Hair1", 1), ("Hair2", 1), ("Hair3", 1), ("Hair4", 1), ("HairStyleFemale", 1), ("HairColorFemale", 9), ("YourCurrentBall", 1) })
			ObscuredPrefs.SetInt(pref.Item1, pref.Item2);
		PlayerSelection selection = Make<PlayerSelection>();
		Renderer female = Mesh(selection.PlayerMeshFemale, 4);
		Renderer glasses = Mesh(selection.GlasseMesh_Female, 1);
		// Five hair objects start hidden, each with a renderer for its colour and a HairScript,
		// and BoyBool is set from the object's name.
		selection.HairsList = Objects(5, "Hair");
		foreach (GameObject hair in selection.HairsList)
		{
			hair.SetActive(false);
			Mesh(hair, 1);
			hair.AddComponent<HairScript>().BoyBool = hair.name == "Hair1" || hair.name == "Hair4";
		}
		// Two bodies, index 0 and 1, start hidden so the test can see which one the selection
		// turns on from YourPlayer.
		selection.AllAvaibleChars.AddRange(Objects(2, "Character"));
		selection.AllAvaibleChars.ForEach(c => c.SetActive(false));
		TotalStatsWindow stats = Stats(selection.TotalStatsGO);
		Activate(selection);
		Engine.Step();

		// Slot layout on the female mesh as asserted: slot 0 takes the skin under _DiffuseBase and
		// a tattoo under _Overlay2, slot 1 the shorts, slot 2 the boots and slot 3 the cloth.
		// Boots, shorts and tattoo have no saved value here and show index 0.
		Assert.Equal("Boots0", Tex(female, 2));
		Assert.Equal("Short0", Tex(female, 1));
		Assert.Equal("Tattoo 0", Tex(female, 0, "_Overlay2"));
		Assert.Equal("Cloth5", Tex(female, 3));
		Assert.Equal("SkinFemale2", Tex(female, 0, "_DiffuseBase"));
		// GlassFemale 1 turns the glasses mesh on and gives it "Glasses 1". The next test shows
		// that with nothing saved the mesh stays hidden.
		Assert.True(selection.GlasseMesh_Female.activeSelf);
		Assert.Equal("Glasses 1", Tex(glasses, 0));
		// Style 1 shows the fourth hair object and hides the others checked, and colour choice 9
		// becomes the asserted colour on that hair's material.
		Assert.True(selection.HairsList[3].activeSelf);
		Assert.False(selection.HairsList[2].activeSelf || selection.HairsList[1].activeSelf);
		Assert.Equal(new Color(0.5882353f, 0.09803922f, 0.09803922f, 1f), selection.HairsList[3].GetComponent<Renderer>().materials[0].GetColor("_Color"));
		Assert.True(selection.AllAvaibleChars[1].activeSelf);
		Assert.True(stats.FemaleBool);
		// Power and lob match the Fire Ball figures in the ball shop test, which is the ball saved
		// as YourCurrentBall 1. Accuracy is +7 for the female body and +5 after switching to the
		// male one below.
		Assert.Equal("Power: + 10 %", stats.PowerText.text);
		Assert.Equal("Lob: + 5 %", stats.LobText.text);
		Assert.Equal("Accuracy: + 7 %", stats.AccuracyText.text);

		// SwipeLeft saves YourPlayer 0, swaps the active body and recomputes the stats without
		// another engine step. SwipeRight restores all three.
		selection.SwipeLeft();
		Assert.Equal(0, ObscuredPrefs.GetInt("YourPlayer"));
		Assert.True(selection.AllAvaibleChars[0].activeSelf);
		Assert.False(selection.AllAvaibleChars[1].activeSelf);
		Assert.Equal("Accuracy: + 5 %", stats.AccuracyText.text);
		selection.SwipeRight();
		Assert.Equal(1, ObscuredPrefs.GetInt("YourPlayer"));
		Assert.Equal("Accuracy: + 7 %", stats.AccuracyText.text);
	}

	[Fact]
	public void NoGlassesAndNoClothBoughtYetShowNothingForThem()
	{
		PlayerSelection selection = Make<PlayerSelection>();
		Mesh(selection.PlayerMeshFemale, 4);
		selection.HairsList = Objects(3, "Hair");
		foreach (GameObject hair in selection.HairsList) { Mesh(hair, 1); hair.AddComponent<HairScript>(); }
		selection.AllAvaibleChars.AddRange(Objects(2, "Character"));
		TotalStatsWindow stats = Stats(selection.TotalStatsGO);
		Activate(selection);
		Engine.Step();
		// With no saved glasses, cloth, ball or body, the glasses stay hidden, FemaleBool is false
		// and every bonus reads zero.
		Assert.False(selection.GlasseMesh_Female.activeSelf);
		Assert.False(stats.FemaleBool);
		Assert.Equal("Power: + 0 %", stats.PowerText.text);
		Assert.Equal("Accuracy: + 0 %", stats.AccuracyText.text);
	}

	[Fact]
	public void SkinsCycleZeroToThreeForTheChosenBodyAndAreSaved()
	{
		// YourPlayer 1 shows FemalePlayerGO, hides PlayerGO and applies female skin 3. The male
		// mesh, with no saved Skins, shows "Skin 0" on slot 2.
		ObscuredPrefs.SetInt("YourPlayer", 1);
		ObscuredPrefs.SetInt("SkinsFemale", 3);
		BodySkinCustom body = Make<BodySkinCustom>();
		Renderer male = Mesh(body.PlayerMesh, 3);
		Renderer female = Mesh(body.PlayerMeshFemale, 1);
		body.PlayerGO.SetActive(false);
		body.FemalePlayerGO.SetActive(false);
		Activate(body);
		Engine.Step();
		Assert.True(body.FemalePlayerGO.activeSelf);
		Assert.False(body.PlayerGO.activeSelf);
		Assert.Equal("SkinFemale3", Tex(female, 0, "_DiffuseBase"));
		Assert.Equal("Skin 0", Tex(male, 2, "_DiffuseBase"));

		// Skins wrap within 0..3: right from 3 gives 0 and left from 0 gives 3, and each step is
		// saved to the current body's key.
		body.SkinSwapRight();
		Assert.Equal(0, ObscuredPrefs.GetInt("SkinsFemale"));
		Assert.Equal("SkinFemale0", Tex(female, 0, "_DiffuseBase"));
		body.SkinSwapLeft();
		Assert.Equal(3, ObscuredPrefs.GetInt("SkinsFemale"));

		// Changing YourPlayer without reactivating sends the swaps to the male key Skins, so the
		// body is read on every swap. Left from 0 gives 3, then right twice gives 3 to 0 to 1,
		// while SkinsFemale stays 3.
		ObscuredPrefs.SetInt("YourPlayer", 0);
		body.SkinSwapLeft();
		Assert.Equal(3, ObscuredPrefs.GetInt("Skins"));
		Assert.Equal("Skin 3", Tex(male, 2, "_DiffuseBase"));
		body.SkinSwapRight();
		body.SkinSwapRight();
		Assert.Equal(1, ObscuredPrefs.GetInt("Skins"));
		Assert.Equal(3, ObscuredPrefs.GetInt("SkinsFemale"));
	}

	[Fact]
	public void CloseUpTogglesTheCamera()
	{
		CloseUp closeUp = Make<CloseUp>();
		Camera camera = closeUp.MainCamGO.AddComponent<Camera>();
		camera.orthographic = true;
		closeUp.MainCamGO.transform.position = new Vector3(0, 1, -10);
		Activate(closeUp);
		Engine.Step();
		// PressIt jumps to a fixed perspective close-up and shows BGBorder. Pressing key "1" on
		// the next step returns the camera to the position and orthographic mode the test gave it,
		// so the earlier state is restored rather than a fixed one.
		closeUp.PressIt();
		Assert.Equal(new Vector3(-1.64f, 2.78f, -3.31f), camera.transform.position);
		Assert.False(camera.orthographic);
		Assert.True(closeUp.BGBorder.activeSelf);
		Input.PressKey("1");
		Engine.Step();
		Assert.Equal(new Vector3(0, 1, -10), camera.transform.position);
		Assert.True(camera.orthographic);
		Assert.False(closeUp.BGBorder.activeSelf);
	}

	/// <summary>
	/// Gives each wallet object a Text and the script that shows the gold or money balance, which
	/// the shops refresh after a purchase.
	/// </summary>
	static void Wallets(GameObject gold, GameObject money)
	{
		gold.AddComponent<Text>();
		gold.AddComponent<GlobalGoldScript>();
		money.AddComponent<Text>();
		money.AddComponent<globalMoney>();
	}

	/// <summary>
	/// Adds an audio source and a PlaySingleSound holding a clip named "Buy". The tests count the
	/// clips played on that source to check for one sound per successful purchase.
	/// </summary>
	static PlaySingleSound Sound(GameObject go)
	{
		go.AddComponent<AudioSource>();
		PlaySingleSound sound = go.AddComponent<PlaySingleSound>();
		sound.PlaySoundClip = new AudioClip("Buy", 1f);
		return sound;
	}

	[Fact]
	public void TheBallShopSellsBallsNotOwnedForGoldOrMoneyAndEquipsThem()
	{
		// 100 gold is below the first ball's price of 150, and 3 money is below the diamond ball's
		// price of 5.
		ObscuredPrefs.SetInt("Gold", 100);
		ObscuredPrefs.SetInt("Money", 3);
		BuyBallScript shop = Make<BuyBallScript>();
		shop.Special_Ball_Text = With<Text>(Objects(3, "Special"));
		Wallets(shop.Global_Gold_GO, shop.Global_Money_GO);
		Sound(shop.gameObject);
		Activate(shop);
		Engine.Step();
		// The shop shows the first ball not owned, Fire Ball (SuperBall1). It is priced in gold,
		// so the money price label is hidden; one special line is used and texture Ball2 is shown.
		Assert.Equal("Fire Ball", shop.Ball_Name_Text.text);
		Assert.Equal("150", shop.Gold_Price_Text.text);
		Assert.False(shop.Money_Price_Text.gameObject.activeSelf);
		Assert.Equal("EXTRA MULTIPLIER", shop.Special_Ball_Text[0].text);
		Assert.False(shop.Special_Ball_Text[1].gameObject.activeSelf);
		Assert.Equal("Power: + 10 %", shop.Ball_Power_Text.text);
		Assert.Equal("Lob: + 5 %", shop.Ball_Lob_Text.text);
		Assert.Equal("Ball2", shop.ChangeBallMaterial.mainTexture.name);

		// A refused purchase shows NotEnoughGold_GO and leaves SuperBall1 at 0.
		shop.BuyBall();
		Assert.True(shop.NotEnoughGold_GO.activeSelf);
		Assert.Equal(0, ObscuredPrefs.GetInt("SuperBall1"));

		ObscuredPrefs.SetInt("Gold", 1000);
		// 1000 − 150 = 850 gold is saved and shown. The ball is marked owned and equipped as
		// YourCurrentBall 1, one sound plays, and the shop moves on to Gold Ball with two special
		// lines.
		shop.BuyBall();
		Assert.Equal(1, ObscuredPrefs.GetInt("SuperBall1"));
		Assert.Equal(1, ObscuredPrefs.GetInt("YourCurrentBall"));
		Assert.Equal(850, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal("850", shop.Global_Gold_GO.GetComponent<Text>().text);
		Assert.Single(shop.GetComponent<AudioSource>().Played);
		Assert.Equal("Gold Ball", shop.Ball_Name_Text.text);
		Assert.Equal("BONUS POINTS", shop.Special_Ball_Text[0].text);
		Assert.Equal("EXTRA TIME", shop.Special_Ball_Text[1].text);

		// Diamond Ball costs 5 in money, so the gold price is hidden. With 3 money the purchase
		// fails and shows the same NotEnoughGold_GO, which the test hides first so its
		// reappearance counts.
		shop.SwipeRight();
		Assert.Equal("Diamond Ball", shop.Ball_Name_Text.text);
		Assert.Equal("5", shop.Money_Price_Text.text);
		Assert.False(shop.Gold_Price_Text.gameObject.activeSelf);
		shop.NotEnoughGold_GO.SetActive(false);
		shop.BuyBall();
		Assert.True(shop.NotEnoughGold_GO.activeSelf);
		ObscuredPrefs.SetInt("Money", 10);
		// 10 − 5 leaves 5 money, gold stays at 850 and ball 3 is equipped.
		shop.BuyBall();
		Assert.Equal(5, ObscuredPrefs.GetInt("Money"));
		Assert.Equal("5", shop.Global_Money_GO.GetComponent<Text>().text);
		Assert.Equal(3, ObscuredPrefs.GetInt("YourCurrentBall"));
		Assert.Equal(850, ObscuredPrefs.GetInt("Gold"));

		// The next purchase takes the remaining Gold Ball, ball 2, for 850 − 450 = 400 gold. With
		// every ball owned, the carousel hides and YOU_GOT_ALL_BALLS shows.
		shop.BuyBall();
		Assert.Equal(450, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal(2, ObscuredPrefs.GetInt("YourCurrentBall"));
		Assert.True(shop.YOU_GOT_ALL_BALLS.gameObject.activeSelf);
		Assert.False(shop.GeneralBallGO.activeSelf);

		// The loading screen reads YourCurrentBall 2 and shows Ball3, just as the shop showed
		// Ball2 for ball 1: the texture number is one above the ball number.
		LoadingScreenBall loading = Make<LoadingScreenBall>();
		foreach (UnityEngine.Object ball in Resources.LoadAll("BallsPrefab")) loading.AllAvaibleBalls.Add((GameObject)ball);
		Activate(loading);
		Engine.Step();
		Assert.Equal("Ball3", loading.ChangeBallMaterial.mainTexture.name);
	}

	/// <summary>
	/// Builds a cloth shop with three carousels, each with its own material, gold and money labels
	/// and carousel object, then starts it.
	/// </summary>
	BuyCloth ClothShop()
	{
		BuyCloth shop = Make<BuyCloth>();
		shop.Cloth_Int = new int[3];
		shop.ChangeClothMaterial = new[] { new Material(), new Material(), new Material() };
		shop.Gold_Price_Text = With<Text>(Objects(3, "Gold"));
		shop.Money_Price_Text = With<Text>(Objects(3, "Money"));
		shop.CLothGO = Objects(3, "Carousel");
		Wallets(shop.Global_Gold_GO, shop.Global_Money_GO);
		Sound(shop.gameObject);
		Activate(shop);
		Engine.Step();
		return shop;
	}

	[Fact]
	public void TheClothShopHasThreeCarouselsOfClothsNotOwnedAndBuyingEquipsAndCharges()
	{
		ObscuredPrefs.SetInt("Cloth12Store", 1);
		ObscuredPrefs.SetInt("Gold", 100);
		ObscuredPrefs.SetInt("Money", 100);
		BuyCloth shop = ClothShop();
		// Counts of cloths not owned per carousel, with Cloth12 already owned. Carousel 0 draws
		// from the US list, which later drops to 22.
		Assert.Equal(24, shop.AvaibleCloth_US.Count);
		Assert.Equal(24, shop.AvaibleCloth_EURO.Count);
		Assert.Equal(2, shop.AvaibleCloth_NATIONAL.Count);
		// Each carousel shows its first cloth not owned and that cloth's price.
		Assert.Equal("Cloth1", shop.ChangeClothMaterial[0].mainTexture.name);
		Assert.Equal("60", shop.Gold_Price_Text[0].text);
		Assert.Equal("Cloth32", shop.ChangeClothMaterial[1].mainTexture.name);
		Assert.Equal("70", shop.Gold_Price_Text[1].text);
		Assert.Equal("Cloth8", shop.ChangeClothMaterial[2].mainTexture.name);

		// 100 − 60 leaves 40 gold. Cloth1 is owned and equipped, and carousel 0 moves on to
		// Cloth10, priced 50 in money with its money label shown.
		shop.BuyClothScript(0);
		Assert.Equal(1, ObscuredPrefs.GetInt("Cloth1Store"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Cloth"));
		Assert.Equal(40, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal("40", shop.Global_Gold_GO.GetComponent<Text>().text);
		Assert.Equal("Cloth10", shop.ChangeClothMaterial[0].mainTexture.name);
		Assert.True(shop.Money_Price_Text[0].gameObject.activeSelf);
		Assert.Equal("50", shop.Money_Price_Text[0].text);
		// 100 − 50 leaves 50 money, and Cloth 10 is equipped.
		shop.BuyClothScript(0);
		Assert.Equal(1, ObscuredPrefs.GetInt("Cloth10Store"));
		Assert.Equal(10, ObscuredPrefs.GetInt("Cloth"));
		Assert.Equal(50, ObscuredPrefs.GetInt("Money"));

		// SwipeR(2) moves only the third carousel, to Cloth9 at 90 gold. With 40 gold the purchase
		// is refused and Cloth9Store stays 0.
		shop.SwipeR(2);
		Assert.Equal("Cloth9", shop.ChangeClothMaterial[2].mainTexture.name);
		Assert.Equal("90", shop.Gold_Price_Text[2].text);
		shop.BuyClothScript(2);
		Assert.Equal(0, ObscuredPrefs.GetInt("Cloth9Store"));
		// At 200 gold, Cloth9 (90) and then Cloth8 (80) leave 30, with Cloth 8 equipped last. The
		// emptied national carousel hides while carousel 0 stays.
		ObscuredPrefs.SetInt("Gold", 200);
		shop.BuyClothScript(2);
		shop.BuyClothScript(2);
		Assert.Equal(8, ObscuredPrefs.GetInt("Cloth"));
		Assert.Equal(30, ObscuredPrefs.GetInt("Gold"));
		Assert.False(shop.CLothGO[2].activeSelf);
		Assert.True(shop.CLothGO[0].activeSelf);
		// A second shop built from the same prefs counts 24 − 2 = 22 US cloths and hides the empty
		// carousel and its price, so ownership comes from the Store keys.
		BuyCloth reopened = ClothShop();
		Assert.Equal(22, reopened.AvaibleCloth_US.Count);
		Assert.False(reopened.CLothGO[2].activeSelf || reopened.Gold_Price_Text[2].gameObject.activeSelf);
		Assert.True(reopened.CLothGO[0].activeSelf);
	}

	/// <summary>A server on this machine that answers every request with the given Date header.</summary>
	static string DateServer(string date)
	{
		// Port 0 lets the system pick a free loopback port, which is read back from LocalEndpoint
		// into the returned URL.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		// A background loop serves one connection at a time until the run ends. It reads one chunk
		// of the request without parsing it and always answers 200 with the fixed Date header and
		// the two-byte body "ok", then closes the connection.
		Task.Run(async () =>
		{
			while (true)
			{
				using (TcpClient client = await listener.AcceptTcpClientAsync())
				using (NetworkStream stream = client.GetStream())
				{
					await stream.ReadAsync(new byte[4096], 0, 4096);
					byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nDate: " + date + "\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
					await stream.WriteAsync(answer, 0, answer.Length);
				}
			}
		});
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
	}

	/// <summary>
	/// Builds a card shop and a RewardSystem pointing at it. The 200-wide bar lets the fill
	/// fraction be read from its width.
	/// </summary>
	ShopCards CardShop(out RewardSystem reward)
	{
		ShopCards shop = Make<ShopCards>();
		reward = Make<RewardSystem>();
		shop.Card1_Bar.rectTransform.sizeDelta = new Vector2(200, 20);
		foreach (GameObject slot in new[] { shop.PlaceHolder1GO, shop.PlaceHolder2GO, shop.PlaceHolder3GO })
		{
			slot.AddComponent<Image>();
			slot.AddComponent<Button>();
		}
		shop.beepSoundGO.gameObject.AddComponent<AudioSource>();
		// The counter shows cards owned over the entry for the card's level, for example 1/2 at
		// level 1. The last entry, 50, is the limit the sold-out test reaches.
		shop.cardlevelScript.CardsToUpgrade.AddRange(new[] { 2, 4, 10, 20, 50 });
		foreach (UnityEngine.Object card in Resources.LoadAll("PlayerPrefabs"))
		{
			// Sorts cards by their rarity flags; any card that is not common, rare or epic goes to
			// the legendary list.
			PlayerInfo info = ((GameObject)card).GetComponent<PlayerInfo>();
			(info.CommonBool ? shop.AllCommons : info.RareBool ? shop.AllRares : info.EpicBool ? shop.AllEpics : shop.AllLegendary).Add((GameObject)card);
		}
		// Level 1 draws commons only, level 2 rares only.
		shop.PercentageChanceCommon.AddRange(new[] { 100f, 0f });
		// Each odds list is indexed by player level minus one.
		shop.PercentageChanceRare.AddRange(new[] { 0f, 100f });
		shop.PercentageChanceEpic.AddRange(new[] { 0f, 0f });
		shop.PercentageChanceLegendary.AddRange(new[] { 0f, 0f });
		reward.shopcardScript = shop;
		return shop;
	}

	[Fact]
	public void ANewDayDrawsThreeCardsByTheLevelsOddsAndBuyingAddsThemToTheCollection()
	{
		ObscuredPrefs.SetInt("Level", 2);
		ObscuredPrefs.SetInt("Gold", 100);
		ShopCards shop = CardShop(out RewardSystem reward);
		reward.OnlineDateTimeUrl = DateServer("Mon, 14 Dec 2026 15:04:00 GMT");
		Activate(shop);
		Activate(reward);
		Engine.Step();

		// The server time is saved as month/day/year with a 12-hour clock, so hour 15 becomes 3
		// PM. Its presence marks that today's draw has happened.
		Assert.Equal("12/14/2026 3:04 PM", ES2.Load<string>("DailyRewardFile2.txt?tag=LastSavedDate"));
		GameObject card1 = shop.Card1_InStore;
		Assert.True(card1.GetComponent<PlayerInfo>().RareBool && shop.Card3_InStore.GetComponent<PlayerInfo>().RareBool);
		// Slot names are saved under ShopCards1..3, and the first two slots hold different cards.
		Assert.NotEqual(ObscuredPrefs.GetString("ShopCards1"), ObscuredPrefs.GetString("ShopCards2"));
		Assert.Equal(card1.name, ObscuredPrefs.GetString("ShopCards1"));
		Assert.Equal(card1.GetComponent<PlayerInfo>().CardSprite_UI, shop.PlaceHolder1GO.GetComponent<Image>().sprite);
		// An unowned rare card at level 1 costs 20 and reads "UNLOCK NOW".
		Assert.Equal("20", shop.Card1_InStore_Price_Text.text);
		Assert.Equal("UNLOCK NOW", shop.Card1_CardCounter_Text.text);
		Assert.Equal("Level 1", shop.Card1_Level_Text.text);

		shop.ShowCardInStore(1);
		shop.BuyACard(1);
		// 100 − 20 leaves 80 gold. Purchased_Cards1 goes from 1 to 2, and the card's count of 1
		// and its curve are saved in its ES2 file. The price doubles to 40, and the 1/2 counter
		// sets the bar to half of 200.
		Assert.Equal(80, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal("80", shop.GoldText.text);
		Assert.Equal(2, ObscuredPrefs.GetInt("Purchased_Cards1"));
		Assert.Equal(1, ES2.Load<int>(card1.name + ".txt?tag=Cards"));
		Assert.Equal(card1.GetComponent<PlayerInfo>().CurveF, ES2.Load<float>(card1.name + ".txt?tag=Curve"));
		Assert.Equal("40", shop.Card1_InStore_Price_Text.text);
		Assert.Equal("1/2", shop.Card1_CardCounter_Text.text);
		Assert.Equal(100, shop.Card1_Bar.rectTransform.sizeDelta.x);

		// 30 < 40, so the purchase is refused: the not-enough panel shows, one beep plays and gold
		// is unchanged.
		ObscuredPrefs.SetInt("Gold", 30);
		shop.BuyACard(1);
		Assert.True(shop.NotEnouhgGoldGO.activeSelf);
		Assert.Single(shop.beepSoundGO.GetComponent<AudioSource>().Played);
		Assert.Equal(30, ObscuredPrefs.GetInt("Gold"));

		// A later launch the same day reads the saved date back: no new draw, no reset.
		RewardSystem later = Make<RewardSystem>();
		// The server gives the same day as the saved date, so there is no redraw and the slots and
		// purchase count survive.
		later.shopcardScript = shop;
		later.OnlineDateTimeUrl = reward.OnlineDateTimeUrl;
		Activate(later);
		Engine.Step();
		Assert.Equal(card1.name, ObscuredPrefs.GetString("ShopCards1"));
		Assert.Equal(2, ObscuredPrefs.GetInt("Purchased_Cards1"));

		// AddOneDay forces a new day. At level 1 it draws commons, resets the purchase count to 1
		// and moves the saved date to the following midnight.
		ObscuredPrefs.SetInt("Level", 1);
		reward.AddOneDay();
		Assert.True(shop.Card2_InStore.GetComponent<PlayerInfo>().CommonBool);
		Assert.Equal(1, ObscuredPrefs.GetInt("Purchased_Cards1"));
		Assert.Equal("12/15/2026 12:00 AM", ES2.Load<string>("DailyRewardFile2.txt?tag=LastSavedDate"));
	}

	[Fact]
	public void ACardIsSoldOutAtItsRaritysLimit()
	{
		ObscuredPrefs.SetInt("Level", 2);
		ShopCards shop = CardShop(out RewardSystem reward);
		// Every epic card is at its last level, so the level's epic odds can draw no card.
		foreach (GameObject epic in shop.AllEpics) ES2.Save(5, epic.name + ".txt?tag=Level");
		// Epic odds at level 2 are set to 100 alongside rare, and seed 1 makes the draw
		// repeatable. With every epic at its last level, all three slots end up rare.
		shop.PercentageChanceEpic[1] = 100f;
		UnityEngine.Random.InitState(1);
		shop.SoldOut2GO.SetActive(false);
		reward.OnlineDateTimeUrl = DateServer("Mon, 14 Dec 2026 10:00:00 GMT");
		// Scrolling is disabled first, so re-enabling it on sell-out can be seen.
		shop.deachtive_swipingScript.MainScrollRect.enabled = false;
		Activate(shop);
		Activate(reward);
		Engine.Step();
		Assert.All(new[] { shop.Card1_InStore, shop.Card2_InStore, shop.Card3_InStore }, card => Assert.True(card.GetComponent<PlayerInfo>().RareBool));
		// 49 of the rare limit of 50 are owned: the counter reads 49/50 Cards and the card is not
		// yet sold out.
		ObscuredPrefs.SetInt("Purchased_Cards2", 49);
		shop.ShowCardInStore(2);
		Assert.False(shop.SoldOut2GO.activeSelf);
		Assert.Equal("49/50 Cards", shop.CompleteCardsLeftText.text);
		ObscuredPrefs.SetInt("Gold", 5000);
		shop.BuyACard(2);
		// Buying the 50th costs 49 × 20 = 980, leaving 4020. The slot turns sold out, its button
		// and image are disabled and scrolling is enabled again.
		Assert.Equal(5000 - 49 * 20, ObscuredPrefs.GetInt("Gold"));
		Assert.True(shop.SoldOut2GO.activeSelf);
		Assert.False(shop.PlaceHolder2GO.GetComponent<Button>().interactable);
		Assert.False(shop.PlaceHolder2GO.GetComponent<Image>().enabled);
		Assert.True(shop.deachtive_swipingScript.MainScrollRect.enabled);
	}

	[Fact]
	public void WithoutAServerTimeNoNewDayIsGranted()
	{
		// Existing day state: NewDayInt 1 and three saved slot names.
		ObscuredPrefs.SetInt("NewDayInt", 1);
		ObscuredPrefs.SetString("ShopCards1", "Alex");
		ObscuredPrefs.SetString("ShopCards2", "Ben");
		ObscuredPrefs.SetString("ShopCards3", "Carla");
		ShopCards shop = CardShop(out RewardSystem reward);
		// The test relies on this address giving no server time. As a result no date file is
		// created and the saved slots are kept rather than redrawn.
		reward.OnlineDateTimeUrl = "http://127.0.0.1:9/";
		Activate(shop);
		Activate(reward);
		Engine.Step();
		Assert.False(ES2.Exists("DailyRewardFile2.txt"));
		Assert.Equal("Alex", shop.Card1_InStore.name);
		Assert.Equal("Carla", ObscuredPrefs.GetString("ShopCards3"));
	}

	[Fact]
	public void StorePurchasesAddGemsAndGoldAndShowThem()
	{
		ObscuredPrefs.SetInt("Gems", 5);
		ObscuredPrefs.SetInt("Gold", 40);
		ShopScript store = Make<ShopScript>();
		Activate(store);
		// Purchases add directly and refresh the labels on each call without an engine step: 5 +
		// 20 = 25 gems and 40 + 100 + 60 = 200 gold.
		store.AddGems(20);
		store.AddGold(100);
		store.AddGold(60);
		Assert.Equal(25, ObscuredPrefs.GetInt("Gems"));
		Assert.Equal("25", store.GemsText.text);
		Assert.Equal(200, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal("200", store.GoldText.text);
	}
}

/*
 * Checks the pack table and the reward sequence that opens packs into the saved card collection.
 * Table builds a four-slot ChestTimer1 with five pack prefabs, Free followed by the four rarities,
 * each on a three-hour claim time, and Rewards prepares the shared ChrestRewards opener. The tests
 * follow a pack from its ObscuredPrefs count into a slot, through claim, countdown, a gem unlock
 * or wall-clock expiry, to the cards saved with ES2. Collected sums those saved card counts per
 * rarity.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PackTests : SceneTest
{
	/// <summary>
	/// Pack prefab i gets the sprite Rarities[i - 1], with Pack0 named "Free". So Pack1 is Common,
	/// Pack2 Rare, Pack3 Epic and Pack4 Legendary, matching the "PackN" ObscuredPrefs keys.
	/// </summary>
	static string[] Rarities = { "Common", "Rare", "Epic", "Legendary" };

	static ChrestRewards Rewards(ChrestRewards rewards)
	{
		rewards.gameObject.AddComponent<Animator>();
		rewards.BagOpeningState = "BagOpening";
		rewards.CardWaitF = 2;
		// The cards per pack are indexed by PackageInt: 0 gives 2 cards (common), 1 gives 3
		// (rare), 2 gives 4 (epic).
		rewards.CardsByPackage.AddRange(new[] { 2, 3, 4, 5 });
		rewards.cardlevelScript.CardsToUpgrade.AddRange(new[] { 2, 4, 10 });
		rewards.cardsCollectScript.gameObject.AddComponent<Text>();
		rewards.packSoundsScript.gameObject.SetActive(true);
		rewards.gameObject.SetActive(true);
		return rewards;
	}

	/// <summary>
	/// The table must be fully wired before it is activated and stepped once, because the slots,
	/// headlines and gem prices are filled on that first step.
	/// </summary>
	ChestTimer1 Table()
	{
		ChestTimer1 table = Make<ChestTimer1>();
		table.ChestsGO.AddRange(Objects(4, "Chest"));
		table.ChestsGO.ForEach(c => c.AddComponent<Image>());
		table.ChestGO_Animations.AddRange(Objects(4, "ChestAnimation"));
		table.Gems_Text.AddRange(With<Text>(Objects(4, "Gems")));
		table.NoPackAvaible_TextGO.AddRange(Objects(4, "NoPack"));
		table.HeadLine_TEXT = With<Text>(Objects(4, "Headline"));
		table.Timer_TEXT = With<Text>(Objects(4, "Timer"));
		table.TimerGOs = Objects(4, "TimerGO");
		GameObject[] packs = { table.Pack0, table.Pack1, table.Pack2, table.Pack3, table.Pack4 };
		for (int i = 0; i < packs.Length; i++)
		{
			Packs pack = packs[i].AddComponent<Packs>();
			pack.PackSprite = new Sprite(i == 0 ? "Free" : Rarities[i - 1]);
			// 3 × 3600 = 10800 s, so a freshly claimed pack's timer starts just under "3h", seen
			// below as "2h 59m".
			pack.SecondsToClaim = 3 * 3600;
		}
		table.ResetRewards_GO.AddComponent<Text>();
		table.ResetRewards_GO.AddComponent<CardsThatYouCollect>();
		table.RewardGO.SetActive(false);
		table.UnlockPackNow_BorderGO.SetActive(false);
		table.UnlockNotEnoughGemsBorderGO.SetActive(false);
		Rewards(table.chestrewardScript);
		table.gameObject.AddComponent<AudioSource>();
		table.gameObject.AddComponent<PlaySingleSound>();
		table.gameObject.SetActive(true);
		Engine.Step();
		return table;
	}

	/// <summary>
	/// A card counts for a rarity when its PlayerInfo flag field named rarity + "Bool" is true,
	/// read by reflection. Its saved count under the "Cards" tag is then added, and a card with no
	/// saved entry adds 0.
	/// </summary>
	static int Collected(string rarity)
	{
		return Resources.LoadAll("PlayerPrefabs").Cast<GameObject>()
			.Where(card => (bool)typeof(PlayerInfo).GetField(rarity + "Bool").GetValue(card.GetComponent<PlayerInfo>()))
			.Sum(card => ES2.Exists(card.name + ".txt?tag=Cards") ? ES2.Load<int>(card.name + ".txt?tag=Cards") : 0);
	}

	[Fact]
	public void PacksAreClaimedCountedDownUnlockedWithGemsAndOpenedIntoTheCollection()
	{
		// Two common packs and one epic fill slots 0–2 in that order, and slot 3 shows "no pack".
		// Gold starts at 70.
		ObscuredPrefs.SetInt("Pack1", 2);
		ObscuredPrefs.SetInt("Pack3", 1);
		ObscuredPrefs.SetInt("Gold", 70);
		ChestTimer1 table = Table();
		ChrestRewards rewards = table.chestrewardScript;
		Assert.Equal(new[] { "Common", "Common", "Epic" }, table.ChestsGO.Take(3).Select(c => c.GetComponent<Image>().sprite.name));
		Assert.False(table.ChestsGO[3].activeSelf);
		Assert.True(table.NoPackAvaible_TextGO[3].activeSelf);
		// On a first run the first pack counts as claimed, with its countdown over.
		Assert.Equal("OPEN PACK", table.HeadLine_TEXT[0].text);
		Assert.Equal("LOCKED", table.HeadLine_TEXT[1].text);

		// Opening the claimed slot 0 uses up one common pack: Pack1 goes from 2 to 1, the bag
		// animation starts with 2 cards, and both remaining slots now read "OPEN".
		table.OpenChest(0);
		Assert.True(table.RewardGO.activeSelf);
		Assert.Equal("Common", rewards.OpendChest_Name);
		Assert.Equal(2, rewards.AmountOfCardsInt);
		Assert.Equal("BagOpening", rewards.GetComponent<Animator>().CurrentState);
		Assert.Equal(1, ObscuredPrefs.GetInt("Pack1"));
		Assert.Equal(new[] { "OPEN", "OPEN" }, table.HeadLine_TEXT.Take(2).Select(t => t.text));

		RefChestReward animationEnd = Make<RefChestReward>();
		animationEnd.chrestrewardScript = rewards;
		Text gold = animationEnd.goldintervalscript.gameObject.AddComponent<Text>();
		gold.text = "20";
		animationEnd.goldintervalscript.gameObject.SetActive(true);
		animationEnd.gameObject.SetActive(true);
		// EndAnimation is called twice, but the first sound played must be the unlock sound. After
		// 2.05 s, longer than CardWaitF, both common cards are saved and counted.
		animationEnd.EndAnimation();
		animationEnd.EndAnimation();
		AudioSource audio = rewards.packSoundsScript.audioS;
		Assert.Equal(rewards.packSoundsScript.UnlockSound, audio.Played[0]);
		Engine.Run(2.05f);
		Assert.Equal(2, Collected("Common"));
		Assert.Equal("2", rewards.cardsCollectScript.GetComponent<Text>().text);
		Assert.Equal("70", gold.text);

		// The epic pack now sits in slot 1: claiming it starts its three-hour countdown.
		table.OpenChest(1);
		Assert.Equal(1, ObscuredPrefs.GetInt("MyChestToOpen"));
		Assert.Equal("LOCKED", table.HeadLine_TEXT[0].text);
		Engine.Run(1f);
		// After one second the claimed epic pack's timer shows "2h 59m". Its instant-unlock price
		// is 17 gems.
		Assert.StartsWith("2h 59m", table.Timer_TEXT[1].text);
		Assert.Equal("17", table.Gems_Text[1].text);
		Assert.Equal(0, rewards.PackageInt);

		ObscuredPrefs.SetInt("Gems", 5);
		// With 5 gems, below the price of 17, only the not-enough-gems panel opens. With 20 gems
		// the unlock panel opens instead.
		table.OpenChest(1);
		Assert.True(table.UnlockNotEnoughGemsBorderGO.activeSelf);
		Assert.False(table.UnlockPackNow_BorderGO.activeSelf);
		ObscuredPrefs.SetInt("Gems", 20);
		table.OpenChest(1);
		Assert.True(table.UnlockPackNow_BorderGO.activeSelf);
		// Confirming the unlock charges the 17 gems (20 − 17 = 3), closes the panel, sets
		// PackageInt to 2 for epic and uses up the only Pack3.
		table.UnlockPack_Border();
		Assert.Equal(3, ObscuredPrefs.GetInt("Gems"));
		Assert.False(table.UnlockPackNow_BorderGO.activeSelf);
		Assert.Equal(2, rewards.PackageInt);
		Assert.Equal(0, ObscuredPrefs.GetInt("Pack3"));
		rewards.CardOpeningSeq();
		// Eight seconds covers all four epic cards at about 2 s each. The epic card sound must be
		// among the clips played.
		Engine.Run(8f);
		Assert.Equal(4, Collected("Epic"));
		Assert.Contains(rewards.packSoundsScript.EpicCardSound, audio.Played);
	}

	[Fact]
	public void AClaimedPackOpensWhenItsCountdownEndsAndTheEndSurvivesAPause()
	{
		// One rare and one epic pack, with a claim already flagged but no slot chosen
		// (MyChestToOpen −1). The rare pack's claim time is then cut to 2 s.
		ObscuredPrefs.SetInt("Pack2", 2);
		ObscuredPrefs.SetInt("Pack3", 1);
		ObscuredPrefs.SetInt("CLAIMPACK", 1);
		ObscuredPrefs.SetInt("MyChestToOpen", -1);
		ChestTimer1 table = Table();
		table.Pack2.GetComponent<Packs>().SecondsToClaim = 2;
		Assert.Equal("OPEN", table.HeadLine_TEXT[1].text);
		table.OpenChest(1);
		// Pausing must save the timer as "unbiasedTimer", which the countdown uses to survive the
		// pause.
		Engine.Pause(true);
		Assert.NotEqual("0", ObscuredPrefs.GetString("unbiasedTimer", "0"));
		Engine.Pause(false);
		Engine.Run(1f);
		Assert.Equal("1", table.Gems_Text[1].text);
		// Tapping the slot again during the countdown must not consume the pack; Pack2 stays at 2.
		table.OpenChest(1);
		Assert.Equal(2, ObscuredPrefs.GetInt("Pack2"));
		// The thread sleeps for real time because the countdown follows the wall clock, not Engine
		// time. After 2.1 s the 2-second claim is over.
		System.Threading.Thread.Sleep(2100);
		Engine.Run(1f);
		Assert.Equal("OPEN PACK", table.HeadLine_TEXT[1].text);
		// A press on the locked epic pack opens the claimed one.
		table.OpenChest(2);
		// Both counts dropping to 1 with PackageInt 1 and 3 cards shows that the rare pack was
		// opened, not the epic one that was tapped.
		Assert.Equal(1, ObscuredPrefs.GetInt("Pack2"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Pack3"));
		Assert.Equal(1, table.chestrewardScript.PackageInt);
		Assert.Equal(3, table.chestrewardScript.AmountOfCardsInt);

		// The next claim starts a new countdown, with no unlock offered before it is priced.
		ObscuredPrefs.SetInt("Gems", 5);
		// The not-enough-gems panel is cleared first, so a panel opened by this claim would be
		// caught. Claiming slot 0 starts its countdown with neither unlock panel showing.
		table.UnlockNotEnoughGemsBorderGO.SetActive(false);
		table.OpenChest(0);
		Assert.Equal(0, ObscuredPrefs.GetInt("MyChestToOpen"));
		Assert.False(table.UnlockPackNow_BorderGO.activeSelf || table.UnlockNotEnoughGemsBorderGO.activeSelf);
	}

	[Fact]
	public void ABoughtPackShowsAndAnnouncesItsCardsOneAtATime()
	{
		ShopScript store = Make<ShopScript>();
		ChrestRewards rewards = Rewards(store.chestrewardScript);
		store.RewardPanelGO.SetActive(false);
		store.gameObject.SetActive(true);
		// The seed fixes which three rare cards the purchase draws.
		UnityEngine.Random.InitState(1);
		store.BuyCardPack("Rare");
		Assert.True(store.RewardPanelGO.activeSelf);
		Assert.Equal(3, rewards.AmountOfCardsInt);
		Assert.Equal("BagOpening", rewards.GetComponent<Animator>().CurrentState);
		rewards.CardOpeningSeq();
		string[] shown = new string[3];
		// Each card's name, sprite and running count must appear together. One card is shown per
		// 2.05 s step.
		for (int i = 0; i < 3; i++)
		{
			shown[i] = rewards.CardNameText.text;
			Assert.Equal(shown[i] + "_Card", rewards.CardImg.sprite.name);
			Assert.Equal((i + 1).ToString(), rewards.cardsCollectScript.GetComponent<Text>().text);
			Engine.Run(2.05f);
		}
		// The three cards must be distinct, and their announcement clips, named after the cards,
		// must play in the order the cards were shown.
		Assert.Equal(3, shown.Distinct().Count());
		Assert.Equal(shown, rewards.packSoundsScript.audioS.Played.Select(clip => clip.name).Where(shown.Contains));
		Assert.Equal(3, Collected("Rare"));
		// Only the rare cards are saved; no common card is added.
		Assert.Equal(0, Collected("Common"));
	}
}

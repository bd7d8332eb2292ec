/*
 * Draws three shop offers for the player and prices them. On a fresh shop (NewDayInt 0),
 * RecalcStart calls CalcCard three times. Each call picks a rarity by weighted chance for the
 * player's level, then picks a card of that rarity that is not at maximum level, and saves its
 * name under ShopCards1 to 3; the purchase counters start at 1. Start records the full bar width
 * and then calls RecalcStart, which loads each saved prefab from Resources and hands it to
 * CalcGoldPrice. CalcGoldPrice fills that slot's texts, bar and sold-out state and sets the shared
 * GoldCost, which BuyACard charges right after recomputing it for the slot being bought.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
// This Script is in the Shop menu when you are opening a package with cards in it
// it calculating the percentage over the levels stats with the decimals on input field
// all summarize and calculate every card at the same time. If the percent of one card is out, moving to the next one
public class ShopCards : MonoBehaviour 
{
	/// <summary>
	/// Zero-based index into the four PercentageChance lists, rebuilt from the stored "Level" on
	/// every CalcCard call, so each list needs an entry at that index.
	/// </summary>
	public int levelInt;
	// the 3 cards that are sold out
	public GameObject PlaceHolder1GO;
	/// <summary>
	/// Slot images: RecalcStart sets their sprite to the card, and CalcGoldPrice hides the image
	/// and disables the Button once the slot reaches its purchase cap.
	/// </summary>
	public GameObject PlaceHolder2GO;
	public GameObject PlaceHolder3GO;
	
	/// <summary>
	/// Hidden when the matching slot sells out, at the same moment its SoldOut object below is
	/// shown.
	/// </summary>
	public GameObject SoldOut1Deactivate;
	public GameObject SoldOut2GODeactivate;
	public GameObject SoldOut3GODeactivate;
	
	public GameObject SoldOut1GO;
	public GameObject SoldOut2GO;
	public GameObject SoldOut3GO;
	/// <summary>
	/// Draw pools by rarity. CalcCard removes maxed cards and each drawn card from these lists, so
	/// they shrink across the three draws, and the prefab's name is what gets saved.
	/// </summary>
	public List<GameObject> AllCommons;
	public List<GameObject> AllRares;
	public List<GameObject> AllEpics;
	public List<GameObject> AllLegendary;
	// percentage chance what kind of card you are getting
	public List<float>  PercentageChanceCommon;      
	/// <summary>
	/// Indexed by levelInt. The four values at one index act as relative weights, because the roll
	/// is scaled by their total, so they need not add up to 100.
	/// </summary>
	public List<float> PercentageChanceRare;
	public List<float> PercentageChanceEpic;
	public List<float> PercentageChanceLegendary;
    // basic variables
    int CardCounter;
	/// <summary>
	/// CardCounter above numbers the draws for the ShopCards keys and is reset in RecalcStart.
	/// RndCardGetInt is the index drawn inside the chosen pool.
	/// </summary>
	int RndCardGetInt;
    // arrow and bar sprites
	public Sprite GreenArrow;
	public Sprite GreenBar;
	public Sprite BlueArrow;
	public Sprite BlueBar;

    // all cards in the store
    public GameObject Card1_InStore;
    public GameObject Card2_InStore;
    public GameObject Card3_InStore;
    // all cards in the store text sprites
    public Text Card1_InStore_Price_Text;
    public Text Card2_InStore_Price_Text;
    public Text Card3_InStore_Price_Text;
    // all arrow and card sprites
    public Image Card1_Bar;
    public Image Card2_Bar;
    public Image Card3_Bar;	
    public Image Card1_Arrow;
    public Image Card2_Arrow;
    public Image Card3_Arrow;
    // it shows up how many cards you have in comparison what is needed for the next upgrade
    public Text Card1_CardCounter_Text;
    public Text Card2_CardCounter_Text;
    public Text Card3_CardCounter_Text;
    // level in the input text field
    public Text Card1_Level_Text; 
    public Text Card2_Level_Text;
    public Text Card3_Level_Text;
    // name in the input text field
    public Text Card1_Name; 
    public Text Card2_Name;
    public Text Card3_Name;

    /// <summary>
    /// Price of the slot last passed to CalcGoldPrice. It is shared state: BuyACard reads it right
    /// after its own CalcGoldPrice call, so it must be recomputed for the slot being bought.
    /// </summary>
    int GoldCost;
    // player gold countervariable
    public Text GoldText;
    // public scripts on the card for calculating
    public CardLevelCheck cardlevelScript;
    public LoadAllCards loadAllCardsScript;
    // sprite when you watching the card in 3D
    public Image ShowUp_PlayerCardImg;
    public Text ShowUp_Card_InStore_Price_Text;
    public Image ShowUp_Card_Bar;
    public Image ShowUp_Card_Arrow;
    public Text ShowUp_CardCounter_Text;
    public Text ShowUp_Level_Text; 
    public Text ShowUp_Name;

	public ShopBtn shopbtnScript;
    // if the card level is full, express this text on the existing panel
	public GameObject CompleteBorderGO;
	public Text CompleteCardsLeftText;
	public PlaySingleSound beepSoundGO;
	public GameObject NotEnouhgGoldGO;
	/// <summary>
	/// Full width of a progress bar, taken from Card1_Bar in Start; all three bars use it as their
	/// 100% width.
	/// </summary>
	float StartArrowSizeF;
	public DeactivateMainSwiping deachtive_swipingScript;
	/// <summary>
	/// Draws one shop card and saves its name under "ShopCards" plus the incremented counter, so
	/// three calls in a row fill ShopCards1, ShopCards2 and ShopCards3.
	/// </summary>
	void CalcCard()
	{
		CardCounter++;
		// reserforing and taking the current players level
		levelInt = ObscuredPrefs.GetInt ("Level");
		levelInt = levelInt - 1;
		if(levelInt < 0)
		{
			levelInt = 0;
		}
		// calculating all percentage levels together
		float PercentageFAllNumbers = PercentageChanceCommon[levelInt] + PercentageChanceRare[levelInt] + PercentageChanceEpic [levelInt] + PercentageChanceLegendary[levelInt];
        // check if a card is at maximum level, if so it removes it
		for(int i = 0; i < AllCommons.Count; i++)
		{
			// LoadAllCardJustCardInfos fills MaximumReachedInt for this card. Decrementing i after
			// RemoveAt makes the loop recheck the index the next card slid into, so no card is
			// skipped.
			cardlevelScript.LoadAllCardJustCardInfos(AllCommons[i]);
			if(cardlevelScript.MaximumReachedInt == 1)
			{
				AllCommons.RemoveAt(i);
				i--;
			}
		}
		
		for(int i = 0; i < AllRares.Count; i++)
		{
			cardlevelScript.LoadAllCardJustCardInfos(AllRares[i]);
			if(cardlevelScript.MaximumReachedInt == 1)
			{
				AllRares.RemoveAt(i);
				i--;
			}
		}
		
		for(int i = 0; i < AllEpics.Count; i++)
		{
			cardlevelScript.LoadAllCardJustCardInfos(AllEpics[i]);
			if(cardlevelScript.MaximumReachedInt == 1)
			{
				AllEpics.RemoveAt(i);
				i--;
			}
		}
		
		for(int i = 0; i < AllLegendary.Count; i++)
		{
			cardlevelScript.LoadAllCardJustCardInfos(AllLegendary[i]);
			if(cardlevelScript.MaximumReachedInt == 1)
			{
				AllLegendary.RemoveAt(i);
				i--;
			}
		}
		// A rarity with no card left to draw (every one at maximum level, or already drawn) loses
		// its chance at this level, so the draw falls on a rarity that still has cards.
		if(AllCommons.Count == 0) { PercentageFAllNumbers -= PercentageChanceCommon[levelInt]; PercentageChanceCommon[levelInt] = 0; }
		if(AllRares.Count == 0) { PercentageFAllNumbers -= PercentageChanceRare[levelInt]; PercentageChanceRare[levelInt] = 0; }
		if(AllEpics.Count == 0) { PercentageFAllNumbers -= PercentageChanceEpic[levelInt]; PercentageChanceEpic[levelInt] = 0; }
		if(AllLegendary.Count == 0) { PercentageFAllNumbers -= PercentageChanceLegendary[levelInt]; PercentageChanceLegendary[levelInt] = 0; }
        // creating a random chance what card you are to get with exact comparison

		float RndFPercentageNumber = Random.Range (0f, PercentageFAllNumbers*100) / 100;
		
		// Common
		if(RndFPercentageNumber <= PercentageChanceCommon[levelInt])
		{
			// Removing the drawn card keeps the same card from filling two of the three slots.
			RndCardGetInt = Random.Range (0, AllCommons.Count);
			// The key is ShopCards plus the draw number. RecalcStart later loads a prefab from
			// Resources/PlayerPrefabs by this stored name.
			ObscuredPrefs.SetString ("ShopCards" + CardCounter.ToString (), AllCommons[RndCardGetInt].name);
			AllCommons.RemoveAt(RndCardGetInt);
			Debug.Log(ObscuredPrefs.GetString ("ShopCards" + CardCounter.ToString ()));
		}
		// Rare
		if(RndFPercentageNumber > PercentageChanceCommon[levelInt] && RndFPercentageNumber <= PercentageChanceCommon[levelInt] + PercentageChanceRare[levelInt])
		{
			// The bands are running sums of the weights. With 60, 25, 10 and 5, a roll up to 60 is
			// Common, above 60 up to 85 is Rare, above 85 up to 95 is Epic, and above 95 is
			// Legendary, so a roll of 70 lands here. A rarity zeroed above gets a band of zero
			// width.
			RndCardGetInt = Random.Range (0, AllRares.Count);
			ObscuredPrefs.SetString ("ShopCards" + CardCounter.ToString (), AllRares[RndCardGetInt].name);
			AllRares.RemoveAt(RndCardGetInt);
			Debug.Log(ObscuredPrefs.GetString ("ShopCards" + CardCounter.ToString ()));
		}
		// Epic
		if(RndFPercentageNumber > PercentageChanceCommon[levelInt] + PercentageChanceRare[levelInt] && RndFPercentageNumber <= PercentageChanceCommon[levelInt] + PercentageChanceRare[levelInt] + PercentageChanceEpic[levelInt])
		{
			// Each test uses a strict lower bound and an inclusive upper bound. Together the four
			// tests cover every roll without overlap, and removing a card changes no weight, so
			// exactly one block runs per call.
			RndCardGetInt = Random.Range (0, AllEpics.Count);
			ObscuredPrefs.SetString ("ShopCards" + CardCounter.ToString (), AllEpics[RndCardGetInt].name);
				AllEpics.RemoveAt(RndCardGetInt);
			Debug.Log(ObscuredPrefs.GetString ("ShopCards" + CardCounter.ToString ()));
		}
		// Legendary
		if(RndFPercentageNumber > PercentageChanceCommon[levelInt] + PercentageChanceRare[levelInt] + PercentageChanceEpic[levelInt])
		{
			// Legendary has no upper bound and takes every roll above the first three weights
			// combined.
			RndCardGetInt = Random.Range (0, AllLegendary.Count);
			ObscuredPrefs.SetString ("ShopCards" + CardCounter.ToString (), AllLegendary[RndCardGetInt].name);
				AllLegendary.RemoveAt(RndCardGetInt);
			Debug.Log(ObscuredPrefs.GetString ("ShopCards" + CardCounter.ToString ()));
		}


	}

    // getting card in the panel
	public void ShowCardInStore(int CardNumber)
	{
		// Refreshes the slot named by CardNumber through CalcGoldPrice, which also points
		// shopbtnScript at that slot. Numbers other than 1 to 3 do nothing.
		if(CardNumber == 1)
		{
			CalcGoldPrice(Card1_InStore, CardNumber);
		}
		
		if(CardNumber == 2)
		{
			CalcGoldPrice(Card2_InStore, CardNumber);
		}
		if(CardNumber == 3)
		{
			CalcGoldPrice(Card3_InStore, CardNumber);
		}

	}
    // buy
	public void BuyACard(int CardNumber)
	{
		
		// Gold and this slot's purchase count are read once, before the branch. A CardNumber
		// outside 1 to 3 reads them and changes nothing.
		int PlayerGoldInt = ObscuredPrefs.GetInt ("Gold");
		// Purchased_Cards counts the buys of this slot and drives both the price and the sold-out
		// cap in CalcGoldPrice.
		int PurchasedCardInt = ObscuredPrefs.GetInt ("Purchased_Cards" + CardNumber.ToString ());
		if(CardNumber == 1)
		{
			// Called first so that GoldCost holds this slot's price. For example, a Rare card with
			// a purchase count of 3 costs 60.
			CalcGoldPrice(Card1_InStore, CardNumber);
			if(GoldCost <= PlayerGoldInt)
			{
				// Gold is saved and the counter raised before the price is recomputed, so the next
				// price already uses the new count.
				PlayerGoldInt -= GoldCost;
				ObscuredPrefs.SetInt ("Gold", PlayerGoldInt);	
				PurchasedCardInt += 1;
				ObscuredPrefs.SetInt ("Purchased_Cards" + CardNumber.ToString (),PurchasedCardInt);
				// Runs before the second CalcGoldPrice, which reloads the card info, so the slot's
				// level, counter and bar are redrawn with the upgrade included.
				cardlevelScript.Upgrade_Just_CardInt( Card1_InStore, 1);
				GoldText.text = PlayerGoldInt.ToString();
				// Recomputes with the raised count. The shown price grows, and the cap is checked
				// again, so an Epic slot that reaches 10 purchases switches to sold out here.
				CalcGoldPrice(Card1_InStore, CardNumber);
				// Set only on a successful purchase, never on the not-enough-gold path.
				loadAllCardsScript.DontCalcItAgain2 = false;
			}
			else
			{
				// With too little gold nothing is saved; only the popup and the beep are shown.
				NotEnouhgGoldGO.SetActive(true);
				beepSoundGO.PlaySound();
			}
		}
		// Same steps as slot 1, except that the card upgrade runs before the purchase counter is
		// saved. Both still come before the price refresh.
		if(CardNumber == 2)
		{
			CalcGoldPrice(Card2_InStore, CardNumber);
			if(GoldCost <= PlayerGoldInt)
			{
				PlayerGoldInt -= GoldCost;
				ObscuredPrefs.SetInt ("Gold", PlayerGoldInt);
				cardlevelScript.Upgrade_Just_CardInt( Card2_InStore, 1);
				PurchasedCardInt += 1;
				ObscuredPrefs.SetInt ("Purchased_Cards" + CardNumber.ToString (), PurchasedCardInt);
				GoldText.text = PlayerGoldInt.ToString();
				CalcGoldPrice(Card2_InStore, CardNumber);
				loadAllCardsScript.DontCalcItAgain2 = false;
			}
			else
			{
				NotEnouhgGoldGO.SetActive(true);
				beepSoundGO.PlaySound();
			}
		}
		
		if(CardNumber == 3)
		{
			
			CalcGoldPrice(Card3_InStore, CardNumber);
			if(GoldCost <= PlayerGoldInt)
			{
				PlayerGoldInt -= GoldCost;
				ObscuredPrefs.SetInt ("Gold", PlayerGoldInt);
				cardlevelScript.Upgrade_Just_CardInt( Card3_InStore, 1);
				PurchasedCardInt += 1;
				ObscuredPrefs.SetInt ("Purchased_Cards" + CardNumber.ToString (), PurchasedCardInt);
				GoldText.text = PlayerGoldInt.ToString();
				CalcGoldPrice(Card3_InStore, CardNumber);
				loadAllCardsScript.DontCalcItAgain2 = false;
			}
			else
			{
				NotEnouhgGoldGO.SetActive(true);
				beepSoundGO.PlaySound();
			}
		}
	}
		
    // calculation the gold price
	void CalcGoldPrice(GameObject CardGO, int CardNumber)
	{
		// Fills one slot's texts, bar, sold-out state and the shared preview, then sets GoldCost
		// from the rarity and the count read here. The ShowUp fields and CompleteCardsLeftText are
		// shared by all slots, so they show whichever slot was refreshed last.
		int PurchasedCardInt = ObscuredPrefs.GetInt ("Purchased_Cards" + CardNumber.ToString ());
		// Fills cardlevelScript's CurrentLevelInt, CardsInt and Card_To_Upgrade for this card, and
		// every text and bar below reads them.
		cardlevelScript.LoadAllCardInfos(CardGO);
		
		if(CardNumber == 1)
		{
			Card1_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
			ShowUp_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
			// Tells shopbtnScript which slot is currently shown.
			shopbtnScript.ShopCardInt = 1;
			Card1_Level_Text.text = "Level " + cardlevelScript.CurrentLevelInt.ToString();
			ShowUp_Level_Text.text = Card1_Level_Text.text;
			// With zero cards owned the counter reads UNLOCK NOW instead of a count such as 4/10.
			if(cardlevelScript.CardsInt != 0)
			{
				Card1_CardCounter_Text.text = cardlevelScript.CardsInt.ToString() + "/" + cardlevelScript.Card_To_Upgrade.ToString();
			}
			else
			{
				Card1_CardCounter_Text.text = "UNLOCK NOW";
			}
			ShowUp_CardCounter_Text.text = Card1_CardCounter_Text.text;
			// StartArrowSizeF holds the full bar width, and this is the width per card. With a
			// width of 200 and 10 cards to upgrade, each card adds 20.
			float ArrowSizePerCardF = StartArrowSizeF / cardlevelScript.Card_To_Upgrade;
			Card1_Bar.rectTransform.sizeDelta = new Vector2( ArrowSizePerCardF * cardlevelScript.CardsInt, Card1_Bar.rectTransform.sizeDelta.y); 
			
			// A full or overfull bar turns green and is clamped to the full width. For example,
			// with a width of 200, 10 cards needed and 13 owned, the bar would be 260 wide and is
			// cut back to 200.
			if(Card1_Bar.rectTransform.sizeDelta.x >= this.StartArrowSizeF)
			{
				Card1_Bar.sprite = GreenBar;
				Card1_Arrow.sprite = GreenArrow;
				Card1_Bar.rectTransform.sizeDelta = new Vector2( this.StartArrowSizeF, Card1_Bar.rectTransform.sizeDelta.y); 
				
			}
			else
			{
				Card1_Bar.sprite = BlueBar;
				Card1_Arrow.sprite = BlueArrow;
			}
			ShowUp_Card_Arrow.sprite = Card1_Arrow.sprite;
			ShowUp_Card_Bar.sprite = Card1_Bar.sprite;
			// The cap depends on rarity: 100 purchases for Common, 50 for Rare, 10 for Epic and 3
			// for Legendary. Reaching it hides and disables the slot, shows the sold-out object,
			// hides the complete border and turns scrolling back on; below the cap only the count
			// text changes.
			if(Card1_InStore.GetComponent<PlayerInfo>().CommonBool == true)
			{
				if(PurchasedCardInt >= 100)
				{

					PlaceHolder1GO.GetComponent<Image>().enabled = false;
					PlaceHolder1GO.GetComponent<Button>().interactable = false;
					SoldOut1Deactivate.SetActive(false);
					SoldOut1GO.SetActive(true);
					CompleteBorderGO.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
				}
				// The counter starts at 1 on a fresh shop, so a new Common slot reads 1/100 Cards.
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/100 Cards";
			}
			if(Card1_InStore.GetComponent<PlayerInfo>().RareBool == true)
			{
				if(PurchasedCardInt >= 50)
				{
					PlaceHolder1GO.GetComponent<Image>().enabled = false;
					PlaceHolder1GO.GetComponent<Button>().interactable = false;
					SoldOut1Deactivate.SetActive(false);
					SoldOut1GO.SetActive(true);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/50 Cards";
			}
			if(Card1_InStore.GetComponent<PlayerInfo>().EpicBool == true)
			{
				if(PurchasedCardInt >= 10)
				{
					PlaceHolder1GO.GetComponent<Image>().enabled = false;
					PlaceHolder1GO.GetComponent<Button>().interactable = false;
					SoldOut1Deactivate.SetActive(false);
					SoldOut1GO.SetActive(true);
					CompleteBorderGO.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/10 Cards";
			}
			if(Card1_InStore.GetComponent<PlayerInfo>().LegendaryBool == true)
			{
				if(PurchasedCardInt >= 3)
				{
					SoldOut1Deactivate.SetActive(false);
					PlaceHolder1GO.GetComponent<Image>().enabled = false;
					PlaceHolder1GO.GetComponent<Button>().interactable = false;
					SoldOut1GO.SetActive(true);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/3 Cards";
			}
			// The preview copies the slot's sprite, which RecalcStart set from the prefab's
			// CardSprite_UI before calling this method.
			ShowUp_PlayerCardImg.sprite = PlaceHolder1GO.GetComponent<Image>().sprite;
		} 
		// card 2
		if(CardNumber == 2)
		{
			// Slot 2 repeats slot 1's steps with its own texts, bar, placeholder and sold-out
			// objects.
			Card2_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
			ShowUp_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
			shopbtnScript.ShopCardInt = 2;
			Card2_Level_Text.text = "Level " + cardlevelScript.CurrentLevelInt.ToString();
			ShowUp_Level_Text.text = Card2_Level_Text.text;
			if(cardlevelScript.CardsInt != 0)
			{
				Card2_CardCounter_Text.text = cardlevelScript.CardsInt.ToString() + "/" + cardlevelScript.Card_To_Upgrade.ToString();
			}
			else
			{
				Card2_CardCounter_Text.text = "UNLOCK NOW";
			}
			ShowUp_CardCounter_Text.text = Card2_CardCounter_Text.text;
			float ArrowSizePerCardF = StartArrowSizeF / cardlevelScript.Card_To_Upgrade;
			Card2_Bar.rectTransform.sizeDelta = new Vector2( ArrowSizePerCardF * cardlevelScript.CardsInt, Card2_Bar.rectTransform.sizeDelta.y); 
			
			
			// Same green clamp as slot 1, using the shared full width.
			if(Card2_Bar.rectTransform.sizeDelta.x >= this.StartArrowSizeF)
			{
				Card2_Bar.sprite = GreenBar;
				Card2_Arrow.sprite = GreenArrow;
				Card2_Bar.rectTransform.sizeDelta = new Vector2( this.StartArrowSizeF, Card2_Bar.rectTransform.sizeDelta.y); 
				
			}
			else
			{
				Card2_Bar.sprite = BlueBar;
				Card2_Arrow.sprite = BlueArrow;
			}
			ShowUp_Card_Arrow.sprite = Card2_Arrow.sprite;
			ShowUp_Card_Bar.sprite = Card2_Bar.sprite;
			if(Card2_InStore.GetComponent<PlayerInfo>().CommonBool == true)
			{
				if(PurchasedCardInt >= 100)
				{
					PlaceHolder2GO.GetComponent<Image>().enabled = false;
					PlaceHolder2GO.GetComponent<Button>().interactable = false;
					SoldOut2GO.SetActive(true);
					SoldOut2GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/100 Cards";
			}
			if(Card2_InStore.GetComponent<PlayerInfo>().RareBool == true)
			{
				if(PurchasedCardInt >= 50)
				{
					PlaceHolder2GO.GetComponent<Image>().enabled = false;
					PlaceHolder2GO.GetComponent<Button>().interactable = false;
					SoldOut2GO.SetActive(true);
					SoldOut2GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/50 Cards";
			}
			if(Card2_InStore.GetComponent<PlayerInfo>().EpicBool == true)
			{
				if(PurchasedCardInt >= 10)
				{
					PlaceHolder2GO.GetComponent<Image>().enabled = false;
					PlaceHolder2GO.GetComponent<Button>().interactable = false;
					SoldOut2GO.SetActive(true);
					SoldOut2GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/10 Cards";
			}
			if(Card2_InStore.GetComponent<PlayerInfo>().LegendaryBool == true)
			{
				if(PurchasedCardInt >= 3)
				{
					PlaceHolder2GO.GetComponent<Image>().enabled = false;
					PlaceHolder2GO.GetComponent<Button>().interactable = false;
					SoldOut2GO.SetActive(true);
					SoldOut2GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/3 Cards";
			}
			ShowUp_PlayerCardImg.sprite = PlaceHolder2GO.GetComponent<Image>().sprite;
		}
		// card 3
		if(CardNumber == 3)
		{
			// Slot 3 repeats slot 1's steps with its own fields.
			Card3_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
			ShowUp_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
			shopbtnScript.ShopCardInt = 3;
			Card3_Level_Text.text = "Level " + cardlevelScript.CurrentLevelInt.ToString();
			ShowUp_Level_Text.text = Card3_Level_Text.text;
			if(cardlevelScript.CardsInt != 0)
			{
				Card3_CardCounter_Text.text = cardlevelScript.CardsInt.ToString() + "/" + cardlevelScript.Card_To_Upgrade.ToString();
			}
			else
			{
				Card3_CardCounter_Text.text = "UNLOCK NOW";
			}
			ShowUp_CardCounter_Text.text = Card3_CardCounter_Text.text;
			float ArrowSizePerCardF = StartArrowSizeF / cardlevelScript.Card_To_Upgrade;
			Card3_Bar.rectTransform.sizeDelta = new Vector2( ArrowSizePerCardF * cardlevelScript.CardsInt, Card3_Bar.rectTransform.sizeDelta.y); 
			
			if(Card3_Bar.rectTransform.sizeDelta.x >= this.StartArrowSizeF)
			{
				Card3_Bar.sprite = GreenBar;
				Card3_Arrow.sprite = GreenArrow;

				Card3_Bar.rectTransform.sizeDelta = new Vector2( this.StartArrowSizeF, Card3_Bar.rectTransform.sizeDelta.y); 
				
			}
			else
			{
				Card3_Bar.sprite = BlueBar;
				Card3_Arrow.sprite = BlueArrow;
			}
			ShowUp_Card_Arrow.sprite = Card3_Arrow.sprite;
			ShowUp_Card_Bar.sprite = Card3_Bar.sprite;
			if(Card3_InStore.GetComponent<PlayerInfo>().CommonBool == true)
			{
				if(PurchasedCardInt >= 100)
				{
					PlaceHolder3GO.GetComponent<Image>().enabled = false;
					PlaceHolder3GO.GetComponent<Button>().interactable = false;
					SoldOut3GO.SetActive(true);
					SoldOut3GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/100 Cards";
			}
			if(Card3_InStore.GetComponent<PlayerInfo>().RareBool == true)
			{
				if(PurchasedCardInt >= 50)
				{
					SoldOut3GO.SetActive(true);
					PlaceHolder3GO.GetComponent<Button>().interactable = false;
					PlaceHolder3GO.GetComponent<Image>().enabled = false;
					SoldOut3GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/50 Cards";
			}
			if(Card3_InStore.GetComponent<PlayerInfo>().EpicBool == true)
			{
				if(PurchasedCardInt >= 10)
				{
					SoldOut3GO.SetActive(true);
					PlaceHolder3GO.GetComponent<Image>().enabled = false;
					PlaceHolder3GO.GetComponent<Button>().interactable = false;
					SoldOut3GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/10 Cards";
			}
			if(Card3_InStore.GetComponent<PlayerInfo>().LegendaryBool == true)
			{
				if(PurchasedCardInt >= 3)
				{
					SoldOut3GO.SetActive(true);
					PlaceHolder3GO.GetComponent<Image>().enabled = false;
					PlaceHolder3GO.GetComponent<Button>().interactable = false;
					SoldOut3GODeactivate.SetActive(false);
					deachtive_swipingScript.ActivateScrolling();
					CompleteBorderGO.SetActive(false);
				}
				CompleteCardsLeftText.text = PurchasedCardInt.ToString() + "/3 Cards";
			}
			ShowUp_PlayerCardImg.sprite = PlaceHolder3GO.GetComponent<Image>().sprite;
		}
		// setting the price of the card depending of the rarity and purchaised cards
		if(CardGO.GetComponent<PlayerInfo>().CommonBool == true)
		{
            // Price is the purchase count times a rarity multiplier: 2 for Common, 20 for Rare,
            // 1000 for Epic and 40000 for Legendary, so a Legendary slot with a count of 2 costs
            // 80000. If a prefab has no rarity flag set, GoldCost keeps its value from the
            // previous call.
            GoldCost = PurchasedCardInt * 2;
			if(CardNumber == 1)
			{
				Card1_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 2)
			{
				Card2_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 3)
			{
				Card3_InStore_Price_Text.text = GoldCost.ToString();
			}
			ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
		}
		if(CardGO.GetComponent<PlayerInfo>().RareBool == true)
		{
			GoldCost = PurchasedCardInt * 20;
			if(CardNumber == 1)
			{
				Card1_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 2)
			{
				Card2_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 3)
			{
				Card3_InStore_Price_Text.text = GoldCost.ToString();
			}
			ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
		}
		if(CardGO.GetComponent<PlayerInfo>().EpicBool == true)
		{
			GoldCost = PurchasedCardInt * 1000;
			if(CardNumber == 1)
			{
				Card1_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 2)
			{
				Card2_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 3)
			{
				Card3_InStore_Price_Text.text = GoldCost.ToString();
			}
			ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
			ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
		}
		if(CardGO.GetComponent<PlayerInfo>().LegendaryBool == true)
		{
			GoldCost = PurchasedCardInt * 40000;
			if(CardNumber == 1)
			{
				Card1_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 2)
			{
				Card2_InStore_Price_Text.text = GoldCost.ToString();
			}
			if(CardNumber == 3)
			{
				Card3_InStore_Price_Text.text = GoldCost.ToString();
			}
			ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
		}
		
	}

    // recalculation 
	public void RecalcStart()
	{
		// NewDayInt 0 means no shop has been drawn yet. The draw block runs once and sets it to 1,
		// and after that every call only reloads the saved cards.
		int NewDayInt = ObscuredPrefs.GetInt ("NewDayInt");
		// Reset so the draws write ShopCards1 to 3 rather than continuing past 3.
		CardCounter = 0;
		// first time update, getting random 3cards and calculating it once
		// dont do this unless the player is new in the game  or you want to reset the shop stats
		if(NewDayInt == 0)
		{
			// The pools and any zeroed weights stay on this component between these calls, so
			// later draws see the removals made by earlier ones.
			CalcCard();
			CalcCard();
			CalcCard();
            // Since its just once, setting all the bought cards to 1
			ObscuredPrefs.SetInt("Purchased_Cards1", 1);
			// Starting at 1 makes the first price 2, 20, 1000 or 40000 by rarity rather than zero.
			ObscuredPrefs.SetInt("Purchased_Cards2", 1);
			ObscuredPrefs.SetInt("Purchased_Cards3", 1);

			// Set only after the three names and counters are saved.
			ObscuredPrefs.SetInt ("NewDayInt", 1);
		}
        // Calculation the first card in the store
        NewDayInt = ObscuredPrefs.GetInt("NewDayInt");
        // Read again so that a fresh draw above goes straight on to loading the cards in the same
        // call.
        if (NewDayInt == 1)
        {
            // Loads the prefab named by the saved draw. The placeholder sprite is set before
            // CalcGoldPrice because that method copies it to the preview image.
            Card1_InStore = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("ShopCards1")) as GameObject;
            PlaceHolder1GO.GetComponent<Image>().sprite = Card1_InStore.GetComponent<PlayerInfo>().CardSprite_UI;
            CalcGoldPrice(Card1_InStore, 1);

            Card2_InStore = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("ShopCards2")) as GameObject;
            PlaceHolder2GO.GetComponent<Image>().sprite = Card2_InStore.GetComponent<PlayerInfo>().CardSprite_UI;
            CalcGoldPrice(Card2_InStore, 2);

            Card3_InStore = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("ShopCards3")) as GameObject;
            PlaceHolder3GO.GetComponent<Image>().sprite = Card3_InStore.GetComponent<PlayerInfo>().CardSprite_UI;
            CalcGoldPrice(Card3_InStore, 3);
        }
    }
	// Use this for initialization
	void Start () 
	{
		// Read before RecalcStart resizes any bar, so it is the bar's full width from the scene
		// layout.
		StartArrowSizeF = Card1_Bar.rectTransform.sizeDelta.x;
		RecalcStart ();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}

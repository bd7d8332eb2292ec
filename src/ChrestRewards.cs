/*
 * OpenCardBox_Store has to run first, because it sets AmountOfCardsInt from CardsByPackage, which
 * the reveal loop counts, and it starts the bag animation. The reveal coroutine gathers every
 * PlayerPrefabs card of the pack's rarity. For each draw it adds the card through cardlevelScript,
 * recounts the collection, shows the card on the shared CardImg and CardNameText, and chooses a
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Opens a card pack: the bag animation plays, and at its end (RefChestReward) CardOpeningSeq draws
/// the pack's cards of its rarity (PackageInt 0 common, 1 rare, 2 epic, 3 legendary) into the
/// collection one at a time, CardWaitF seconds apart, showing each card and playing its sounds.
/// </summary>
public class ChrestRewards : MonoBehaviour
{
	public string OpendChest_Name;
	public bool once;
	public int PackageInt;
	public int AmountOfCardsInt;
	public List<int> CardsByPackage = new List<int>();
	public string BagOpeningState;
	public float CardWaitF;

	public CardLevelCheck cardlevelScript;
	public CardsThatYouCollect cardsCollectScript;
	public PackRewardSounds packSoundsScript;
	public Image CardImg;
	public Text CardNameText;

	public void CalcAmountOfCards(int Package)
	{
		AmountOfCardsInt = CardsByPackage[Package];
	}

	public void Click_On_BagOpening()
	{
		GetComponent<Animator>().Play(BagOpeningState);
	}

	public void OpenCardBox_Store()
	{
		CalcAmountOfCards(PackageInt);
		Click_On_BagOpening();
	}

	public void CardOpeningSeq()
	{
		if (once)
		{
			return;
		}
		// Set before the coroutine starts, so every later call returns at once; nothing in this
		// class clears it.
		once = true;
		StartCoroutine(RevealCards());
	}

	IEnumerator RevealCards()
	{
		List<GameObject> PackCards = new List<GameObject>();
		Object[] AllCards = Resources.LoadAll("PlayerPrefabs");
		for (int i = 0; i < AllCards.Length; i++)
		{
			PlayerInfo Info = (AllCards[i] as GameObject).GetComponent<PlayerInfo>();
			bool[] Rarity = { Info.CommonBool, Info.RareBool, Info.EpicBool, Info.LegendaryBool };
			// Rarity is indexed by PackageInt, so any value outside 0 to 3 throws here.
			if (Rarity[PackageInt])
			{
				PackCards.Add(AllCards[i] as GameObject);
			}
		}

		for (int i = 0; i < AmountOfCardsInt; i++)
		{
			// Draws with replacement: with a pool of 5 the index is 0 to 4 on every draw, so a
			// card can repeat, and an empty pool throws.
			GameObject Card = PackCards[Random.Range(0, PackCards.Count)];
			PlayerInfo Info = Card.GetComponent<PlayerInfo>();
			cardlevelScript.LoadAllCardJustCardInfos(Card);
			// Read before Upgrade_Just_CardInt adds the copy, so a card counts as new only when it
			// has no copies and is at level 1.
			bool NewCard = cardlevelScript.CardsInt == 0 && cardlevelScript.CurrentLevelInt == 1;
			cardlevelScript.Upgrade_Just_CardInt(Card, 1);
			cardsCollectScript.CountCard();
			CardImg.sprite = Info.CardSprite;
			CardNameText.text = Info.Name;

			if (PackageInt == 0)
			{
				if (NewCard) packSoundsScript.NewCardUnlocked_Common(Info.Name);
				else packSoundsScript.CommonCardSound_Func(Info.Name);
			}
			if (PackageInt == 1)
			{
				if (NewCard) packSoundsScript.NewCardUnlocked_Rare(Info.Name);
				else packSoundsScript.RareCardSound_Func();
			}
			if (PackageInt == 2)
			{
				if (NewCard) packSoundsScript.NewCardUnlocked_Epic(Info.Name);
				else packSoundsScript.EpicCardsoundFunc();
			}
			if (PackageInt == 3)
			{
				if (NewCard) packSoundsScript.NewCardUnlocked_Legendary(Info.Name);
				else packSoundsScript.LegendaryCardSound_Func();
			}
			yield return new WaitForSeconds(CardWaitF);
		}
	}
}

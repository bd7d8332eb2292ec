using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A card's progress, kept by Easy Save in "<card name>.txt": its level (tag Level, 1 when none is
/// saved) and its cards toward the next level (tag Cards). CardsToUpgrade[level - 1] is the number
/// of cards a level needs; the last level of the list is the maximum.
/// </summary>
public class CardLevelCheck : MonoBehaviour
{
	public int CurrentLevelInt;
	public int CardsInt;
	public int Card_To_Upgrade;
	public int MaximumReachedInt;
	public List<int> CardsToUpgrade = new List<int>();

	public void LoadAllCardJustCardInfos(GameObject CardGO)
	{
		string FileString = CardGO.name + ".txt";
		CurrentLevelInt = ES2.Exists(FileString + "?tag=Level") ? ES2.Load<int>(FileString + "?tag=Level") : 1;
		CardsInt = ES2.Exists(FileString + "?tag=Cards") ? ES2.Load<int>(FileString + "?tag=Cards") : 0;
		MaximumReachedInt = CurrentLevelInt >= CardsToUpgrade.Count ? 1 : 0;
	}

	public void LoadAllCardInfos(GameObject CardGO)
	{
		LoadAllCardJustCardInfos(CardGO);
		Card_To_Upgrade = CardsToUpgrade[Mathf.Min(CurrentLevelInt, CardsToUpgrade.Count) - 1];
	}

	/// <summary>
	/// Adds cards and saves them with the card's stats, which the match reads for the chosen card.
	/// </summary>
	public void Upgrade_Just_CardInt(GameObject CardGO, int CardsToAdd)
	{
		LoadAllCardJustCardInfos(CardGO);
		CardsInt += CardsToAdd;
		string FileString = CardGO.name + ".txt";
		PlayerInfo Info = CardGO.GetComponent<PlayerInfo>();
		ES2.Save(CurrentLevelInt, FileString + "?tag=Level");
		ES2.Save(CardsInt, FileString + "?tag=Cards");
		ES2.Save(Info.PowerF, FileString + "?tag=Power");
		ES2.Save(Info.LobF, FileString + "?tag=Lob");
		ES2.Save(Info.CurveF, FileString + "?tag=Curve");
		ES2.Save(Info.DefenseF, FileString + "?tag=Defense");
	}
}

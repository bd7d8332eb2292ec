using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour 
{
	// every global shop variable
	public Text GemsText;
	public Text GoldText;
	// public scripts
	public ChrestRewards chestrewardScript;
	public GameObject RewardPanelGO;
    // buying a pack, through the prefab you ave to put in the input field the name of the package
    // but its really just about opening a package of cards

	public void BuyCardPack(string PackName)
	{
		// Pack names other than Rare, Epic or Legendary open no box, but the reward panel is still
		// shown.
		chestrewardScript.OpendChest_Name = PackName;
		// This is cleared so the chest script treats the opening as a new one.
		chestrewardScript.once = false;
		// each card package
		if(PackName == "Rare")
		{
			chestrewardScript.PackageInt = 1;
			chestrewardScript.OpenCardBox_Store();
		}
		if(PackName == "Epic")
		{
			chestrewardScript.PackageInt = 2;
			chestrewardScript.OpenCardBox_Store();
		}
		if(PackName == "Legendary")
		{
			chestrewardScript.PackageInt = 3;
			chestrewardScript.OpenCardBox_Store();
		}
		RewardPanelGO.SetActive(true);
	}
    // adding gems
	public void AddGems(int Gems)
	{
		// Adding a negative amount subtracts, and nothing stops the total from going below zero.
		int GemsInt = ObscuredPrefs.GetInt ("Gems");
		GemsInt += Gems;
		ObscuredPrefs.SetInt ("Gems", GemsInt);
		GemsText.text = GemsInt.ToString();
	}
    // adding gold
	public void AddGold(int Gold)
	{
		int GoldInt = ObscuredPrefs.GetInt ("Gold");
		GoldInt += Gold;
		ObscuredPrefs.SetInt ("Gold", GoldInt);
		GoldText.text = GoldInt.ToString();
	}

}

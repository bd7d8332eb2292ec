using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Counts the gold Text on this object from the shown value up to the saved gold.
/// </summary>
public class GetGoldInterval : GoldCoinsAnimation
{
	public void StartGoldAnimation()
	{
		int ShownGold;
		int.TryParse(GetComponent<Text>().text, out ShownGold);
		StartAddingGold(ObscuredPrefs.GetInt("Gold") - ShownGold);
	}
}

using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's gold balance. CalcGold takes a price off; a negative amount pays gold out.
/// </summary>
public class GlobalGoldScript : MonoBehaviour
{
	public void CalcGold(int GoldAmount)
	{
		int GoldInt = ObscuredPrefs.GetInt("Gold");
		GoldInt -= GoldAmount;
		ObscuredPrefs.SetInt("Gold", GoldInt);
		GetComponent<Text>().text = GoldInt.ToString();
	}
}

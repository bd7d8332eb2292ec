using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's premium money balance. CalcMoney takes a price off.
/// </summary>
public class globalMoney : MonoBehaviour
{
	public void CalcMoney(int MoneyAmount)
	{
		int MoneyInt = ObscuredPrefs.GetInt("Money");
		MoneyInt -= MoneyAmount;
		ObscuredPrefs.SetInt("Money", MoneyInt);
		GetComponent<Text>().text = MoneyInt.ToString();
	}
}

using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Counts the gold Text on this object up to the saved gold over StepsInt frames. The gold is
/// already saved; only the display moves.
/// </summary>
public class GoldCoinsAnimation : MonoBehaviour
{
	public int StepsInt = 30;

	public void StartAddingGold(int GoldToAdd)
	{
		StartCoroutine(AddingGold(GoldToAdd));
	}

	IEnumerator AddingGold(int GoldToAdd)
	{
		int EndGold = ObscuredPrefs.GetInt("Gold");
		int ShownGold = EndGold - GoldToAdd;
		int StepGold = Mathf.Max(1, GoldToAdd / Mathf.Max(1, StepsInt));
		while (ShownGold < EndGold)
		{
			ShownGold = Mathf.Min(ShownGold + StepGold, EndGold);
			GetComponent<Text>().text = ShownGold.ToString();
			yield return null;
		}
		GetComponent<Text>().text = EndGold.ToString();
	}
}

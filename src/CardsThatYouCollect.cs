using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the cards shown in the current pack opening, in the Text on this object.
/// </summary>
public class CardsThatYouCollect : MonoBehaviour
{
	public int CardCounterInt;

	public void ResetCardCounter()
	{
		CardCounterInt = 0;
		GetComponent<Text>().text = CardCounterInt.ToString();
	}

	public void CountCard()
	{
		CardCounterInt++;
		GetComponent<Text>().text = CardCounterInt.ToString();
	}
}

using UnityEngine;

/// <summary>
/// The defender's strength, taken from the opponent's defence.
/// </summary>
public class DefendersScript : MonoBehaviour
{
	public int AgressionInt;

	public void CalcTackleValue(int TackleInt)
	{
		AgressionInt = TackleInt;
	}
}

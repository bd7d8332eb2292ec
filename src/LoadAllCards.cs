using UnityEngine;

/// <summary>
/// Cleared when a card's progress changed, so the card list is worked out again.
/// </summary>
public class LoadAllCards : MonoBehaviour
{
	public bool DontCalcItAgain2;
}

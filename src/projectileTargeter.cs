using UnityEngine;

/// <summary>
/// Holds the swipe angle in degrees from straight ahead, set by MouseSwipe and read by ShootScript.
/// </summary>
public class projectileTargeter : MonoBehaviour
{
	public float AngleYSwipe;
}

using UnityEngine;

/// <summary>
/// Counts the ball's collisions during a shot; ShootScript resets the count when the shot ends.
/// </summary>
public class HitScript : MonoBehaviour
{
	public int HitCounterInt;

	void OnCollisionEnter(Collision collision)
	{
		HitCounterInt++;
	}
}

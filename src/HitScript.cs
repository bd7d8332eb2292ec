using UnityEngine;

/// <summary>
/// Counts the ball's collisions during a shot, and tells StartScript once a shot when the ball
/// enters the goal's trigger; ShootScript resets both when the shot ends.
/// </summary>
public class HitScript : MonoBehaviour
{
	public int HitCounterInt;
	public bool GoalHitBool;
	public GameObject GoalGO;
	public GameObject GameLogicGO;

	void OnCollisionEnter(Collision collision)
	{
		HitCounterInt++;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == GoalGO && !GoalHitBool)
		{
			GoalHitBool = true;
			GameLogicGO.GetComponent<StartScript>().ShotHit();
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Speeds the goalkeeper up by level: SpeedByLevel[level] is the Animator speed, and levels past the
/// list use its last entry.
/// </summary>
public class GoalKeeperLevelUp : MonoBehaviour
{
	public GameObject GoalKeeperGO;
	public List<float> SpeedByLevel = new List<float>();

	public void LevelGoalKeeperUp(int Level)
	{
		int LevelIndex = Mathf.Min(Level, SpeedByLevel.Count - 1);
		GoalKeeperGO.GetComponent<Animator>().speed = SpeedByLevel[LevelIndex];
	}
}

using UnityEngine;

/// <summary>
/// Starts a match: plays the opening state on the match's Animator and places the ball for the
/// first shot.
/// </summary>
public class StartMultiPlayerGame : MonoBehaviour
{
	public GameObject AnimatorGO;
	public string StartStateString;
	public RandomSpawnPosition randomSpawnScript;

	public void StartFirstAnimation()
	{
		AnimatorGO.GetComponent<Animator>().Play(StartStateString);
		randomSpawnScript.CalcRandomSpawnPos();
	}
}

using UnityEngine;

/// <summary>
/// This player's match state: score, shots, multipliers, the power-ups received over the server
/// and the end of the game. It creates the opponent's character and hands the totals to the
/// results board when the match ends.
/// </summary>
public class StartScript : MonoBehaviour
{
	public int NewScoreInt;
	public int ScoreInt;
	public int TotalShootsStarted;
	public int TotalShootsHitted;
	public int MultiPlayer = 1;
	public int MultiplierCounter;
	public int ArrowsInt;
	public int ExtraMultiplier;
	public int GetGoalkeeperUpgradeInt;
	public int GoalKeeperLevel;
	public int RandomInteger;

	public bool MultiplayerMatchBool;
	public bool DecreaseMultiplierCounterBool_OverServer;
	public bool Slow_Down_Over_Server_Player_Bool;
	public bool ENDOFGAME;

	public GameObject WinBoardGO;
	public GameObject OpponentPlayerGO;

	/// <summary>
	/// Creates the opponent's character from its card prefab, at the given level, in place of the
	/// previous match's.
	/// </summary>
	public void CreatePrefabs(string PlayerPrefabString, int Level)
	{
		Destroy(OpponentPlayerGO);
		OpponentPlayerGO = Instantiate(Resources.Load("PlayerPrefabs/" + PlayerPrefabString)) as GameObject;
		OpponentPlayerGO.GetComponent<PlayerInfo>().UpgradeInt = Level;
	}

	/// <summary>
	/// A shot that entered the goal: a hit point, an arrow toward the next multiplier, which rises
	/// by one at ArrowsInt arrows, then 25 points times both multipliers.
	/// </summary>
	public void ShotHit()
	{
		NewScoreInt++;
		TotalShootsHitted++;
		MultiplierCounter++;
		if (MultiplierCounter >= ArrowsInt)
		{
			MultiPlayer++;
			MultiplierCounter = 0;
		}
		ScoreInt += 25 * MultiPlayer * Mathf.Max(1, ExtraMultiplier);
	}

	/// <summary>
	/// End-of-match animation event: hands this player's totals to the results board and shows it.
	/// </summary>
	public void StartWinboard()
	{
		ENDOFGAME = true;
		MultiPlayer_winBoard WinBoard = WinBoardGO.GetComponent<MultiPlayer_winBoard>();
		WinBoard.TotalScoreInt2 = ScoreInt;
		WinBoard.TotalShotsInt = TotalShootsStarted;
		WinBoard.HitShotsInt = TotalShootsHitted;
		WinBoardGO.SetActive(true);
		WinBoard.StartWinBoard();
	}

	public void RematchFunction2()
	{
		ENDOFGAME = false;
		NewScoreInt = 0;
		MultiPlayer = 1;
		TotalShootsStarted = 0;
		TotalShootsHitted = 0;
	}

	void Update()
	{
		// The opponent's multiplier-down power-up takes one step off this player's multiplier.
		if (DecreaseMultiplierCounterBool_OverServer)
		{
			MultiplierCounter = Mathf.Max(0, MultiplierCounter - 1);
			DecreaseMultiplierCounterBool_OverServer = false;
		}
	}
}

using UnityEngine;

/// <summary>
/// The offline rival: every IntervallF seconds until the match ends it takes a shot that hits with
/// HitChanceF (0 to 1), and reports its totals as the opponent's score. Its counts start again
/// once the match has ended.
/// </summary>
public class MultiplayerAI : MonoBehaviour
{
	public float IntervallF;
	public float HitChanceF;
	public MultiPlayer_Opponent opponentScript;

	float TimerF;
	int HitPointsInt;
	int ShotsInt;

	void Update()
	{
		if (IntervallF > 0 && !GetComponent<StartScript>().ENDOFGAME)
		{
			TimerF += Time.deltaTime;
			if (TimerF >= IntervallF)
			{
				TimerF = 0;
				ShotsInt++;
				if (Random.Range(0f, 1f) < HitChanceF)
				{
					HitPointsInt++;
				}
				opponentScript.UpdateScore2(HitPointsInt, ShotsInt, HitPointsInt, 1, 0, 1);
			}
		}
		else if (GetComponent<StartScript>().ENDOFGAME)
		{
			// The next match starts the rival's counts again, as ResetOpponent does the opponent's.
			TimerF = 0;
			ShotsInt = 0;
			HitPointsInt = 0;
		}
	}
}

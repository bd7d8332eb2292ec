/*
 * Holds the second player's side of a match. It builds the opponent once from the first entry of
 * AllAvaibleChars and turns cumulative hit counts into score. It shows that score, the multiplier
 * arrows and the shot totals on text fields and on MultiPlayer_winBoard. ResetOpponent returns all
 * of it to zero for a new match.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MultiPlayer_Opponent : MonoBehaviour
{
	//Opponent/ Player2
	public bool InGameBool;
	public bool MainMenuBool;
	public GameObject Player2_GO;
	public GameObject PlayerMesh;
	public int Player2_Integer;
	public Material Player2BallMaterial;
	
	public bool CreateHimOnce;
	private bool SpecialCharBool;
	private Vector3 StartScale;
	
	public Text PlayerNameINgameText;
	
	public PlayerMeshes playermeshdestroyScript;
	public GameObject DefenderGO;
	
	private bool once;
	
	private void Awake ()
	{
		// Requires at least one character in AllAvaibleChars before Awake, since index 0 is read
		// here.
		StartScale = AllAvaibleChars [0].transform.localScale;
	}
	
	//Create and Set the Opponent
	public void CreateOpponent2 (string PlayerPrefabString, int Player2Level, int BallInt, string PlayerName, int AgressionInt)
	{
		// Only the first call builds the opponent; later calls do nothing while CreateHimOnce
		// stays true.
		if (CreateHimOnce == false) {
			AllAvaibleChars [0].SetActive (true);		
			
			//Set DefenderLevel
			DefenderGO.GetComponent<DefendersScript> ().AgressionInt = AgressionInt;
			
			// AgressionInt is assigned to the defender before CalcTackleValue runs and is also
			// passed to it.
			DefenderGO.GetComponent<DefendersScript> ().CalcTackleValue (AgressionInt);
			
			
			// Removes every Player2 mesh except the one named by PlayerPrefabString.
			playermeshdestroyScript.DestroyAllMeshes_Player2_Except2 (PlayerPrefabString);
			
			Player2_GO = AllAvaibleChars [0];
			
			CreateHimOnce = true;
		}
	}
	
	public GameObject MultiPlayer_WinBoard_GO;
	
	public Text Player2_Score_Text;
	public Text Player2_Multiplier_Text;
	
	public GameObject[] Player2_Arrows;
	
	public int CalcInt;
	public int HitPointsDif;
	public int Player2TotalScore;
	public int OldHitPoints;
	
	public Text Add_Score_text_player2;
	
	public void UpdateScore2 (int Target123, int ShootsStarted, int ShootsHitted, int Multiplier, int MultiplierCounter, int ExtraMultiplier)
	{
		//Score Works
		if (Target123 > OldHitPoints) {
			// Target123 is a running total, so only the increase since the last call scores.
			// Example: old 3, new 5, Multiplier 2 and ExtraMultiplier 0 raised to 1 give 2 * 25 *
			// 2 * 1 = 100.
			HitPointsDif = Target123 - OldHitPoints;
			if (HitPointsDif != 0) {
				if (ExtraMultiplier < 1) { ExtraMultiplier = 1; }
				CalcInt = HitPointsDif * 25 * Multiplier * ExtraMultiplier;
				Player2TotalScore += CalcInt;
			}
			// Must run while CalcInt still holds this gain, because CalcInt is cleared at the end
			// of the method.
			Update_P2_ScoreText ();
		}
		
		// Also updated when Target123 drops, so a lower total becomes the new base without
		// scoring.
		OldHitPoints = Target123;
		
		//CounterScore
		for (int i = MultiplierCounter; i < Player2_Arrows.Length; i ++) {
			// Expects MultiplierCounter between 0 and Player2_Arrows.Length; arrows at or past it
			// are hidden, and the next loop shows the ones before it.
			Player2_Arrows [i].SetActive (false);
		}
		
		for (int j = 0; j < MultiplierCounter; j ++) {
			Player2_Arrows [j].SetActive (true);
		}
		
		Player2_Score_Text.text = Player2TotalScore.ToString ();
		Player2_Multiplier_Text.text = "x" + Multiplier.ToString ();
		
		//Winboard
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard> ().TotalScoreInt_Player22 = Player2TotalScore;
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard> ().TotalShotsInt_Player2 = ShootsStarted;
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard> ().HitShotsInt_Player2 = ShootsHitted;
		CalcInt = 0;
		
	}
	
	public void ResetOpponent ()
	{
		OldHitPoints = 0;
		HitPointsDif = 0;
		Player2TotalScore = 0;

		for ( int i = 0; i < Player2_Arrows.Length; i ++)
		{
			Player2_Arrows[i].SetActive(false);
		}
		
		Player2_Score_Text.text = Player2TotalScore.ToString ();
		Player2_Multiplier_Text.text = "x1";
		
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard> ().TotalShotsInt_Player2 = 0;
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard> ().TotalScoreInt_Player22 = 0;
		MultiPlayer_WinBoard_GO.GetComponent<MultiPlayer_winBoard> ().HitShotsInt_Player2 = 0;
		
	}
	
	void Update_P2_ScoreText ()
	{
		Add_Score_text_player2.GetComponent<Animator> ().Play ("AddPlayer2Points");
		Add_Score_text_player2.text = CalcInt.ToString();
	}
	
	public List <GameObject> AllAvaibleChars = new List <GameObject> ();

}

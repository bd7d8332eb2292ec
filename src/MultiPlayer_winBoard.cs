/*
 * Shows the end-of-match comparison between the local player and the opponent, then applies
 * rewards and progress to ObscuredPrefs. Scores and shot counts arrive in public fields, with
 * player 2's written by MultiPlayer_Opponent. StartWinBoard launches a coroutine that reveals them
 * in steps with a cash sound and decides win, loss or draw. It then updates gold, the win or loss
 * counters, the tournament or challenge stage and a loot bag. Finally it clears player 1's totals
 * and counts boards to request a full-screen ad on every second one.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System.Collections.Generic;

public class MultiPlayer_winBoard : MonoBehaviour
{
	
	public Image BagImg;
	public Sprite CommonSprite;
	public Sprite RareSprite;
	public Sprite EpicSprite;
	public Sprite LegendarySprite;
	public AudioClip CashSound;
	
	public Text TotalPointsText_Player1;
	public Text TotalShotsText_Player1;
	public Text TotalHitsText_Player1;
	public Text PercentageText_Player1;
	public Text GoldText;
	public int TotalScoreInt2;
	public int TotalShotsInt;
	public int HitShotsInt;
	
	public Text TotalPointsText_Player2;
	public Text TotalShotsText_Player2;
	public Text TotalHitsText_Player2;
	public Text PercentageText_Player2;
	public int TotalScoreInt_Player22;
	public int TotalShotsInt_Player2;
	public int HitShotsInt_Player2;
	
	public GameObject MultiPlayerGO;

	public GameObject CommercialGO;

	public void CashSoundFunc ()
	{
		// Swaps in CashSound each time, so any clip set elsewhere on this AudioSource is replaced.
		gameObject.GetComponent<AudioSource>().clip = CashSound;
		gameObject.GetComponent<AudioSource> ().Play ();
	}
	
	bool GotItBool;
	public void StartWinBoard ()
	{
		StartCoroutine (ShowWinBoard ());
	}
	
	int WinningInt;

	public bool CalcOnce;
	float PercantageF2;
	float PercantageF;

	int ExperienceInt;

	public void Quit ()
	{
		// Loads the MainMenu scene by name.
		Application.LoadLevel ("MainMenu");
	}

	 
	/// <summary>
	/// Cyclic sequence of bag types; entries 0 to 3 choose the bag, and the list must not be empty
	/// when a bag is granted.
	/// </summary>
	public List <int> PackListInt;

	/// <summary>
	/// Fills the results board with staged sound cues and pays out once a match; CalcOnce is
	/// cleared when a rematch starts (MultiPlayer_Start.RematchJOW), so a second call before that
	/// does nothing.
	/// </summary>
	IEnumerator ShowWinBoard ()
	{
		if (!CalcOnce) {
			CalcOnce = true;
			// Sets NoMoreUpdate2 on the Matchmaker; MultiPlayer_Start.RestartGame clears it again.
			MultiPlayerGO.GetComponent<Matchmaker>().NoMoreUpdate2 = true;
			
			TotalPointsText_Player1.text = TotalScoreInt2.ToString();
			
			if (TotalShotsInt == 0) {
				PercantageF = 0;
			} else {
				// The cast comes before the division so integer division does not truncate: 7 hits
				// out of 10 shots gives 0.7, shown as 70. Zero shots shows 0 instead of dividing
				// by zero.
				PercantageF = (float)HitShotsInt / TotalShotsInt;
				PercantageF = PercantageF * 100f;
			}
			
			TotalPointsText_Player2.text = TotalScoreInt_Player22.ToString();
			
			if (TotalShotsInt_Player2 == 0) {
				PercantageF2 = 0;
			} else {
				PercantageF2 = (float)HitShotsInt_Player2 / TotalShotsInt_Player2;
				PercantageF2 = PercantageF2 * 100f;
			}
			
			MultiPlayerGO.GetComponent<Matchmaker>().GameStartedBool = false;
			MultiPlayerGO.GetComponent<Matchmaker>().enabled = false;
			MultiPlayerGO.GetComponent<Matchmaker>().enabled = false;
			
			// WinningInt is 1 for a local win, 2 for a loss and 3 for equal scores; it is decided
			// here and acted on after the reveal.
			if (TotalScoreInt2 > TotalScoreInt_Player22) {
				WinningInt = 1;
			}
			
			if (TotalScoreInt2 < TotalScoreInt_Player22) {
				WinningInt = 2;
			}
			
			if (TotalScoreInt2 == TotalScoreInt_Player22) {
				WinningInt = 3;
			}
			
			// Each stage plays the cash sound and waits 0.35 seconds; five sounds and four waits
			// reveal the rows over about 1.4 seconds.
			CashSoundFunc ();
			yield return new WaitForSeconds (0.35f);
			CashSoundFunc ();
			
			TotalShotsText_Player1.text = TotalShotsInt.ToString();
			TotalShotsText_Player2.text = TotalShotsInt_Player2.ToString();
			yield return new WaitForSeconds (0.35f);
			CashSoundFunc ();
			
			TotalHitsText_Player1.text = HitShotsInt.ToString();
			TotalHitsText_Player2.text = HitShotsInt_Player2.ToString();
			yield return new WaitForSeconds (0.35f);
			CashSoundFunc ();
			
			PercentageText_Player1.text = PercantageF.ToString("0");
			PercentageText_Player2.text = PercantageF2.ToString("0");
			yield return new WaitForSeconds (0.35f);
			CashSoundFunc ();
			
			//if you are the winner
			if (WinningInt == 1) {
				
				//TournamentStage1
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 1) {
					// CH_T_Play 1 marks a tournament match; its stage and win count are stored per
					// tournament index, e.g. TournamentStage2.
					int TournamentInt = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
					
					int WinsInt = ObscuredPrefs.GetInt ("TournamentWins" + TournamentInt);
					
					WinsInt++;
					
					int StageInt = ObscuredPrefs.GetInt ("TournamentStage" + TournamentInt);
					
					StageInt++;
					
					
					
					ObscuredPrefs.SetInt ("TournamentStage" + TournamentInt, StageInt);
					ObscuredPrefs.SetInt ("TournamentWins" + TournamentInt, WinsInt);
					
				}
				
				//ChallangeStage2
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 2) {
					// CH_T_Play 2 marks a challenge; the result 1 is stored under ChallangeResults
					// plus the new stage number, so stage 3 becoming 4 writes ChallangeResults4.
					int ChallengeInt = ObscuredPrefs.GetInt ("GetLastSelectedChallange");
					
					int WinsInt = ObscuredPrefs.GetInt ("ChallangeWins" + ChallengeInt);
					WinsInt++;
					ObscuredPrefs.SetInt ("ChallangeWins" + ChallengeInt, WinsInt);
					
					int StageInt = ObscuredPrefs.GetInt ("ChallangeStage" + ChallengeInt);
					StageInt++;

					ObscuredPrefs.SetInt ("ChallangeStage" + ChallengeInt, StageInt);
					
					ObscuredPrefs.SetInt ("ChallangeResults" + StageInt, 1);
				}
				
				//PACK LOOT
				int Random2 = UnityEngine.Random.Range (0, 10000);
				
				//Get Pack Counters
				int CommonPackCounter = ObscuredPrefs.GetInt ("Pack0");
				int RarePackCounter = ObscuredPrefs.GetInt ("Pack1");
				int EpicPackCounter = ObscuredPrefs.GetInt ("Pack2");
				int LegendaryPackCounter = ObscuredPrefs.GetInt ("Pack3");
				int ExtraordinaryPackCounter = ObscuredPrefs.GetInt ("Pack4");
				
				// Sum of all five stored pack counters; a bag is granted only while fewer than 4
				// are held.
				int CalcAllPacksCounter = CommonPackCounter + RarePackCounter + EpicPackCounter + LegendaryPackCounter + ExtraordinaryPackCounter;

				int AssignmentCounter = ObscuredPrefs.GetInt ("PackCounter_Multiplayer");
				// Advances and wraps through PackListInt before the bag check, so the rotation
				// moves on every win even when no bag is given: with 4 entries a stored 3 becomes
				// 4 and wraps to 0.
				AssignmentCounter ++;
				
				if( AssignmentCounter >= PackListInt.Count )
				{
					AssignmentCounter = 0;
				}
				
				ObscuredPrefs.SetInt ("PackCounter_Multiplayer",AssignmentCounter);

				//Check if you have 4 Bags on the table
				if (CalcAllPacksCounter < 4) {
					
					BagImg.gameObject.SetActive (true);
					
					//Assign COMMON to IMAGE
					if (PackListInt [AssignmentCounter] == 0) {
						// Entry 0 shows CommonSprite and increments Pack1; each later entry shows
						// its own sprite and increments the next pack key.
						RarePackCounter = RarePackCounter +1;
						ObscuredPrefs.SetInt ("Pack1", RarePackCounter);
						BagImg.sprite = CommonSprite;
					}
					
					//Assign RARE to IMAGE
					if (PackListInt [AssignmentCounter] == 1) {
						BagImg.sprite = RareSprite;
						EpicPackCounter = EpicPackCounter +1;
						ObscuredPrefs.SetInt ("Pack2", EpicPackCounter);
					}
					
					//Assign EPIC to IMAGE
					if (PackListInt [AssignmentCounter] == 2) {
						BagImg.sprite = EpicSprite;
						LegendaryPackCounter = LegendaryPackCounter +1;
						ObscuredPrefs.SetInt ("Pack3", LegendaryPackCounter);
					}
					
					//Assign LEGENDARY to IMAGE
					if (PackListInt [AssignmentCounter] == 3) {
						BagImg.sprite = LegendarySprite;
						ExtraordinaryPackCounter = ExtraordinaryPackCounter +1;
						ObscuredPrefs.SetInt ("Pack4", ExtraordinaryPackCounter);
					}
				} else {
					BagImg.gameObject.SetActive (false);
				}
				
				// A win pays 25 gold and adds one to MultiPlayerWins.
				int CalcGold = ObscuredPrefs.GetInt ("Gold");
				CalcGold = CalcGold + 25;
				ObscuredPrefs.SetInt ("Gold", CalcGold);
				
				int MultiPlayerWinsInt = ObscuredPrefs.GetInt ("MultiPlayerWins");
				MultiPlayerWinsInt = MultiPlayerWinsInt + 1;
				ObscuredPrefs.SetInt ("MultiPlayerWins", MultiPlayerWinsInt);
				
				GoldText.text = "25";
			}
			
			//if you are the looser
			if (WinningInt == 2) {
				// A loss pays nothing and adds one to Multiplayerlooses.
				GoldText.text = "0";
				
				int MultiPlayerLoosesInt = ObscuredPrefs.GetInt ("Multiplayerlooses");
				MultiPlayerLoosesInt ++;
				
				ObscuredPrefs.SetInt ("Multiplayerlooses", MultiPlayerLoosesInt);
				
				//TournamentStage1
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 1) {
					int TournamentInt = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
					
					int StageInt = ObscuredPrefs.GetInt ("TournamentStage" + TournamentInt);
					
					ObscuredPrefs.SetInt ("TournamentStage" + TournamentInt, StageInt);
					
					// The tournament stage is written back unchanged on a loss; only
					// TournamentLooses grows.
					int LastTournamentLooses = ObscuredPrefs.GetInt ("TournamentLooses" + TournamentInt);
					LastTournamentLooses ++;
					
					ObscuredPrefs.SetInt ("TournamentLooses" + TournamentInt, LastTournamentLooses);
				}
				
				//ChallangeStage2
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 2) {
					int ChallengeInt = ObscuredPrefs.GetInt ("GetLastSelectedChallange");
					
					int StageInt = ObscuredPrefs.GetInt ("ChallangeStage" + ChallengeInt);
					// The challenge still advances on a loss and records 2 for the new stage.
					StageInt ++;
					
					ObscuredPrefs.SetInt ("ChallangeStage" + ChallengeInt, StageInt);
					
					ObscuredPrefs.SetInt ("ChallangeResults" + StageInt, 2);
				}
			}
			
			//If it is undecided
			if (WinningInt == 3) {
				// Equal scores pay 10 gold and also increment MultiPlayerWins.
				int CalcGold = ObscuredPrefs.GetInt ("Gold");
				CalcGold = CalcGold + 10;
				ObscuredPrefs.SetInt ("Gold", CalcGold);
				
				int MultiPlayerWinsInt = ObscuredPrefs.GetInt ("MultiPlayerWins");
				MultiPlayerWinsInt = MultiPlayerWinsInt + 1;
				ObscuredPrefs.SetInt ("MultiPlayerWins", MultiPlayerWinsInt);
				
				GoldText.text = "10";
			}
			
			WinningInt = 0;

			// Only player 1's totals are cleared here; player 2's are cleared by
			// MultiPlayer_Opponent.ResetOpponent.
			TotalShotsInt = 0;
			HitShotsInt = 0;
			TotalScoreInt2 = 0;

			// CommercialCounter persists across matches; even counts (2, 4, 6 and so on) request a
			// full-screen ad, so one is requested on every second board.
			int getComCounter = ObscuredPrefs.GetInt("CommercialCounter");
			getComCounter ++;

			ObscuredPrefs.SetInt("CommercialCounter",getComCounter);

			if( getComCounter % 2 == 0 && getComCounter != 0){
				CommercialGO.GetComponent<IngameCommercials>().RequestFullScreenCommercial();
			}
		}
	}
	
	
}

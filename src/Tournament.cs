/*
 * Runs a three-tournament menu: the player picks a tournament that is locked by level, pays a gem
 * entry fee to start it, then sees stage progress, win and loss marks and a gold prize. All run
 * state lives in ObscuredPrefs keys built from the tournament number (GetLastSelectedTournament,
 * and TournamentStarted, TournamentStage, TournamentWins and TournamentLooses followed by the
 * number), so each method reads it again instead of caching it. Start restores the panels of a
 * started run and reselects the saved tournament. SelectTournamentEvent saves the choice and sets
 * CantPlayitBool, which StartTournament_Click_Button checks before charging. ShowProgress redraws
 * progress and works out the prize, which ResetCurrentTournament later pays out while clearing the
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tournament : MonoBehaviour {

	public Image TournamentImg;
	public Sprite T1img, T2img, T3img;

	public int TournamentStarted;
	public GameObject AllChallangeGOs, TournamentBtnGO, TournamentStartPanelGO, TournamentPanel_In_ProgressGO;
	/// <summary>
	/// Both lists are indexed by stage number, so each needs one entry per stage ShowProgress can
	/// reach.
	/// </summary>
	public List<GameObject> LoosingStrike_X, WinningStrike;
	public GameObject ChallangesBtnGO, AllTournamentGOs, EndOfTournamentBorderGO;
	public bool WinBool;
	public Text PriceText_End;

	/// <summary>
	/// One image per stage; ShowProgress colours them green for cleared, red for the lost stage and
	/// transparent for stages not reached.
	/// </summary>
	public List<Image> ProgressBar;
	/// <summary>
	/// Set by ShowProgress and paid out and zeroed by ResetCurrentTournament.
	/// </summary>
	int GoldToAddInt;
	/// <summary>
	/// Becomes true only when ShowProgress reaches its last line and is reset to false as each call
	/// begins.
	/// </summary>
	bool DoItGold;

	public List<GameObject> TournamentList;
	public List<Text> TournamentInfoText;
	public List<Text> UnlockLevelText;

	public List<GameObject> TournamentList_2;

	public Text In_Progress_Price_Text, PrizeCurrent_Progress_text;
	public Material GreyMaterial;

	public AudioClip BeepSound;
	public AudioSource AudioS;
	public GameObject InfoGO;
	public Text Info_Text;

	public Text TournamentsText, TournamentsText2;

	bool NoFloatingTextBool, CantPlayitBool;

	/// <summary>
	/// GoldEntryFeeInt and Prices are indexed by tournament number, so index 0 is read while
	/// nothing is selected. Each Prices_Progress list is indexed by stage: entry StageCount-1 is
	/// the prize for the stages cleared and entry StageCount is the next one.
	/// </summary>
	public List<int> GoldEntryFeeInt, Prices, Prices_Progress1, Prices_Progress2, Prices_Progress3;

	public Text GlobalGoldText, EntryFeeGems, PriceText;

	public GameObject Start_Tournament_Btn, Play_Tournament_Btn, GoldGo;

	///DEBUG BUTTONS
	public void WinAMatch_Simulate(){
		// Adds one to both the win count and the stage of the selected tournament, so stage and
		// wins move together here.
		int TournamentNumber = ObscuredPrefs.GetInt ("GetLastSelectedTournament");

		int WinCount = ObscuredPrefs.GetInt ("TournamentWins" + TournamentNumber.ToString ());
		WinCount++;

		int StageCount = ObscuredPrefs.GetInt ("TournamentStage" + TournamentNumber.ToString ());
		StageCount++;
		ObscuredPrefs.SetInt ("TournamentStage" + TournamentNumber.ToString (), StageCount);

		ObscuredPrefs.SetInt ("TournamentWins" + TournamentNumber.ToString (), WinCount);

		for (int i = 0; i < StageCount; i++) {
			WinningStrike [i].SetActive (true);
		}

		ShowProgress ();
	}

	/// <summary>
	/// The stage is written back unchanged and only the loss count grows; ShowProgress treats any
	/// loss as the end of the run at that stage.
	/// </summary>
	public void LooseAMatch_Sim(){
		int TournamentNumber = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
		int StageCount = ObscuredPrefs.GetInt ("TournamentStage" + TournamentNumber.ToString ());
		ObscuredPrefs.SetInt ("TournamentStage" + TournamentNumber.ToString (), StageCount);
		int LoosesCount = ObscuredPrefs.GetInt ("TournamentLooses" + TournamentNumber.ToString ());
		LoosesCount++;
		ObscuredPrefs.SetInt ("TournamentLooses" + TournamentNumber.ToString (), LoosesCount);
		ShowProgress ();
	}

	/// <summary>
	/// Zeroes all four counters of the selected tournament, so a later Start finds no started run
	/// and shows the start panel.
	/// </summary>
	public void ResetCurrentTournament(){
		int TournamentNumber = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
		ObscuredPrefs.SetInt ("TournamentStage" + TournamentNumber.ToString (), 0);
		ObscuredPrefs.SetInt ("TournamentLooses" + TournamentNumber.ToString (), 0);
		ObscuredPrefs.SetInt ("TournamentWins" + TournamentNumber.ToString (), 0);
		ObscuredPrefs.SetInt ("TournamentStarted" + TournamentNumber.ToString (), 0);
		// With the selection back at 0, the next Start passes 0 to SelectTournamentEvent, which
		// falls back to tournament 1.
		ObscuredPrefs.SetInt ("GetLastSelectedTournament", 0);

		for (int i = 0; i < WinningStrike.Count; i++) {
			WinningStrike [i].SetActive (false);
		}

		for (int i = 0; i < LoosingStrike_X.Count; i++) {
			LoosingStrike_X [i].SetActive (false);
		}

		// GoldToAddInt was computed by the last ShowProgress call. It is only credited to the
		// saved gold and counted up here if that call completed, and only once.
		if (DoItGold == true) {
			ObscuredPrefs.SetInt ("Gold", ObscuredPrefs.GetInt ("Gold") + GoldToAddInt);
			GoldGo.GetComponent<GoldCoinsAnimation> ().StartAddingGold (GoldToAddInt);
			GoldToAddInt = 0;
		}

		Start_Tournament_Btn.SetActive (true);
		Play_Tournament_Btn.SetActive (false);
		TournamentStartPanelGO.SetActive (true);
		TournamentPanel_In_ProgressGO.SetActive (false);
		EndOfTournamentBorderGO.SetActive (false);
	}

	/// <summary>
	/// Reads the selected tournament's stage and loss count and redraws marks, bars and prize texts
	/// from them.
	/// </summary>
	private void ShowProgress(){
		DoItGold = false;
		// Only a lost or completed run below sets a prize to collect.
		GoldToAddInt = 0;
		int TournamentNumber = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
		// Numbers outside 1 to 3 leave the sprite and titles as they were.
		if (TournamentNumber == 1) {
			TournamentImg.sprite = T1img;
			TournamentsText.text = "Urban Tour";
			TournamentsText2.text = "Urban Tour";
			Debug.Log ("Urban Tour");
		}
		if (TournamentNumber == 2) {
			TournamentImg.sprite = T2img;
			TournamentsText.text = "Beach Tour";
			TournamentsText2.text = "Beach Tour";
			Debug.Log ("Beach Tour");
		}
		if (TournamentNumber == 3) {
			TournamentImg.sprite = T3img;
			TournamentsText.text = "World Tour";
			TournamentsText2.text = "World Tour";
			Debug.Log ("World Tour");
		}

		int StageCount = ObscuredPrefs.GetInt ("TournamentStage" + TournamentNumber.ToString());
		int LoosesCount = ObscuredPrefs.GetInt ("TournamentLooses" + TournamentNumber.ToString());

		Debug.Log ("STAGE: " + StageCount.ToString());

		for (int i = 0; i < StageCount; i++) {
			WinningStrike [i].SetActive (true); 
		}

		// A loss turns the mark at the current stage into an X and shows the end border.
		if (LoosesCount > 0) {
			WinningStrike [StageCount].SetActive (false);
			LoosingStrike_X [StageCount].SetActive (true);

			EndOfTournamentBorderGO.SetActive (true);
			if (TournamentNumber == 1) {
				// Example: at StageCount 3 the prize is Prices_Progress1[2]; at StageCount 1 or 0
				// the test fails and the prize is 0.
				if (StageCount - 1 > 0) {
					GoldToAddInt = Prices_Progress1 [StageCount - 1];
				} else {
					GoldToAddInt = 0;
				}
			}
			if (TournamentNumber == 2) {
				if (StageCount - 1 > 0) {
					GoldToAddInt = Prices_Progress2 [StageCount - 1];
				} else {
					GoldToAddInt = 0;
				}
			}
			if (TournamentNumber == 3) {
				
				if (StageCount - 1 > 0) {
					GoldToAddInt = Prices_Progress3 [StageCount - 1];
				} else {
					GoldToAddInt = 0;
				}

			}
			// The prize is not credited here, as this runs on every load: ResetCurrentTournament
			// credits GoldToAddInt once, when the run is collected.

			for (int i = 0; i < ProgressBar.Count; i++) {
				// Example with StageCount 2: bars 0 and 1 turn green, bar 2 red and every later
				// bar transparent.
				if (i > StageCount) {
					ProgressBar [i].color = new Color (0, 0, 0, 0);
				} else {
					if (i == StageCount) {
						ProgressBar [i].color = Color.red;
					} else {
						ProgressBar [i].color = Color.green;
					}
				}
			}
		} else {
			// With no loss, only a run at stage 6 counts as finished; it earns entry 5 of the
			// progress list and turns all bars green. Below stage 6 the bars keep their colours.
			if (StageCount == 6) {

				//Insert Prices			

				if (TournamentNumber == 1) {
					PriceText_End.text = (Prices_Progress1 [StageCount-1]).ToString ();
					GoldToAddInt = Prices_Progress1 [StageCount - 1];
				}
				if (TournamentNumber == 2) {
					PriceText_End.text = (Prices_Progress2 [StageCount-1]).ToString ();
					GoldToAddInt = Prices_Progress2 [StageCount - 1];
				}
				if (TournamentNumber == 3) {
					PriceText_End.text = (Prices_Progress3 [StageCount-1]).ToString ();
					GoldToAddInt = Prices_Progress3 [StageCount - 1];
				}


				EndOfTournamentBorderGO.SetActive (true);


				for (int i = 0; i < ProgressBar.Count; i++) {
					ProgressBar [i].color = Color.green;
				}
			}
		}

		// The current prize is skipped at stage 0, where there is no earlier entry; the next-stage
		// prize reads entry StageCount, so each progress list needs StageCount+1 entries.
		if (TournamentNumber == 1) {
			if (StageCount != 0) {
				PrizeCurrent_Progress_text.text = Prices_Progress1 [StageCount - 1].ToString ();
			}
			In_Progress_Price_Text.text = Prices_Progress1 [StageCount].ToString ();
		}

		if (TournamentNumber == 2) {
			if (StageCount != 0) {
				PrizeCurrent_Progress_text.text = Prices_Progress2 [StageCount - 1].ToString ();
			}
			In_Progress_Price_Text.text = Prices_Progress2 [StageCount].ToString ();
		}
		if (TournamentNumber == 3) {
			if (StageCount != 0) {
				PrizeCurrent_Progress_text.text = Prices_Progress3 [StageCount - 1].ToString ();
			}
			In_Progress_Price_Text.text = Prices_Progress3 [StageCount].ToString ();
		}

		// Shows the tournament's full prize, looked up by tournament number rather than by stage.
		PriceText.text = Prices[TournamentNumber].ToString ();

		if (StageCount != 0) {
			if (TournamentNumber == 1) {
				PriceText_End.text = (Prices_Progress1 [StageCount-1]).ToString ();
			}
			if (TournamentNumber == 2) {
				PriceText_End.text = (Prices_Progress2 [StageCount-1]).ToString ();
			}
			if (TournamentNumber == 3) {
				PriceText_End.text = (Prices_Progress3 [StageCount-1]).ToString ();
			}
		}

		// Marks the prize as worked out, so ResetCurrentTournament may credit GoldToAddInt.
		DoItGold = true;

	}

	void Start () {
		///TOURNAMNR STATUS

		int TournamentStarted1 = ObscuredPrefs.GetInt ("TournamentStarted1");
		int TournamentStarted2 = ObscuredPrefs.GetInt ("TournamentStarted2");
		int TournamentStarted3 = ObscuredPrefs.GetInt ("TournamentStarted3");
		int GetLastSelectedTournament = ObscuredPrefs.GetInt ("GetLastSelectedTournament");

		//CHECK IF ANY TOURNAMNT IS STARTED

		if (TournamentStarted1 > 0 && GetLastSelectedTournament == 1) {
			TournamentStartPanelGO.SetActive (false);
			TournamentPanel_In_ProgressGO.SetActive (true);
			Start_Tournament_Btn.SetActive (false);
			Play_Tournament_Btn.SetActive (true);
			// ShowProgress then overwrites this text with the next-stage prize for tournaments 1
			// to 3.
			In_Progress_Price_Text.text = Prices [GetLastSelectedTournament].ToString ();
			ShowProgress ();
			Debug.Log ("Tournament 1");
		}
		if (TournamentStarted2 > 0 && GetLastSelectedTournament == 2) {

			TournamentStartPanelGO.SetActive (false);
			TournamentPanel_In_ProgressGO.SetActive (true);
			Start_Tournament_Btn.SetActive (false);
			Play_Tournament_Btn.SetActive (true);
			In_Progress_Price_Text.text = Prices [GetLastSelectedTournament].ToString ();
			ShowProgress ();
			Debug.Log ("Tournament 2");
		}
		if (TournamentStarted3 > 0 && GetLastSelectedTournament == 3) {

			TournamentStartPanelGO.SetActive (false);
			TournamentPanel_In_ProgressGO.SetActive (true);
			Start_Tournament_Btn.SetActive (false);
			Play_Tournament_Btn.SetActive (true);
			In_Progress_Price_Text.text = Prices [GetLastSelectedTournament].ToString ();
			ShowProgress ();
			Debug.Log ("Tournament 3");
		}

		///GREY OUT TOURNAMENTS (BASED ON THE LEVEL)

		int Level = ObscuredPrefs.GetInt ("Level");
		// The thresholds 4, 6 and 8 match the ones SelectTournamentEvent uses to unlock
		// tournaments 1, 2 and 3.
		if(Level >= 4){
			
			UnlockLevelText [0].gameObject.SetActive (false);
		}
		if (Level >= 6) {
			
			UnlockLevelText [1].gameObject.SetActive (false);
		}
		if (Level >= 8) {
			
			UnlockLevelText [2].gameObject.SetActive (false);
		}

		// The flags hold tournament numbers rather than 1, so this sum is only compared with zero.
		TournamentStarted = TournamentStarted1 + TournamentStarted2 + TournamentStarted3;

		if (TournamentStarted == 0) {
			TournamentStartPanelGO.SetActive (true);
			TournamentPanel_In_ProgressGO.SetActive (false);

			if (Level >= 4) {
				TournamentList_2 [0].GetComponent<Image> ().material = null;
				TournamentInfoText [0].color = Color.white;
			}
		}

		// Removes the grey material and label from the saved tournament's card; the index is the
		// tournament number minus one.
		if (GetLastSelectedTournament != 0) {
			TournamentList_2 [GetLastSelectedTournament - 1].GetComponent<Image> ().material = null;
			TournamentInfoText [GetLastSelectedTournament - 1].color = Color.white;
			UnlockLevelText [GetLastSelectedTournament - 1].gameObject.SetActive (false);
		}




		// Replays the selection so fee, prize, animations and CantPlayitBool match the saved
		// tournament.
		SelectTournamentEvent (GetLastSelectedTournament);

		TournamentSelected ();
	}



	/// <summary>
	/// Reads TournamentInfoText with the same index, so it must have at least as many entries as
	/// TournamentList_2.
	/// </summary>
	void GreyOutAll(){
		for (int i = 0; i < TournamentList_2.Count; i++) {
			TournamentList_2 [i].GetComponent<Image> ().material = GreyMaterial;
			TournamentInfoText [i].color = Color.grey;
		}

	}

	/// <summary>
	/// CantPlayitBool starts true and is cleared only when the player's level meets the chosen
	/// tournament's threshold; only then is the choice saved.
	/// </summary>
	public void SelectTournamentEvent(int Tournament){
		CantPlayitBool = true;
		// A 0 means nothing is saved yet: tournament 1 is chosen and its card animated. Below
		// level 2 the lock popup is muted for this call only; the flag is cleared at the end.
		if (Tournament == 0) {
			Tournament = 1;
			TournamentList [Tournament - 1].GetComponent<Animator> ().SetTrigger ("Pressed");
			if (ObscuredPrefs.GetInt ("Level") < 2) {
				NoFloatingTextBool = true;
			}
		}

		int Level = ObscuredPrefs.GetInt ("Level");
		// Fee and prize texts update even when the tournament turns out to be locked.
		EntryFeeGems.text = GoldEntryFeeInt [Tournament].ToString ();
		PriceText.text = Prices [Tournament].ToString ();

		// Every card except the chosen one gets the Normal2 trigger.
		for (int i = 0; i < TournamentList.Count; i++) {
			if (Tournament - 1 != i) {
				TournamentList [i].GetComponent<Animator> ().SetTrigger ("Normal2");
			}
		}

		if (Tournament == 1) {
			
			if (Level >= 4) {
				GreyOutAll ();
				ObscuredPrefs.SetInt ("GetLastSelectedTournament", Tournament);
				int GetLastSelectedTournament = ObscuredPrefs.GetInt ("GetLastSelectedTournament");

				Debug.Log ("GetLastSelectedTournament " + GetLastSelectedTournament.ToString ());

				CantPlayitBool = false;
				if (GetLastSelectedTournament != 0) {
					TournamentList_2 [GetLastSelectedTournament - 1].GetComponent<Image> ().material = null;
					TournamentInfoText [GetLastSelectedTournament - 1].color = Color.white;
					Debug.Log ("TEST1");
				}
			} else {
                // A locked choice shows the level message with a beep unless it is muted.
                if (NoFloatingTextBool == false)
                {
                    InfoGO.SetActive(true);
                    Info_Text.text = "YOU NEED LEVEL 4";
                    AudioS.PlayOneShot(BeepSound);
                }
            }
		}


		if (Tournament == 2) {

			if (Level >= 6) {
				GreyOutAll ();
				ObscuredPrefs.SetInt ("GetLastSelectedTournament", Tournament);
				int GetLastSelectedTournament = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
				CantPlayitBool = false;
				if (GetLastSelectedTournament != 0) {
					TournamentList_2 [GetLastSelectedTournament - 1].GetComponent<Image> ().material = null;
					TournamentInfoText [GetLastSelectedTournament - 1].color = Color.white;
					Debug.Log ("TEST2");
				}
			} else {
                if (NoFloatingTextBool == false)
                {
                    InfoGO.SetActive(true);
                    Info_Text.text = "YOU NEED LEVEL 6";
                    AudioS.PlayOneShot(BeepSound);
                }
            }
		}


		if (Tournament == 3) {

			if (Level >= 8) {
				GreyOutAll ();
				CantPlayitBool = false;
				ObscuredPrefs.SetInt ("GetLastSelectedTournament", Tournament);
				int GetLastSelectedTournament = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
				if (GetLastSelectedTournament != 0) {
					TournamentList_2 [GetLastSelectedTournament - 1].GetComponent<Image> ().material = null;
					TournamentInfoText [GetLastSelectedTournament - 1].color = Color.white;
					Debug.Log ("TEST3");
				}
			} else {
                if (NoFloatingTextBool == false)
                {
                    InfoGO.SetActive(true);
                    Info_Text.text = "YOU NEED LEVEL 8";
                    AudioS.PlayOneShot(BeepSound);
                }
            }
		}



		NoFloatingTextBool = false;
	}

	/// <summary>
	/// Switches the view from the challenge objects to the tournament objects and highlights the
	/// tournament tab.
	/// </summary>
	public void SelectTournament(){
		AllChallangeGOs.SetActive (false);
		AllTournamentGOs.SetActive (true);
		TournamentSelected ();
	}

	void TournamentSelected(){
		// The tournament tab gets the darker green, the challenges tab the brighter one.
		TournamentBtnGO.GetComponent<Image> ().color = new Color (0.0f, 0.572549f, 0.1803921f);
		ChallangesBtnGO.GetComponent<Image> ().color = new Color (0.1372549f, 0.7882353f, 0.0f);
	}

	public void StartTournament_Click_Button(){

		// The fee is charged from the Gems pref, although the new balance is written to
		// GlobalGoldText.
		int GetLastSelectedTournament = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
		EntryFeeGems.text = GoldEntryFeeInt[GetLastSelectedTournament] .ToString ();
		PriceText.text = Prices [GetLastSelectedTournament].ToString ();


		// CantPlayitBool comes from the last SelectTournamentEvent call, so a locked selection
		// never gets charged here.
		if (CantPlayitBool == false) {
			int GolddC = ObscuredPrefs.GetInt ("Gems");
			if (GolddC >= GoldEntryFeeInt [GetLastSelectedTournament]) {

				if (GetLastSelectedTournament != 0) {
					// Saves the tournament number as the started flag; Start only checks that it
					// is above zero.
					ObscuredPrefs.SetInt ("TournamentStarted" + GetLastSelectedTournament.ToString (), GetLastSelectedTournament);

					GolddC -= GoldEntryFeeInt [GetLastSelectedTournament];

					GlobalGoldText.text = GolddC.ToString ();
					ObscuredPrefs.SetInt ("Gems", GolddC);

					TournamentStartPanelGO.SetActive (false);
					TournamentPanel_In_ProgressGO.SetActive (true);
					Start_Tournament_Btn.SetActive (false);
					Play_Tournament_Btn.SetActive (true);
					// Draws the new run at its saved stage once the flag is set.
					ShowProgress ();
				} else {
					// With nothing saved, tournament 1 is started if the level allows it, but the
					// fee is read from GoldEntryFeeInt[0] because the index is still 0.
					int Level = ObscuredPrefs.GetInt ("Level");
					if (Level >= 4) {
						ObscuredPrefs.SetInt ("GetLastSelectedTournament", 1);

						ObscuredPrefs.SetInt ("TournamentStarted1", 1);

						GolddC -= GoldEntryFeeInt [GetLastSelectedTournament];

						GlobalGoldText.text = GolddC.ToString ();
						ObscuredPrefs.SetInt ("Gems", GolddC);

						TournamentStartPanelGO.SetActive (false);
						TournamentPanel_In_ProgressGO.SetActive (true);
						Start_Tournament_Btn.SetActive (false);
						Play_Tournament_Btn.SetActive (true);
						ShowProgress ();
					} else {
                        if (NoFloatingTextBool == false)
                        {
                            InfoGO.SetActive(true);
                            Info_Text.text = "YOU NEED LEVEL 4";
                            AudioS.PlayOneShot(BeepSound);
                        }
                    }
				}	

			} else {
                if (NoFloatingTextBool == false)
                {
                    InfoGO.SetActive(true);
                    Info_Text.text = "YOU NEED MORE GEMS";
                    AudioS.PlayOneShot(BeepSound);
                }
            }
		} else {
            // Reached when the last selection was a tournament the player's level has not
            // unlocked.
            if (NoFloatingTextBool == false)
            {
                InfoGO.SetActive(true);
                Info_Text.text = "YOUR LEVEL IS TO LOW";
                AudioS.PlayOneShot(BeepSound);
            }
        }

	}
}

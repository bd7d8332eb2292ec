/*
 * Steps a game mode index between 0 and 3 and stores the matching entry fee (5, 25, 100 or 250)
 * under EntyFee, which the match start checks against Gold. Both step methods clamp and then map,
 * so the same table lives in each and a fee change must be made in both.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiPlayer_Modes : MonoBehaviour
{
	public int GameModeInt;
	public int EntyFeeInt;
	// Use this for initialization
	void Start ()
{
		// Right then Left from 0 ends back at mode 0 and writes the fee 5.
		GameModeInt = 0;
		Game_Mode_Right ();
		Game_Mode_Left ();
}

	public void Game_Mode_Left ()
	{
		GameModeInt -= 1;

		if (GameModeInt < 0) {
			GameModeInt = 0;
		}
		
		if (GameModeInt == 0) {
			EntyFeeInt = 5;
			ObscuredPrefs.SetInt ("EntyFee", 5);
		}
		
		if (GameModeInt == 1) {
			EntyFeeInt = 25;
			ObscuredPrefs.SetInt ("EntyFee", 25);
		}

		if (GameModeInt == 2) {
			EntyFeeInt = 100;
			ObscuredPrefs.SetInt ("EntyFee", 100);
		}


		if (GameModeInt == 3) {
			EntyFeeInt = 250;
			ObscuredPrefs.SetInt ("EntyFee", 250);
		}

	}
	
	
	public void Game_Mode_Right ()
	{
		GameModeInt += 1;

		if (GameModeInt > 3) {
			GameModeInt = 3;
		}
		
		if (GameModeInt == 0) {
			EntyFeeInt = 5;
			ObscuredPrefs.SetInt ("EntyFee", 5);
		}
		
		if (GameModeInt == 1) {
			EntyFeeInt = 25;
			ObscuredPrefs.SetInt ("EntyFee", 25);
		}


		if (GameModeInt == 2) {
			EntyFeeInt = 100;
			ObscuredPrefs.SetInt ("EntyFee", 100);
			
		}

		if (GameModeInt == 3) {
			EntyFeeInt = 250;
			ObscuredPrefs.SetInt ("EntyFee", 250);
		}
	}
}

/*
 * Runs Google Play Games real-time multiplayer for a two-player match, through one lazily created
 * object that is also the room listener. Reading Instance for the first time activates the
 * platform. The sign-in methods authenticate, save the account name in ObscuredPrefs and start
 * quick matchmaking with this object as listener. Room and peer callbacks then update public
 * fields such as ConnectedBool, StatusString and IDisconnectedBool for other code to read. Each
 * received message is decoded from UTF-8 and split on '/' into the opponent's character, name and
 * numeric game values, which overwrite the matching public fields.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiplayerController : RealTimeMultiplayerListener
{
    /// <summary>
    /// Built on the first read of Instance; nothing in this class resets it.
    /// </summary>
    private static MultiplayerController _instance = null;

    public string StatusString;
    public bool ConnectedBool;
    public bool IDisconnectedBool;
    public string My_CharacterString;
    public int ClothInt;
    public int GlassesInt;
    public int HairInt;
    public int HairColor;
    public int BallInt;
    public int TattooInt;
    public int SkinsInt = -10;

    /// <summary>
    /// Raw text of the latest received message as it was decoded, before splitting; OnLeftRoom
    /// empties it.
    /// </summary>
    public string All_Infos_As_String;


    public int Target123; 
    public int TotalShoots;
    public int TotalHits;
    public int Multiplier; 
    public int MultiplierCounter; 
    public int ExtraMultiplier; 

    public string Player2Name;
    public int Player2Level; 

    public bool DoneBool;
    public int GetCurrentScore;
    public int RecieveCounter;

    public string ContryCode;
    public int RematchInt;

    // Missing, Loughing
    public int MissingInt;
    public int LoughingInt;

    /// <summary>
    /// Scratch buffer and field position for the parser in OnRealTimeMessageReceived; both are
    /// reset at the start of each message.
    /// </summary>
    string RecievedString;
    int RecievedCounter;


    public int GoalKeeperUpgradeInt; 
    public int MultiplierDecreaseInt; 
    public int SlowDownOpponendInt; 

    public string GplayNameString; 
    // Aggression
    public int AgressionInt;

    private static Action<bool> ym;

    /// <summary>
    /// A minimum and maximum of one opponent make each created room exactly two players, and
    /// variant 0 is passed to both room creation calls.
    /// </summary>
    private const int MinOpponents = 1, MaxOpponents = 1;
    private const int GameVariant = 0;

    /// <summary>
    /// The constructor is private, so it runs only through Instance: the platform is activated,
    /// with debug logging on, on the first read of Instance.
    /// </summary>
    private MultiplayerController()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }

    
        
    //static = creating an instance "MultiplayerController" independent from creating an object
    public static MultiplayerController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MultiplayerController();
            }
            return _instance;
        }
    }

    public void OnRoomConnected(bool success)
    {
        // A failed connection only sets the status text, and ConnectedBool keeps whatever value it
        // had, so code polling it sees no change.
        if (success == true)
        {
            ConnectedBool = true;
        }
        else
        {
            StatusString = "Not Connected";
        }
    }

    public void ShowMPStatus(string message)
    {
        Debug.Log(message);
    }

    public void StartMatchMaking()
    {
        // Passing this as the listener sends the quick match's room callbacks back to this
        // instance. No sign-in check is made here, so callers authenticate first, as
        // SignInAndStartMPGame does.
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents, MaxOpponents, GameVariant, this);

    }

    public void StartInvitationMatch()
    {
        // Without an authenticated user the call does nothing and sets no status.
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(MinOpponents, MaxOpponents, GameVariant, this);
        }
    }

    public void SignInAndStartMPGame()
	{
		// Both branches end in StartMatchMaking: after a successful interactive sign-in, or at
		// once when already signed in. A failed sign-in only updates the status text.
		if (!PlayGamesPlatform.Instance.localUser.authenticated)
		{
			// Sign in with Google Play Games
			PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => 
			                                                  {
				if (success)
				{
					Debug.Log("We're signed in! Welcome " + PlayGamesPlatform.Instance.localUser.userName);
					// The account name is saved under GplayName in ObscuredPrefs, so it persists
					// between runs.
					ObscuredPrefs.SetString("GplayName", PlayGamesPlatform.Instance.localUser.userName);
					// Call StartMatchMaking or your method to start your game here.
					StartMatchMaking();
					StatusString = "Logged In: "+PlayGamesPlatform.Instance.localUser.userName;
				}
				else
				{
					Debug.Log("Oh... we're not signed in.");
					StatusString = "Not signed in.";
				}
			});
		}
		else
		{
			Debug.Log("You're already signed in.");
			StatusString = "You're already signed in.";
			// Call StartMatchMaking or start the game from here too depending on your needs.
			StartMatchMaking();
		}
	}

	public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

        
    public bool IsAuthenticated()
    {
        return PlayGamesPlatform.Instance.localUser.authenticated;
    }

    public void TrySilentSignIn()
	{
		// The true passed after the callback asks for a silent sign-in without a prompt. Unlike
		// SignInAndStartMPGame, success here only stores the account name; it starts no match and
		// sets no status.
		if (!PlayGamesPlatform.Instance.localUser.authenticated)
		{
			// Sign in with Google Play Games
			PlayGamesPlatform.Instance.Authenticate((bool success) => 
			                                        {
				if (success)
				{
					Debug.Log("Silently signed in! Welcome " + PlayGamesPlatform.Instance.localUser.userName);
					ObscuredPrefs.SetString("GplayName", PlayGamesPlatform.Instance.localUser.userName);
				}
				else
				{
					Debug.Log("Oh... we're not signed in.");
				}
			}, true);
		}
		else
		{
			Debug.Log("We're already signed in");
		}
	}




    /// <summary>
    /// Resets the connection state: DoneBool and ConnectedBool go false and the stored message is
    /// cleared. The status text ends empty, because it is cleared right after being set.
    /// </summary>
    public void OnLeftRoom()
    {
        ShowMPStatus("Players Left the Room");
        StatusString = "Players Left the Room";
        DoneBool = false;
        StatusString = string.Empty;
        ConnectedBool = false;
      
        All_Infos_As_String = string.Empty;
                      
    }

    public void OnPeersConnected(string[] participantIds)
    {
        // Only an id equal to the local user's sets IDisconnectedBool; other peers' ids leave it
        // unchanged, and nothing in this class sets it back to false.
        foreach (string participantID in participantIds)
        {
            if (participantID == Social.localUser.id)
            {
                IDisconnectedBool = true;
            }
        }
    }

    public void OnRoomSetupProgress(float percent)
    {
        // The percent value is not used; the same waiting text is set on every progress step.
        StatusString = "Waiting for other Player ...";



    }

    public void OnParticipantLeft(GooglePlayGames.BasicApi.Multiplayer.Participant participant)
    {
    }

    public void OnPeersDisconnected(string[] participantIds)
    {
        foreach (string participantID in participantIds)
        {
            if (participantID == Social.localUser.id)
            {
                IDisconnectedBool = true;
            }
        }
    }




    // Called when we receive a real-time message from the network.
    public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
    {
        // Both parser fields are reset first, so text left after the last '/' of the previous
        // message cannot end up as a prefix of this message's first field.
        RecievedString = string.Empty;
        RecievedCounter = 0;
        //-----------------------------------------------------------------//
        // Original All Info As String
        //-----------------------------------------------------------------//
        
        All_Infos_As_String = System.Text.Encoding.UTF8.GetString(data);

        //-----------------------------------------------------------------//
        // Standard Values
        //-----------------------------------------------------------------//
        for (int i=0; i< All_Infos_As_String.Length;i++)
        {
            // Characters build up until a '/' closes a field. For "C2/P/3/1/" the fields are C2,
            // P, 3 and 1, giving My_CharacterString C2, GplayNameString P, AgressionInt 3 and
            // Target123 1. Text after the final '/' is never assigned, and fields past the
            // fifteenth are ignored.
            RecievedString += All_Infos_As_String[i];
            
            if (All_Infos_As_String[i] == '/')
            { 
                // The counter is the 1-based field position and picks which field receives the
                // value below. A message with fewer fields leaves the later fields holding values
                // from earlier messages.
                RecievedCounter ++;
                string ConvertString = RecievedString;
                // The buffer is emptied after each field, so only the closing '/' is in it, and
                // this strips just that delimiter.
                ConvertString = ConvertString.Replace ("/", string.Empty);


                if (RecievedCounter == 1)
                    My_CharacterString = ConvertString;
                
                if (RecievedCounter == 2)
                    GplayNameString = ConvertString;
                
                //-----------------------------------------------------------------//
                // Aggression
                //-----------------------------------------------------------------//
                if (RecievedCounter == 3)
                {
                    // int.TryParse sets the out field to 0 when the text is empty or not a number,
                    // so a malformed field zeroes the value instead of keeping the old one; the
                    // same holds for each numeric field below.
                    int.TryParse(ConvertString, out AgressionInt);
                }               
                //-----------------------------------------------------------------//
                // Targeting
                //-----------------------------------------------------------------//
                if (RecievedCounter == 4)
                {
                    int.TryParse(ConvertString, out Target123);
                }
                //-----------------------------------------------------------------//
                // Shoots
                //-----------------------------------------------------------------//
                if (RecievedCounter == 5)
                {
                    int.TryParse(ConvertString, out TotalShoots);
                }      
                //-----------------------------------------------------------------//
                // Hits
                //-----------------------------------------------------------------//
                if (RecievedCounter == 6)
                {
                    int.TryParse(ConvertString, out TotalHits);
                }
                //-----------------------------------------------------------------//
                // Multiplier
                //-----------------------------------------------------------------//
                if (RecievedCounter == 7)
                {
                    int.TryParse(ConvertString, out Multiplier);
                }
                if (RecievedCounter == 8)
                {
                    int.TryParse(ConvertString, out MultiplierCounter);
                }
                if (RecievedCounter == 9)
                {
                    int.TryParse(ConvertString, out Player2Level);
                }

                //-----------------------------------------------------------------//
                // ExtraMultiplier
                //-----------------------------------------------------------------//
                if (RecievedCounter == 10)
                {
                    int.TryParse(ConvertString, out ExtraMultiplier);
                }


                //-----------------------------------------------------------------//
                // Missing
                //-----------------------------------------------------------------//
                if (RecievedCounter == 11)
                {
                    int.TryParse(ConvertString, out MissingInt);
                }
                //-----------------------------------------------------------------//
                // Loughing
                //-----------------------------------------------------------------//
                if (RecievedCounter == 12)
                {
                    int.TryParse(ConvertString, out LoughingInt);
                }

                //-----------------------------------------------------------------//
                // Goalkeeper Upgrades
                //-----------------------------------------------------------------//
                if (RecievedCounter == 13)
                {
                    int.TryParse(ConvertString, out GoalKeeperUpgradeInt);
                }
                //-----------------------------------------------------------------//
                // Multiplier Decrease
                //-----------------------------------------------------------------//
                if (RecievedCounter == 14)
                {
                    int.TryParse(ConvertString, out MultiplierDecreaseInt);
                }
                //-----------------------------------------------------------------//
                // Slow Down Opnonent
                //-----------------------------------------------------------------//
                if (RecievedCounter ==15)
                {
                    int.TryParse(ConvertString, out SlowDownOpponendInt);
                }

                // Emptying the buffer here starts the next field; without it, each field would
                // contain all the fields before it.
                RecievedString = string.Empty;
            }

           
           
         }
    }



}

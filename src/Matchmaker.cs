/*
 * Runs matchmaking and in-match sync for a two-player real-time game over Google Play Games, with
 * MultiplayerController.Instance as the shared state. The controller holds what was received from
 * the opponent, and this class reads it and sends its own state. BeginnSearching or
 * StartInvitation starts a search. While connected, Update then sends this player's state and
 * copies the opponent's about every 0.3 s, and starts the match once the opponent's character name
 * arrives. If 15 s pass without a connection, a simulated rival with a random character is started
 * instead. MultiPlayerReset clears the shared fields so that stale values are not taken for a new
 * opponent's.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Matchmaker : MonoBehaviour
{
    public Text Sending_Text;


    /// <summary>
    /// Clearing the shared controller on load stops Update from reading an earlier match's values
    /// as a new opponent's.
    /// </summary>
    void Awake()
    {
        MultiPlayerReset();
    }

    /// <summary>
    /// NoMoreUpdate2 is set first so Update stops sending, and the time scale is restored because
    /// disconnect handling may have frozen it at 0.
    /// </summary>
    public void ExitGame()
    {

        NoMoreUpdate2 = true;

        Time.timeScale = 1;

        MultiPlayerReset();

        GetComponent<MultiPlayer_Opponent>().ResetOpponent();

        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }

	/// <summary>
	/// The opponent's character prefab name, copied from the controller on each tick. While it is
	/// empty no match starts, and StartDelay loads PlayerPrefabs/&lt;name&gt;.
	/// </summary>
	public string My_CharacterString;

	public int BallInt;

    public int TattooInt;

    public string All_Infos_As_String;



	/// <summary>
	/// Opponent stats copied from the controller on each tick and passed on to
	/// MultiPlayer_Opponent.UpdateScore2; RematchReset zeroes them.
	/// </summary>
	public int Target123,TotalShoots,TotalHits,Multiplier,MultiplierCounter,ExtraMultiplier;

    public string Player2Name;

    public GameObject GameLogicGO;

    public GameObject LoopSoundGO;

    public GameObject MultiplayerGameModesGO;

    public SwipeUI swipeUIScript;

    public int Player2Level;

    // The scene starts searching; OpponendNotFound stops it until the next search.
    bool SearchForPlayer = true;

    /// <summary>
    /// Set when a real match starts. It halts both the fallback timer and StartTimer, and
    /// OpponendNotFound clears it.
    /// </summary>
    public bool StartGameOnce2;

    public Text Player2ScoreBoardText;


    public float StartDelayF;


    public GameObject StartScreenGO;

    public StartMultiPlayerGame startMultiplayerGameScript;

    public MultiplayerSounds multiplayerSoundScript;


    public GameObject MyCardGO;

    public GameObject OpponendCardGO;

    public Text OpponendNameText;

    public Text OpponendScoreBoardText;

    public GameObject GlobusGO;

    public Text SearchingText;

    /// <summary>
    /// The opponent's Play Games name, copied from the controller on each tick and shown on the
    /// opponent card and the scoreboard.
    /// </summary>
    string OpponendGPlayName;


    public string GetRndOpponend;

    public DefendersScript defenderScript;

    /// <summary>
    /// Set five seconds after either start coroutine has created the players.
    /// </summary>
    bool TrackTime;

    /// <summary>
    /// Seconds since the last sync tick, counted only while connected.
    /// </summary>
    float UpdateTimer;


    private string OldString;


    public Image G_Play_Image;

    /// <summary>
    /// Counts seconds without a connection before a match starts and wraps to 0 past 30; a new
    /// search and OpponendNotFound reset it.
    /// </summary>
    float StartTimer;

    public void SendNameFirst()
    {
    }

    public bool NoMoreUpdate2;


    /// <summary>
    /// Resets StartTimer and re-arms SearchForPlayer, so Update's fallback timer can run again,
    /// before the controller opens an invitation match.
    /// </summary>
    public void StartInvitation()
    {
        StartTimer = 0;

        SearchForPlayer = true;

        MultiplayerController.Instance.StartInvitationMatch();
    }

    /// <summary>
    /// Does the same preparation as StartInvitation, then starts automatic matchmaking.
    /// </summary>
    public void BeginnSearching()
    {
        StartTimer = 0;

        SearchForPlayer = true;


        MultiplayerController.Instance.StartMatchMaking();
    }
    /// <summary>
    /// Tears the search down and returns to mode selection: it clears the controller fields, resets
    /// the opponent, leaves the room and clears every per-search flag. MultiPlayerReset runs both
    /// before and after LeaveRoom, so the shared fields are empty again once the room is left.
    /// </summary>
    public void OpponendNotFound()
    {
        MultiPlayerReset();

        GetComponent<MultiPlayer_Opponent>().ResetOpponent();

        PlayGamesPlatform.Instance.RealTime.LeaveRoom();

        MultiPlayerReset();

        MultiplayerController.Instance.My_CharacterString = string.Empty;

        StartTimer = 0;


        FaundTextGO.SetActive(false);

        StartGameOnce2 = false;

        DoItOnceB = false;

        StartSinglePlayerbool2 = false;

        // With SearchForPlayer false, the 15 s fallback cannot start until BeginnSearching or
        // StartInvitation sets it again.
        SearchForPlayer = false;

        singleplayerTimerF = 0;

        ConnectionLostOnce = false;

        MultiplayerGameModesGO.SetActive(true);


        NoMoreUpdate2 = false;

        WasPlaying = false;


        SendNotToMuch = 0;


        SendingC= 0;




    }


    /// <summary>
    /// Zeroes or empties every opponent value that Update copies, including My_CharacterString,
    /// which must be empty to keep Update from starting a match. The one-shot event flags and
    /// IDisconnectedBool are left as they are.
    /// </summary>
    public void MultiPlayerReset()
    {

        MultiplayerController.Instance.DoneBool = false;

        MultiplayerController.Instance.StatusString = string.Empty;

        MultiplayerController.Instance.ConnectedBool = false;

        MultiplayerController.Instance.ContryCode = string.Empty;

        MultiplayerController.Instance.RecieveCounter = 0;

        MultiplayerController.Instance.GetCurrentScore = 0;

        MultiplayerController.Instance.Player2Level = 0;

        MultiplayerController.Instance.Player2Name = string.Empty;

        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;
        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;
        MultiplayerController.Instance.Target123 = 0;


        MultiplayerController.Instance.All_Infos_As_String = string.Empty;
        MultiplayerController.Instance.My_CharacterString = string.Empty;
        MultiplayerController.Instance.GplayNameString = string.Empty;
        MultiplayerController.Instance.BallInt = 0;
        MultiplayerController.Instance.RematchInt = 0;


        MultiplayerController.Instance.AgressionInt = 0;

        SendNotToMuch = 0;


    }

    public int MissingInt2;

    public int MultiplierDecreaseInt2;

    public int GoalKeeperUpgradeInt;

    public int SlowDownOpponendInt;

    public StartScript startScript;

    public bool GameStartedBool;

    /// <summary>
    /// Clears scores on the controller, on the local copies and on the opponent component, but
    /// keeps the character, name and level, so the same opponent can play again without leaving the
    /// room.
    /// </summary>
    public void RematchReset()
    {
        MultiplayerController.Instance.RecieveCounter = 0;

        MultiplayerController.Instance.GetCurrentScore = 0;


        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;
        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;
        MultiplayerController.Instance.Target123 = 0;


        GetComponent<MultiPlayer_Opponent>().ResetOpponent();

        Target123 = 0;


        TotalShoots = 0;
        TotalHits = 0;
        Multiplier = 0;
        MultiplierCounter = 0;
        ExtraMultiplier = 0;

        SendNotToMuch = 3;
            
    }
    int SendNotToMuch=0;

    public int RematchInt;


    string ContryCode;


    /// <summary>
    /// Builds a UTF-8 message of 15 fields, each ended by "/" (the receiver takes a field only when
    /// its "/" arrives), in a fixed order the receiver depends on: player, Play Games name,
    /// defense, score, shots, hits, MP, multiplier, level, extra multiplier, miss, laughing,
    /// upgrade, multiplier decrease, slow down.
    /// </summary>
    public void SendMessage()
    {

        // The saved player name is sent as the first field and also forms the ES2 key
        // "<name>.txt?tag=Defense" for the defense value.
        string Player1NameString = ObscuredPrefs.GetString("CurrentPlayer");
        
        int NewScoreInt = GameLogicGO.GetComponent<StartScript>().NewScoreInt;
        int TotalShootsInt = GameLogicGO.GetComponent<StartScript>().TotalShootsStarted;
        int TotalHitsInt = GameLogicGO.GetComponent<StartScript>().TotalShootsHitted;
        int MPInt = GameLogicGO.GetComponent<StartScript>().MultiPlayer;
        int MultiplierInt = GameLogicGO.GetComponent<StartScript>().MultiplierCounter;
        int Level = ObscuredPrefs.GetInt("MyLevel");
        int ExtraMultiplierInt = GameLogicGO.GetComponent<StartScript>().ExtraMultiplier;

        int DoUpgradeInt = GameLogicGO.GetComponent<StartScript>().GetGoalkeeperUpgradeInt;


        string GplayName = ObscuredPrefs.GetString("GplayName");

        float Defence1 = ES2.Load<float>(Player1NameString + ".txt" + "?tag=Defense");

        // The cast truncates toward zero, so a saved defense of 7.9 is sent as 7.
        int Defence1Int = (int)Defence1;


        string MyMassegeString = Player1NameString + "/" + GplayName + "/" + Defence1Int.ToString() + "/" + NewScoreInt.ToString() + "/" + TotalShootsInt.ToString() + "/" + TotalHitsInt.ToString() + "/" + MPInt.ToString() + "/" + MultiplierInt.ToString() + "/" + Level.ToString() + "/" + ExtraMultiplierInt.ToString() + "/" + MissingInt2.ToString() + "/" + LoughingInt.ToString() + "/" + DoUpgradeInt.ToString() + "/" + MultiplierDecreaseInt2.ToString() + "/" + SlowDownOpponendInt.ToString() + "/";


        // One-shot events are zeroed only after the string is built, so each value goes out in
        // exactly one message. LoughingInt is not reset here.
        if (MissingInt2 > 0)
        {
            MissingInt2 = 0;
        }


        if (MultiplierDecreaseInt2 > 0)
        {
            MultiplierDecreaseInt2 = 0;
        }


        // The goalkeeper upgrade is held by StartScript, so it is cleared there and on the
        // controller rather than on this class.
        if (DoUpgradeInt > 0)
        {
            MultiplayerController.Instance.GoalKeeperUpgradeInt = 0;

             GameLogicGO.GetComponent<StartScript>().GetGoalkeeperUpgradeInt = 0;

           
        }




        if (SlowDownOpponendInt > 0)
        {
            SlowDownOpponendInt = 0;

          
        }



       



        

        // The message is encoded as UTF-8, and the true passed below asks for reliable delivery.
        byte[] data = System.Text.Encoding.UTF8.GetBytes(MyMassegeString);

        

        // Send the message to all connected players.
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, data);
    }

    /// <summary>
    /// Chooses the simulated-rival path once the fallback has started, and the real one otherwise.
    /// In the shown Update it is called only from the real-match branch, where that flag is false.
    /// </summary>
    public void Start_MultiPlayer_Game()
    {
        StartCoroutine(StartSinglePlayerbool2 ? StartDelayFake() : StartDelay());
    }

    /// <summary>
    /// Builds the match intro in stages. After a brief wait come the card clash and the opponent
    /// card reveal; 1.5 s later the start screen closes and the players and animations are created.
    /// </summary>
    IEnumerator StartDelay()
    {


        yield return new WaitForSeconds(.01f);


        // Needs a prefab at PlayerPrefabs/<character> with a PlayerInfo component, whose card
        // sprite the next lines read.
        GameObject LoadOpponend = Resources.Load("PlayerPrefabs/" + My_CharacterString) as GameObject;


        OpponendCardGO.GetComponent<Animator>().Play("CardClashAnimation");

        MyCardGO.GetComponent<Animator>().Play("CardClashAnimation");



        // Clearing the material makes the Image draw with the default UI material, showing the
        // card sprite unaltered.
        OpponendCardGO.GetComponent<Image>().material = null;
        OpponendCardGO.GetComponent<Image>().sprite = LoadOpponend.GetComponent<PlayerInfo>().CardSprite;

        OpponendNameText.text = OpponendGPlayName;
        OpponendScoreBoardText.text = OpponendGPlayName;


        GlobusGO.GetComponent<Animator>().Play("Stop");

        SearchingText.text = "OPPONEND FOUND!";

        OpponendCardGO.GetComponent<PlaySingleSound>().PlaySound();



        yield return new WaitForSeconds(1.5f);

        StartScreenGO.SetActive(false);

        multiplayerSoundScript.StartSound(ObscuredPrefs.GetString("CurrentPlayer"), My_CharacterString);

        // Player2Level, taken from the opponent's messages, sets the level of the created
        // opponent.
        GameLogicGO.GetComponent<StartScript>().CreatePrefabs(My_CharacterString, Player2Level);

        GameLogicGO.GetComponent<StartMultiPlayerGame>().StartFirstAnimation();




        Player2ScoreBoardText.text = Player2Name;


        yield return new WaitForSeconds(5f);
        TrackTime = true;
    }


    /// <summary>
    /// Runs the same card sequence as StartDelay, but the opponent is a random prefab whose rarity
    /// sets the AI timing and level, and the real-match flag on StartScript is cleared.
    /// </summary>
    IEnumerator StartDelayFake()
    {


        yield return new WaitForSeconds(.01f);


        startScript.MultiplayerMatchBool = false;


        UnityEngine.Object[] LoadAllObjects = Resources.LoadAll("PlayerPrefabs/");

        // Random.Range with ints excludes the upper bound, so the index spans 0 to Length-1. An
        // empty folder gives index 0 of an empty array, which throws.
        int RandomIndex = UnityEngine.Random.Range(0, LoadAllObjects.Length);

        GetRndOpponend = LoadAllObjects[RandomIndex].name;


        GameObject LoadOpponend = Resources.Load("PlayerPrefabs/" + GetRndOpponend) as GameObject;
        

        OpponendCardGO.GetComponent<Animator>().Play("CardClashAnimation");

        MyCardGO.GetComponent<Animator>().Play("CardClashAnimation");



        // The opponent's defense value, truncated to int, sets the defenders' tackle value.
        defenderScript.CalcTackleValue((int)LoadOpponend.GetComponent<PlayerInfo>().DefenseF);

        // Rarer characters get shorter intervals: common 3.25, rare 3, epic 2.75, legendary 2.5.
        // The checks are independent, so a later true flag overrides an earlier one, and with no
        // flag set the interval keeps its previous value.
        if (LoadOpponend.GetComponent<PlayerInfo>().CommonBool)
        {
            GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 3.25f;
        }

        if (LoadOpponend.GetComponent<PlayerInfo>().RareBool)
        {
            GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 3f;
        }

        if (LoadOpponend.GetComponent<PlayerInfo>().EpicBool)
        {
            GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 2.75f;
        }

        if (LoadOpponend.GetComponent<PlayerInfo>().LegendaryBool)
        {
            GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 2.5f;
        }




        OpponendCardGO.GetComponent<Image>().material = null;
        OpponendCardGO.GetComponent<Image>().sprite = LoadOpponend.GetComponent<PlayerInfo>().CardSprite;

        OpponendNameText.text = OpponendGPlayName;
        OpponendScoreBoardText.text = OpponendGPlayName;


        GlobusGO.GetComponent<Animator>().Play("Stop");

        SearchingText.text = "OPPONEND FOUND!";

        OpponendCardGO.GetComponent<PlaySingleSound>().PlaySound();


        yield return new WaitForSeconds(1.5f);

        StartScreenGO.SetActive(false);

        multiplayerSoundScript.StartSound(ObscuredPrefs.GetString("CurrentPlayer"), GetRndOpponend);

        // The level starts at 1 and is redrawn by rarity with an exclusive upper bound: common
        // 1-9, rare 1-7, epic 1-3, legendary 1-2. A prefab with no rarity flag stays at level 1.
        int RandomLevel = 1;

        if (LoadOpponend.GetComponent<PlayerInfo>().CommonBool)
        {
            RandomLevel = UnityEngine.Random.Range(1, 10);
        }

        if (LoadOpponend.GetComponent<PlayerInfo>().RareBool)
        {
            RandomLevel = UnityEngine.Random.Range(1, 8);
        }

        if (LoadOpponend.GetComponent<PlayerInfo>().EpicBool)
        {
            RandomLevel = UnityEngine.Random.Range(1, 4);
        }

        if (LoadOpponend.GetComponent<PlayerInfo>().LegendaryBool)
        {
            RandomLevel = UnityEngine.Random.Range(1, 3);
        }

        // Prefabs are created for the random opponent, using the random level.
        GameLogicGO.GetComponent<StartScript>().CreatePrefabs(GetRndOpponend, RandomLevel);


        GameLogicGO.GetComponent<StartMultiPlayerGame>().StartFirstAnimation();




        Player2ScoreBoardText.text = Player2Name;


        //Show Helpscreen

        OfflineStart.GetComponent<ShowGameObject>().Show();


        yield return new WaitForSeconds(5f);


        TrackTime = true;
    }
  

    /// <summary>
    /// Stops Update's sync and leaves the room without resetting any state, which stays until
    /// MultiPlayerReset or OpponendNotFound runs.
    /// </summary>
    public void EndGame()
    {

        NoMoreUpdate2 = true;

       PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }


    public GameObject DisconnectOppponent;


    bool ConnectionLostOnce;

    public GameObject ShowDiscoonectBorderGO;

    /// <summary>
    /// Set when a real match starts and checked on quit; OpponendNotFound clears it.
    /// </summary>
    public bool WasPlaying;


    /// <summary>
    /// If a real match was running when the application quits, the game is frozen, the disconnect
    /// border is shown and sync stops.
    /// </summary>
    void OnApplicationQuit()
    {

        if (WasPlaying)
        {
            WasPlaying = false;

            Time.timeScale = 0;

            ShowDiscoonectBorderGO.SetActive(true);

            NoMoreUpdate2 = true;
        }


    }



    public GameObject FaundTextGO;


    void OnApplicationPause(bool paused)
    {
    }


    bool reliable = true;


    /// <summary>
    /// Once this is true, Update skips the whole network branch and Start_MultiPlayer_Game takes
    /// the simulated path; OpponendNotFound clears it.
    /// </summary>
    public bool StartSinglePlayerbool2;

    /// <summary>
    /// Seconds spent searching without a connection; past 15 it starts the simulated rival.
    /// </summary>
    float singleplayerTimerF;


    /// <summary>
    /// ///////////////////////////////LOUGHING////////////////////////////
    /// </summary>
    public int LoughingInt;

    public GameObject LoughingGO;


    public GameObject OfflineStart;


    int SendingC;
    int RecievingInt;


    public Text SendingText;
    public Text RecievingText;

    float SyncF;

    bool DoItOnceB;


    public ShootScript shoot_s;


    public float syncedF;


    float EnemyFloaTimer;


    public int SkinsInt = -10;


    void Update()
    {
       

        // Counts up only while searching and not connected, with no fallback already started and no
        // real match begun. After 15 s the simulated rival starts.
        if (SearchForPlayer && !MultiplayerController.Instance.ConnectedBool && !StartSinglePlayerbool2 && !StartGameOnce2)
        {


            
            singleplayerTimerF += Time.deltaTime;

            if (singleplayerTimerF > 15)
            {

                StartSinglePlayerbool2 = true;

                singleplayerTimerF = 0;

                StartCoroutine(StartDelayFake());
            }
        }

        // Everything below concerns the real connection, so it is skipped once the simulated rival
        // has started.
        if (!StartSinglePlayerbool2)
        {


            // The controller's disconnect flag is consumed here, so the freeze and the border
            // happen once per disconnect, and NoMoreUpdate2 then stops sending.
            if (MultiplayerController.Instance.IDisconnectedBool)
            {
                MultiplayerController.Instance.IDisconnectedBool = false;

                Time.timeScale = 0;

                ShowDiscoonectBorderGO.SetActive(true);

                NoMoreUpdate2 = true;
            }


            if (!NoMoreUpdate2)
            {
               

                // Counts only before a connection or a match exists, and wrapping at 30 keeps it
                // between 0 and 30.
                if (!MultiplayerController.Instance.ConnectedBool && !StartGameOnce2)
                {
                    StartTimer += Time.deltaTime;

                    if (StartTimer > 30)
                    {
                        StartTimer = 0;
                    }
                }

                if (MultiplayerController.Instance.ConnectedBool)
                {
                    UpdateTimer += Time.deltaTime;
                }

                // At 60 fps deltaTime is about 0.0167 s, so the timer passes 0.3 after 18 or 19
                // frames and one sync tick runs.
                if (UpdateTimer > .3)
                {
                    UpdateTimer = 0;

                    if (MultiplayerController.Instance.ConnectedBool)
                    {

                        SendingText.text = "Sending: FOUND OPPONEND";

                        // Own state goes out before the opponent's is read, so the opponent gets
                        // this player's data on every tick, including before the match starts.
                        SendMessage();



                        My_CharacterString = MultiplayerController.Instance.My_CharacterString;


                        Target123 = MultiplayerController.Instance.Target123;
                        Player2Level = MultiplayerController.Instance.Player2Level;
                        TotalShoots = MultiplayerController.Instance.TotalShoots;
                        TotalHits = MultiplayerController.Instance.TotalHits;
                        Multiplier = MultiplayerController.Instance.Multiplier;
                        MultiplierCounter = MultiplayerController.Instance.MultiplierCounter;
                        ExtraMultiplier = MultiplayerController.Instance.ExtraMultiplier;
                        OpponendGPlayName = MultiplayerController.Instance.GplayNameString;

                        // Each received event flag is acted on only when it equals 1 and is then
                        // zeroed on the controller, so each event is applied once.
                        if (MultiplayerController.Instance.MissingInt == 1)
                        {


                            shoot_s.PlayMissAnimation();
                            

                            MultiplayerController.Instance.MissingInt = 0;
                        }


                        /// /////MULTIPLIER DOWN

                        if (MultiplayerController.Instance.MultiplierDecreaseInt == 1)
                        {



                            GameLogicGO.GetComponent<StartScript>().DecreaseMultiplierCounterBool_OverServer = true;


                            MultiplayerController.Instance.MultiplierDecreaseInt = 0;
                        }

                        /// /////MULTIPLIER DOWN

                        //// SLOW DOWN/////for Player
                        ///  ONLY in Multiplayer!!!

                        if (MultiplayerController.Instance.SlowDownOpponendInt == 1)
                        {

                            GameLogicGO.GetComponent<StartScript>().Slow_Down_Over_Server_Player_Bool = true;


                            MultiplayerController.Instance.SlowDownOpponendInt = 0;
                        }
                        /// ////SLOW DOWN

                        /// GOALKEEPER UPGRADE
                        if (MultiplayerController.Instance.GoalKeeperUpgradeInt == 1)
                        {

                            // The level is raised first and the new value passed on, so each
                            // received upgrade adds one level.
                            GameLogicGO.GetComponent<StartScript>().GoalKeeperLevel += 1;

                            GameLogicGO.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp(GameLogicGO.GetComponent<StartScript>().GoalKeeperLevel);


                            MultiplayerController.Instance.GoalKeeperUpgradeInt = 0;
                        }
                        /// GOALKEEPER UPGRADE


                        GetComponent<MultiPlayer_Opponent>().UpdateScore2(Target123, TotalShoots, TotalHits, Multiplier, MultiplierCounter, ExtraMultiplier);


                        // The match starts once the opponent's character name has arrived.
                        // DoItOnceB makes sure this happens only once a search; OpponendNotFound
                        // resets it.
                        if (My_CharacterString != string.Empty)
                        {
                            if (!DoItOnceB)
                            {



                                // This branch runs only while StartSinglePlayerbool2 is false, so
                                // this starts StartDelay. Its opening 0.01 s wait means
                                // CreateOpponent2 below runs first, in this frame.
                                Start_MultiPlayer_Game();

                                WasPlaying = true;

                                StartGameOnce2 = true;

                                GetComponent<MultiPlayer_Opponent>().CreateOpponent2(My_CharacterString, Player2Level, BallInt, "Player2", MultiplayerController.Instance.AgressionInt);

                                DoItOnceB = true;
                            }

                        }


                    }
                }
            }

        }




    }

}

/*
 * Drives the online and offline match flow end to end on a built match scene and checks what the
 * player sees and what gets saved. SignIn and OnlineMatch set up a signed-in player, a quick-match
 * room and a remote rival whose messages are fed back through RemoteListener. The tests then trace
 * the sequence of a match: state messages in both directions, the rival's score and power-ups, a
 * disconnect and exit, a new search, and the offline fallback rival. The remaining tests check the
 * results board payouts, entry-fee tiers, rematches, the leaderboard and quitting, each against
 * ObscuredPrefs values and UI text.
 */
using System;
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiplayerTests : MatchScene
{
	/// <summary>
	/// Only OnlineMatch assigns remote and rival, so they stay null in tests that do not call it.
	/// remote records every message and disconnect the local player sends; rival is the peer that
	/// talks back through it.
	/// </summary>
	RemoteListener remote;
	RemotePlayer rival;

	/// <summary>
	/// The sign-in identity comes from the PLAY_GAMES_PLAYER environment variable, so it must be
	/// set before Ingame_Login is added. A null player leaves the sign-in unauthenticated, which
	/// WithoutASignInNoRoomIsJoined relies on.
	/// </summary>
	void SignIn(string player)
	{
		Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", player);
		GameObject login = new GameObject("GPlay_Login");
		login.AddComponent<Ingame_Login>();
		// One step lets the new Ingame_Login component run its startup and finish the sign-in
		// before the caller continues.
		Engine.Step();
	}

	/// <summary>
	/// The order matters here. MyLevel is stored and the player signs in before the match is built,
	/// and the quick match is started before the rival joins, so the room exists when the rival
	/// arrives.
	/// </summary>
	void OnlineMatch()
	{
		ObscuredPrefs.SetInt("MyLevel", 3);
		SignIn("Tester");
		BuildMatch();
		MultiStart.StartQuickmatch();
		remote = new RemoteListener();
		rival = new RemotePlayer("rival", remote);
		rival.Join();
	}

	[Fact]
	public void AnOnlineMatchSendsThisPlayersStateAndShowsAndAppliesTheOpponents()
	{
		OnlineMatch();
		Assert.Equal("Tester", ObscuredPrefs.GetString("GplayName"));
		Assert.True(MultiStart.GetComponent<ShowGameObject>().ShowGO.activeSelf);
		Assert.True(remote.Connected && MultiplayerController.Instance.ConnectedBool);
		Kick(Goal);
		Kick(Goal);
		// Two goals each trigger an outgoing state message. The test compares only the last one
		// against the full expected message.
		Assert.Equal(Message("Dana", "Tester", 40, 2, 2, 2, 1, 2, 3, 0, 0, 0, 0, 0, 0), remote.Messages.Last());

		// Once SlowDownOpponendInt is set, the next outgoing message within 0.35 s must end with
		// "/0/0/1/", so the slow-down reaches the rival through the regular state message.
		Matchmaker.SlowDownOpponendInt = 1;
		Engine.Run(0.35f);
		Assert.EndsWith("/0/0/1/", remote.Messages.Last());

		// The rival's message must update the opponent's score, multiplier text and arrows. It
		// must also apply its effects to this player: the shooter plays "Miss", slow-down is set,
		// the keeper levels up with animator speed 1.25, and the defender gets aggression 55.
		rival.SendMessageToAll(true, Encoding.UTF8.GetBytes(Message("Eli", "Rival", 55, 2, 3, 2, 2, 1, 5, 1, 1, 0, 1, 1, 1)));
		Engine.Run(0.35f);
		Assert.Equal("100", Opponent.Player2_Score_Text.text);
		Assert.Equal("x2", Opponent.Player2_Multiplier_Text.text);
		Assert.True(Opponent.Player2_Arrows[0].activeSelf);
		Assert.False(Opponent.Player2_Arrows[1].activeSelf);
		Assert.Equal("Miss", Shooter.PlayerAnim.CurrentState);
		Assert.Equal(1, State.MultiplierCounter);
		Assert.True(State.Slow_Down_Over_Server_Player_Bool);
		Assert.Equal(1, State.GoalKeeperLevel);
		Assert.Equal(1.25f, Logic.GetComponent<GoalKeeperLevelUp>().GoalKeeperGO.GetComponent<Animator>().speed);
		Assert.True(Opponent.AllAvaibleChars[0].activeSelf);
		Assert.Equal(55, Opponent.DefenderGO.GetComponent<DefendersScript>().AgressionInt);
		Assert.Equal(3, Board.TotalShotsInt_Player2);

		// The card, name, "OPPONEND FOUND!" text and the spawned opponent prefab appear only after
		// a further 1.6 s, not on the first message. By then the match-start animation is running.
		Engine.Run(1.6f);
		Assert.Equal("Eli_Card", Matchmaker.OpponendCardGO.GetComponent<Image>().sprite.name);
		Assert.Equal("Rival", Matchmaker.OpponendNameText.text);
		Assert.Equal("OPPONEND FOUND!", Matchmaker.SearchingText.text);
		Assert.False(Matchmaker.StartScreenGO.activeSelf);
		Assert.Equal("Eli(Clone)", State.OpponentPlayerGO.name);
		Assert.Equal(5, State.OpponentPlayerGO.GetComponent<PlayerInfo>().UpgradeInt);
		Assert.Equal("MatchStart", Logic.GetComponent<StartMultiPlayerGame>().AnimatorGO.GetComponent<Animator>().CurrentState);

		// A repeated message applies no power-up twice.
		rival.SendMessageToAll(true, Encoding.UTF8.GetBytes(Message("Eli", "Rival", 55, 3, 4, 3, 2, 1, 5, 1, 0, 0, 0, 0, 0)));
		Engine.Run(0.35f);
		// The keeper level stays at 1 although the score advances from 100 to 150. This shows that
		// power-up effects are tracked and not re-applied by a later message.
		Assert.Equal(1, State.GoalKeeperLevel);
		Assert.Equal("150", Opponent.Player2_Score_Text.text);

		// When the local user's own id is reported as disconnected, the disconnect border must
		// show and the game must freeze with timeScale 0.
		MultiplayerController.Instance.OnPeersDisconnected(new[] { Social.localUser.id });
		Engine.Step();
		Assert.True(Matchmaker.ShowDiscoonectBorderGO.activeSelf);
		Assert.Equal(0f, Time.timeScale);

		// Exiting has to undo that freeze, restoring timeScale to 1, and leave the room. The
		// remote side records exactly one disconnect, for "player-Tester".
		Matchmaker.ExitGame();
		Assert.False(MultiplayerController.Instance.ConnectedBool);
		Assert.Equal(new[] { "player-Tester" }, remote.Disconnected);
		Assert.Equal(1f, Time.timeScale);

		// Searching again finds the next opponent and starts a new match.
		Matchmaker.OpponendNotFound();
		MultiStart.StartQuickmatch();
		// A separate listener keeps the second rival's traffic apart from the first match's
		// recorded messages.
		RemotePlayer next = new RemotePlayer("next", new RemoteListener());
		next.Join();
		next.SendMessageToAll(true, Encoding.UTF8.GetBytes(Message("Ben", "Next", 40, 0, 0, 0, 1, 0, 2, 1, 0, 0, 0, 0, 0)));
		Engine.Run(2f);
		Assert.Equal("Ben(Clone)", State.OpponentPlayerGO.name);
	}

	[Fact]
	public void WithoutASignInNoRoomIsJoined()
	{
		// With no player identity the sign-in fails. GplayName stays empty and the later quick
		// match never reports a connection, even though a rival joins.
		SignIn(null);
		BuildMatch();
		Assert.Equal("", ObscuredPrefs.GetString("GplayName"));
		MultiStart.StartQuickmatch();
		new RemotePlayer("rival", new RemoteListener()).Join();
		Assert.False(MultiplayerController.Instance.ConnectedBool);
		Assert.Equal("Not Connected", MultiplayerController.Instance.StatusString);
	}

	[Fact]
	public void WithoutAConnectionARandomCardBecomesARivalThatScores()
	{
		BuildMatch();
		// Back on the game-mode screen no rival starts; a new search waits its full 15 s.
		Engine.Run(10f);
		Matchmaker.OpponendNotFound();
		Engine.Run(16f);
		Assert.Equal("", Matchmaker.GetRndOpponend);
		Matchmaker.BeginnSearching();
		// Seeding Unity's random generator makes the randomly chosen rival card repeatable from
		// run to run.
		UnityEngine.Random.InitState(3);
		// At 14.9 s no rival is chosen yet. After another 1.7 s one must be, which brackets the
		// search timeout just past 15 s.
		Engine.Run(14.9f);
		Assert.Equal("", Matchmaker.GetRndOpponend);
		Engine.Run(1.7f);
		GameObject rivalCard = (GameObject)Resources.Load("PlayerPrefabs/" + Matchmaker.GetRndOpponend);
		PlayerInfo info = rivalCard.GetComponent<PlayerInfo>();
		float interval = Logic.GetComponent<MultiplayerAI>().IntervallF;
		// The AI's scoring interval depends on the card's rarity: common 3.25 s, rare 3 s, epic
		// 2.75 s, anything else 2.5 s. The defender's aggression is the card's DefenseF truncated
		// to an int.
		Assert.Equal(info.CommonBool ? 3.25f : info.RareBool ? 3f : info.EpicBool ? 2.75f : 2.5f, interval);
		Assert.Equal((int)info.DefenseF, Matchmaker.defenderScript.AgressionInt);
		Assert.False(State.MultiplayerMatchBool);
		Assert.Equal(info.CardSprite, Matchmaker.OpponendCardGO.GetComponent<Image>().sprite);
		Assert.True(Matchmaker.OfflineStart.GetComponent<ShowGameObject>().ShowGO.activeSelf);
		Assert.Equal(Matchmaker.GetRndOpponend + "(Clone)", State.OpponentPlayerGO.name);
		// Over two intervals the offline rival scores twice at 25 points each, so the display
		// shows 50 with 2 hits. Once ENDOFGAME is set, further intervals add nothing.
		Engine.Run(interval * 2);
		Assert.Equal("50", Opponent.Player2_Score_Text.text);
		Assert.Equal(2, Board.HitShotsInt_Player2);
		State.ENDOFGAME = true;
		Engine.Run(interval * 2);
		Assert.Equal("50", Opponent.Player2_Score_Text.text);

		// An offline rematch starts a new offline match, whose rival counts from 0.
		Logic.GetComponent<StartMultiPlayerGame>().AnimatorGO.GetComponent<Animator>().Play("Idle");
		// Before the rematch the start animator is reset to Idle, so the later "MatchStart" check
		// shows that the rematch really replayed it. A score of 25 after 1.5 s plus one interval
		// shows that the rival's count started again from 0.
		MultiStart.StartRematch();
		Engine.Run(1.5f + interval);
		Assert.Equal("25", Opponent.Player2_Score_Text.text);
		Assert.Equal("MatchStart", Logic.GetComponent<StartMultiPlayerGame>().AnimatorGO.GetComponent<Animator>().CurrentState);

		// A new search after the offline match falls back to a new rival again.
		Matchmaker.OpponendNotFound();
		// The offline start panel is hidden first, so seeing it active again after 16.6 s proves
		// that the new search picked a fresh rival.
		Matchmaker.OfflineStart.GetComponent<ShowGameObject>().ShowGO.SetActive(false);
		Matchmaker.BeginnSearching();
		Engine.Run(16.6f);
		Assert.True(Matchmaker.OfflineStart.GetComponent<ShowGameObject>().ShowGO.activeSelf);
	}

	[Fact]
	public void TheResultsBoardShowsBothTotalsAndPaysAWinOnce()
	{
		BuildMatch();
		// A starting balance of 100 lets the payout be read off as a difference. CH_T_Play 1
		// together with tournament 2 steers the win into the TournamentStage2 and TournamentWins2
		// keys.
		ObscuredPrefs.SetInt("Gold", 100);
		ObscuredPrefs.SetInt("CH_T_Play", 1);
		ObscuredPrefs.SetInt("GetLastSelectedTournament", 2);
		Kick(Goal);
		// A kick at a collider that is not the goal counts as a shot without a hit. That gives 5
		// shots and 4 hits, so the board shows 4 / 5 = 80 percent and 150 points.
		Kick(new GameObject("Wall").AddComponent<Collider>());
		for (int i = 0; i < 3; i++) Kick(Goal);
		Assert.Equal(2, State.MultiPlayer);
		// The opponent's totals are injected directly. The board must show 50 points, 5 shots, 2
		// hits and 40 percent, which is 2 / 5.
		Opponent.UpdateScore2(2, 5, 2, 1, 0, 1);
		Shooter.SendAnimationWinBoard();
		Assert.True(State.ENDOFGAME);
		Engine.Run(1.5f);
		Assert.Equal(new[] { "150", "5", "4", "80" }, new[] { Board.TotalPointsText_Player1, Board.TotalShotsText_Player1, Board.TotalHitsText_Player1, Board.PercentageText_Player1 }.Select(t => t.text));
		Assert.Equal(new[] { "50", "5", "2", "40" }, new[] { Board.TotalPointsText_Player2, Board.TotalShotsText_Player2, Board.TotalHitsText_Player2, Board.PercentageText_Player2 }.Select(t => t.text));
		// The win pays 25 gold, so 100 becomes 125. It also counts one multiplayer win and adds
		// one Pack2 shown with the rare bag sprite, and the matchmaker is switched off.
		Assert.Equal("25", Board.GoldText.text);
		Assert.Equal(125, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal(1, ObscuredPrefs.GetInt("MultiPlayerWins"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Pack2"));
		Assert.Equal(Board.RareSprite, Board.BagImg.sprite);
		Assert.Equal(1, ObscuredPrefs.GetInt("TournamentStage2"));
		Assert.Equal(1, ObscuredPrefs.GetInt("TournamentWins2"));
		Assert.Equal(5, Board.GetComponent<AudioSource>().Played.Count);
		Assert.False(Matchmaker.enabled);

		// Starting the same board again must not pay a second time; gold stays at 125. No
		// full-screen ad is requested on this board.
		Board.StartWinBoard();
		Engine.Run(1.5f);
		Assert.Equal(125, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal(0, Board.CommercialGO.GetComponent<IngameCommercials>().FullScreenRequests);
	}

	/// <summary>
	/// Builds a fresh results board with the given player and opponent totals, wires it to the
	/// matchmaker's object and runs it for 1.5 s. Each call counts as one more board shown, which
	/// the ad-frequency test depends on.
	/// </summary>
	MultiPlayer_winBoard NextBoard(int score, int opponentScore)
	{
		MultiPlayer_winBoard board = WinBoard();
		board.MultiPlayerGO = Matchmaker.gameObject;
		board.TotalScoreInt2 = score;
		board.TotalScoreInt_Player22 = opponentScore;
		board.StartWinBoard();
		Engine.Run(1.5f);
		return board;
	}

	[Fact]
	public void ALossAndATieAreCountedAndEverySecondBoardRequestsAnAd()
	{
		BuildMatch();
		ObscuredPrefs.SetInt("CH_T_Play", 2);
		ObscuredPrefs.SetInt("GetLastSelectedChallange", 4);
		// A 25 to 75 loss pays 0 gold and counts one loss. Because CH_T_Play is 2, the result goes
		// to challenge 4's keys instead of the tournament's. With no hits, the percentage is "0".
		MultiPlayer_winBoard lost = NextBoard(25, 75);
		Assert.Equal("0", lost.GoldText.text);
		Assert.Equal(1, ObscuredPrefs.GetInt("Multiplayerlooses"));
		Assert.Equal(1, ObscuredPrefs.GetInt("ChallangeStage4"));
		Assert.Equal(2, ObscuredPrefs.GetInt("ChallangeResults1"));
		Assert.Equal(0, lost.CommercialGO.GetComponent<IngameCommercials>().FullScreenRequests);
		Assert.Equal("0", lost.PercentageText_Player1.text);

		// A 50 to 50 tie pays 10 gold and is counted in MultiPlayerWins. As the second board
		// shown, it is the first to request a full-screen ad.
		MultiPlayer_winBoard tie = NextBoard(50, 50);
		Assert.Equal("10", tie.GoldText.text);
		Assert.Equal(10, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal(1, ObscuredPrefs.GetInt("MultiPlayerWins"));
		Assert.Equal(1, tie.CommercialGO.GetComponent<IngameCommercials>().FullScreenRequests);
	}

	[Fact]
	public void TheEntryFeeStepsThroughItsTiersAndARematchNeedsEnoughGold()
	{
		// Activating the modes screen sets the first entry-fee tier, 5. Stepping left from the
		// first tier stays at 5.
		MultiPlayer_Modes modes = Make<MultiPlayer_Modes>();
		modes.gameObject.SetActive(true);
		Engine.Step();
		Assert.Equal(5, ObscuredPrefs.GetInt("EntyFee"));
		modes.Game_Mode_Left();
		Assert.Equal(5, ObscuredPrefs.GetInt("EntyFee"));
		modes.Game_Mode_Right();
		Assert.Equal(25, ObscuredPrefs.GetInt("EntyFee"));
		// Four steps right from 5 reach 250, with the first step giving 25. One step back left
		// from 250 gives 100.
		modes.Game_Mode_Right();
		modes.Game_Mode_Right();
		modes.Game_Mode_Right();
		Assert.Equal(250, ObscuredPrefs.GetInt("EntyFee"));
		modes.Game_Mode_Left();
		Assert.Equal(100, modes.EntyFeeInt);

		BuildMatch();
		// With 90 gold, below the fee of 100 chosen above, a restart shows the not-enough-gold
		// panel, plays one sound and keeps the matchmaker off. At 100 gold it starts the rematch
		// and RematchInt becomes 1.
		ObscuredPrefs.SetInt("Gold", 90);
		Matchmaker.enabled = false;
		MultiStart.RestartGame();
		Assert.True(MultiStart.NotEnoughGOldGO.activeSelf);
		Assert.Single(MultiStart.GetComponent<AudioSource>().Played);
		Assert.False(Matchmaker.enabled);
		ObscuredPrefs.SetInt("Gold", 100);
		MultiStart.RestartGame();
		Assert.True(Matchmaker.enabled);
		Assert.Equal(1, Matchmaker.RematchInt);
	}

	[Fact]
	public void ARematchResetsTheScoresAndRestartsTheMatch()
	{
		BuildMatch();
		ObscuredPrefs.SetInt("Gold", 100);
		// The player's own character is set to "Eli" and its prefab created beforehand. The later
		// check that exactly one "Eli(Clone)" exists shows that a rematch reuses this opponent
		// instead of duplicating it.
		Matchmaker.My_CharacterString = "Eli";
		State.CreatePrefabs("Eli", 2);
		Kick(Goal);
		Kick(Goal);
		State.RandomInteger = 4;
		Opponent.UpdateScore2(1, 5, 1, 1, 0, 1);
		Matchmaker.TotalShoots = 5;
		Shooter.SendAnimationWinBoard();
		Engine.Run(1.5f);
		Assert.Equal(125, ObscuredPrefs.GetInt("Gold"));
		// StartRematch is called twice on purpose. The scores, shot counters, ENDOFGAME,
		// TotalShoots and RandomInteger must all be back to zero, and MultiPlayer back to 1.
		MultiStart.StartRematch();
		MultiStart.StartRematch();
		Assert.Equal(0, State.RandomInteger);
		// The results board is still visible at 1.45 s and hidden by 1.55 s, which pins when the
		// rematch takes it down.
		Engine.Run(1.45f);
		Assert.True(Board.gameObject.activeSelf);
		Engine.Run(0.1f);
		Assert.False(Board.gameObject.activeSelf);
		Assert.False(MultiStart.IngameBorderGO.activeSelf);
		Assert.Equal(0, State.NewScoreInt + State.ScoreInt + State.TotalShootsStarted + State.MultiplierCounter);
		Assert.Equal(1, State.MultiPlayer);
		Assert.False(State.ENDOFGAME);
		Assert.Equal("0", Opponent.Player2_Score_Text.text);
		Assert.Equal(0, Matchmaker.TotalShoots);
		Assert.Equal(3, Matchmaker.StartDelayF);
		Engine.Run(1.6f);
		Assert.Equal("Eli(Clone)", State.OpponentPlayerGO.name);
		Assert.Equal(1, Engine.Behaviours<PlayerInfo>().Count(p => p.gameObject.name == "Eli(Clone)"));

		// The rematch's board counts and pays its own match, once.
		Kick(Goal);
		// The rematch's single goal makes the board show 25 points, not the earlier match's total.
		// Running the board twice raises gold only once, from 125 to 150.
		Shooter.SendAnimationWinBoard();
		Engine.Run(1.5f);
		Assert.Equal("25", Board.TotalPointsText_Player1.text);
		Board.StartWinBoard();
		Engine.Run(1.5f);
		Assert.Equal(150, ObscuredPrefs.GetInt("Gold"));
	}

	[Fact]
	public void TheLeaderboardListsTheTopScoresAndOpensPlayGames()
	{
		SignIn("Tester");
		// Three scores are posted, but the board has only two lines. The top two must be listed in
		// descending order, formatted "rank. name score", and the 300 score must be left out.
		PlayGamesPlatform.Instance.PostScore(GPGSIds.leaderboard_multiplayer_highscore, "Ann", 900);
		PlayGamesPlatform.Instance.PostScore(GPGSIds.leaderboard_multiplayer_highscore, "Bo", 1200);
		PlayGamesPlatform.Instance.PostScore(GPGSIds.leaderboard_multiplayer_highscore, "Cy", 300);
		leaderBordScript board = Make<leaderBordScript>();
		board.LeaderBoardListGOs.AddRange(Objects(2, "Line"));
		board.LeaderBoardListGOs.ForEach(line => line.AddComponent<Text>());
		board.gameObject.SetActive(true);
		Engine.Step();
		Assert.Equal("1. Bo 1200", board.LeaderBoardListGOs[0].GetComponent<Text>().text);
		Assert.Equal("2. Ann 900", board.LeaderBoardListGOs[1].GetComponent<Text>().text);
		// Opening the leaderboard must ask Play Games to open exactly the multiplayer highscore
		// board.
		board.ShowLeaderBoard();
		Assert.Equal(new[] { GPGSIds.leaderboard_multiplayer_highscore }, PlayGamesPlatform.Instance.OpenedLeaderboards);
	}

	[Fact]
	public void QuittingSignsOutAndFreezesARunningMatch()
	{
		OnlineMatch();
		Engine.Run(0.35f);
		// After this message the match counts as playing. That is the state in which quitting must
		// also freeze the game.
		rival.SendMessageToAll(true, Encoding.UTF8.GetBytes(Message("Eli", "Rival", 55, 0, 0, 0, 1, 0, 5, 1, 0, 0, 0, 0, 0)));
		Engine.Run(0.35f);
		Assert.True(Matchmaker.WasPlaying);
		new GameObject("Quit").AddComponent<QuitGame>();
		// On quit the player must be signed out of Play Games, timeScale must drop to 0, the
		// disconnect border must show and NoMoreUpdate2 must be set.
		Engine.Quit();
		Assert.False(PlayGamesPlatform.Instance.localUser.authenticated);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Matchmaker.ShowDiscoonectBorderGO.activeSelf);
		Assert.True(Matchmaker.NoMoreUpdate2);
	}
}

/*
 * Tournament screen tests. Tournaments() builds three tournaments, each with info, unlock and
 * image objects, a seven-stage progress bar with win and loss markers, and entry fees and prize
 * ladders, then starts the screen with one step. Tests drive selection, the paid start, simulated
 * wins and losses, and ResetCurrentTournament. They check the gems spent, the stage marks and bar
 * colours shown, and that a prize is paid only when the run is collected.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TournamentTests : SceneTest
{
	Tournament Tournaments()
	{
		Tournament tournament = Make<Tournament>();
		tournament.TournamentList.AddRange(Objects(3, "Tournament"));
		tournament.TournamentList.ForEach(t => t.AddComponent<Animator>());
		tournament.TournamentInfoText.AddRange(With<Text>(Objects(3, "Info")));
		tournament.UnlockLevelText.AddRange(With<Text>(Objects(3, "Unlock")));
		tournament.TournamentList_2.AddRange(Objects(3, "TournamentImage"));
		tournament.TournamentList_2.ForEach(t => t.AddComponent<Image>());
		tournament.ProgressBar.AddRange(With<Image>(Objects(7, "Bar")));
		tournament.WinningStrike.AddRange(Objects(7, "Win"));
		tournament.LoosingStrike_X.AddRange(Objects(7, "Loss"));
		tournament.WinningStrike.Concat(tournament.LoosingStrike_X).ToList().ForEach(s => s.SetActive(false));
		// Fees and Prices are indexed by tournament number 1..3, and fees are taken from Gems.
		// Each Prices_Progress list gives the prize after each of up to seven wins.
		tournament.GoldEntryFeeInt.AddRange(new[] { 0, 10, 20, 30 });
		tournament.Prices.AddRange(new[] { 0, 100, 200, 300 });
		tournament.Prices_Progress1.AddRange(new[] { 10, 20, 40, 80, 160, 320, 640 });
		tournament.Prices_Progress2.AddRange(new[] { 20, 40, 80, 160, 320, 640, 1280 });
		tournament.Prices_Progress3.AddRange(new[] { 30, 60, 120, 240, 480, 960, 1920 });
		tournament.TournamentBtnGO.AddComponent<Image>();
		tournament.ChallangesBtnGO.AddComponent<Image>();
		tournament.GoldGo.AddComponent<Text>();
		// With StepsInt 4, the gold label counts toward the new total over several steps instead
		// of jumping.
		tournament.GoldGo.AddComponent<GoldCoinsAnimation>().StepsInt = 4;
		tournament.InfoGO.SetActive(false);
		tournament.EndOfTournamentBorderGO.SetActive(false);
		tournament.gameObject.SetActive(true);
		Engine.Step();
		return tournament;
	}

	[Fact]
	public void ATournamentIsLockedByLevelPaidInGemsAndPaysItsPrizeAtALossAfterTwoWins()
	{
		ObscuredPrefs.SetInt("Level", 5);
		ObscuredPrefs.SetInt("Gems", 15);
		ObscuredPrefs.SetInt("Gold", 100);
		Tournament tournament = Tournaments();
		// Level 5 unlocks tournament 1 but not tournament 2, which needs level 6; the selection
		// defaults to 1.
		Assert.False(tournament.UnlockLevelText[0].gameObject.activeSelf);
		Assert.True(tournament.UnlockLevelText[1].gameObject.activeSelf);
		Assert.False(tournament.InfoGO.activeSelf);
		Assert.Equal(1, ObscuredPrefs.GetInt("GetLastSelectedTournament"));

		// Selecting a locked tournament shows its requirement and plays one sound. Starting it is
		// refused and no gems are spent.
		tournament.SelectTournamentEvent(2);
		Assert.Equal("YOU NEED LEVEL 6", tournament.Info_Text.text);
		Assert.Single(tournament.AudioS.Played);
		tournament.StartTournament_Click_Button();
		Assert.Equal("YOUR LEVEL IS TO LOW", tournament.Info_Text.text);
		Assert.Equal(15, ObscuredPrefs.GetInt("Gems"));

		tournament.SelectTournamentEvent(1);
		tournament.SelectTournament();
		// The fee of 10 leaves 15 − 10 = 5 gems, shown in GlobalGoldText. TournamentStarted1 is
		// set and the first prize of 10 is shown.
		tournament.StartTournament_Click_Button();
		Assert.Equal(5, ObscuredPrefs.GetInt("Gems"));
		Assert.Equal("5", tournament.GlobalGoldText.text);
		Assert.Equal(1, ObscuredPrefs.GetInt("TournamentStarted1"));
		Assert.True(tournament.TournamentPanel_In_ProgressGO.activeSelf);
		Assert.False(tournament.TournamentStartPanelGO.activeSelf);
		Assert.Equal("Urban Tour", tournament.TournamentsText.text);
		Assert.Equal("10", tournament.In_Progress_Price_Text.text);

		// Three wins light markers 0–2 and raise the prize to the third rung, 40.
		tournament.WinAMatch_Simulate();
		tournament.WinAMatch_Simulate();
		tournament.WinAMatch_Simulate();
		Assert.Equal(new[] { true, true, true, false }, tournament.WinningStrike.Take(4).Select(w => w.activeSelf));
		Assert.Equal("40", tournament.PrizeCurrent_Progress_text.text);
		// A loss at stage four marks X[3] and ends the run: bars 0–2 turn green, bar 3 red, and
		// later bars transparent.
		tournament.LooseAMatch_Sim();
		Assert.True(tournament.LoosingStrike_X[3].activeSelf);
		Assert.True(tournament.EndOfTournamentBorderGO.activeSelf);
		Assert.Equal(Color.green, tournament.ProgressBar[2].color);
		Assert.Equal(Color.red, tournament.ProgressBar[3].color);
		Assert.Equal(new Color(0, 0, 0, 0), tournament.ProgressBar[4].color);

		// Reopening the screen pays nothing; collecting the run pays its prize once.
		tournament = Tournaments();
		Assert.True(tournament.EndOfTournamentBorderGO.activeSelf);
		Assert.Equal(100, ObscuredPrefs.GetInt("Gold"));
		// Collecting pays 100 + 40 = 140 gold, resets stage and selection to 0 and clears the
		// markers. The label starts at 110 and reaches 140 after four steps.
		tournament.ResetCurrentTournament();
		Assert.Equal(140, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal(0, ObscuredPrefs.GetInt("TournamentStage1"));
		Assert.Equal(0, ObscuredPrefs.GetInt("GetLastSelectedTournament"));
		Assert.False(tournament.WinningStrike[0].activeSelf || tournament.LoosingStrike_X[3].activeSelf);
		Assert.True(tournament.TournamentStartPanelGO.activeSelf);
		Assert.False(tournament.EndOfTournamentBorderGO.activeSelf);
		Text gold = tournament.GoldGo.GetComponent<Text>();
		Assert.Equal("110", gold.text);
		Engine.Step(4);
		Assert.Equal("140", gold.text);
	}

	[Fact]
	public void SixWinsPayTheLastPrizeOnceAndALossAfterOneWinPaysNothing()
	{
		// Level 8 unlocks tournament 3, and the saved selection 3 starts directly: 100 − 30 leaves
		// 70 gems.
		ObscuredPrefs.SetInt("Level", 8);
		ObscuredPrefs.SetInt("Gems", 100);
		ObscuredPrefs.SetInt("Gold", 0);
		ObscuredPrefs.SetInt("GetLastSelectedTournament", 3);
		Tournament tournament = Tournaments();
		tournament.StartTournament_Click_Button();
		Assert.Equal(70, ObscuredPrefs.GetInt("Gems"));
		Assert.Equal("World Tour", tournament.TournamentsText.text);
		// Six wins end the run with all seven bars green and the sixth rung, 960, paid once on
		// collection.
		for (int i = 0; i < 6; i++) tournament.WinAMatch_Simulate();
		Assert.True(tournament.EndOfTournamentBorderGO.activeSelf);
		Assert.Equal("960", tournament.PriceText_End.text);
		Assert.All(tournament.ProgressBar, bar => Assert.Equal(Color.green, bar.color));
		tournament.ResetCurrentTournament();
		Assert.Equal(960, ObscuredPrefs.GetInt("Gold"));

		// Collecting after one win pays nothing, and neither does a loss after one win, which
		// turns bar 1 red.
		tournament.SelectTournamentEvent(2);
		tournament.StartTournament_Click_Button();
		tournament.WinAMatch_Simulate();
		tournament.ResetCurrentTournament();
		Assert.Equal(960, ObscuredPrefs.GetInt("Gold"));
		tournament.SelectTournamentEvent(2);
		tournament.StartTournament_Click_Button();
		tournament.WinAMatch_Simulate();
		tournament.LooseAMatch_Sim();
		Assert.Equal(960, ObscuredPrefs.GetInt("Gold"));
		Assert.Equal(Color.red, tournament.ProgressBar[1].color);
	}
}

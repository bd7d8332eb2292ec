using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// The Play Games login object (named GPlay_Login): signs in silently on start, lists the top
/// multiplayer scores in the leaderboard panel and opens Play Games' leaderboard.
/// </summary>
public class Ingame_Login : MonoBehaviour
{
	public GameObject LeaderboardGO;

	void Start()
	{
		MultiplayerController.Instance.TrySilentSignIn();
	}

	/// <summary>
	/// Writes one score a line, "rank. name score", into the panel's texts, best first.
	/// </summary>
	public void DoLoadLeaderboard()
	{
		MultiplayerController.Instance.TrySilentSignIn();
		var ListGOs = LeaderboardGO.GetComponent<leaderBordScript>().LeaderBoardListGOs;
		PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_multiplayer_highscore, LeaderboardStart.TopScores, ListGOs.Count,
			LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) =>
		{
			string[] UserIDs = new string[data.Scores.Length];
			for (int i = 0; i < data.Scores.Length; i++)
			{
				UserIDs[i] = data.Scores[i].userID;
			}
			PlayGamesPlatform.Instance.LoadUsers(UserIDs, (IUserProfile[] users) =>
			{
				for (int i = 0; i < data.Scores.Length; i++)
				{
					string UserName = data.Scores[i].userID;
					foreach (IUserProfile user in users)
					{
						if (user.id == data.Scores[i].userID)
						{
							UserName = user.userName;
						}
					}
					ListGOs[i].GetComponent<Text>().text = data.Scores[i].rank + ". " + UserName + " " + data.Scores[i].value;
				}
			});
		});
	}

	public void ShowLeaderBoard()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_multiplayer_highscore);
	}
}

// Stand-in for the Google Play Games plugin (GooglePlayGames): sign-in, real-time rooms and
// leaderboards, kept in this process. Sign-in succeeds as the local player named by the setting
// PLAY_GAMES_PLAYER and fails when it is not set. The other room participant and the other
// players' scores are brought by the host (RemotePlayer, PostScore).
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public static PlayGamesPlatform Activate() { return Instance; }

		internal readonly Dictionary<string, string> userNames = new Dictionary<string, string>();
		readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
		/// <summary>The leaderboards whose UI was opened, in order.</summary>
		public readonly List<string> OpenedLeaderboards = new List<string>();
		public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();
		public RealTimeMultiplayerClient RealTime { get; } = new RealTimeMultiplayerClient();

		internal static void ResetStandIn() { instance = null; }

		/// <summary>
		/// silent is ignored, and this stub never shows a sign-in UI, whereas the plugin shows one
		/// unless silent is set.
		/// </summary>
		public void Authenticate(Action<bool> callback, bool silent) { localUser.Authenticate(callback); }
		public void SignOut() { localUser.authenticated = false; Debug.Log("Play Games: signed out"); }

		/// <summary>Host side: another player's score on a leaderboard.</summary>
		public void PostScore(string leaderboardId, string userName, long score)
		{
			userNames["player-" + userName] = userName;
			if (!boards.ContainsKey(leaderboardId)) boards[leaderboardId] = new Dictionary<string, long>();
			boards[leaderboardId]["player-" + userName] = score;
		}

		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			// start, collection and timeSpan are ignored here, so rows always come from the top of
			// the single stored board, unlike the plugin, which honours them.
			Dictionary<string, long> board = boards.TryGetValue(leaderboardId, out board) ? board : new Dictionary<string, long>();
			IScore[] scores = board.OrderByDescending(s => s.Value).Take(rowCount)
				.Select((s, i) => (IScore)new Score { userID = s.Key, value = s.Value, rank = i + 1 }).ToArray();
			callback(new LeaderboardScoreData { Valid = localUser.authenticated, Scores = localUser.authenticated ? scores : new IScore[0] });
		}

		public void LoadUsers(string[] userIds, Action<IUserProfile[]> callback)
		{
			callback(userIds.Where(userNames.ContainsKey).Select(id => (IUserProfile)new PlayGamesUserProfile(userNames[id], id)).ToArray());
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			// Only records and logs the id; no leaderboard UI opens, unlike the plugin.
			OpenedLeaderboards.Add(leaderboardId);
			Debug.Log("Play Games: leaderboard UI " + leaderboardId);
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
			public int rank { get; set; }
		}
	}

	public class PlayGamesUserProfile : IUserProfile
	{
		public PlayGamesUserProfile(string userName, string id) { this.userName = userName; this.id = id; }
		public string userName { get; internal set; }
		public string id { get; internal set; }
	}

	public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
	{
		public PlayGamesLocalUser() : base("", "") { }
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			string player = Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER");
			authenticated = !string.IsNullOrEmpty(player);
			if (authenticated)
			{
				userName = player;
				id = "player-" + player;
				PlayGamesPlatform.Instance.userNames[id] = player;
			}
			callback(authenticated);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores, PlayerCentered }
	public enum LeaderboardCollection { Public, Social }
	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

	public class LeaderboardScoreData
	{
		public bool Valid;
		public IScore[] Scores;
	}
}

/// <summary>
/// Holds named string constants, so other code can refer to each identifier by name rather than
/// repeating its literal text.
/// </summary>
public static class GPGSIds {

    /// <summary>
    /// Each value is const, so it is copied into any code that uses it; after a change, that code
    /// must be rebuilt too.
    /// </summary>
    public const string achievement_win_10_games = "YOUR_ACHIEVEMENT_WIN_10_GAMES_ID";

    public const string achievement_collect_rares = "YOUR_ACHIEVEMENT_COLLECT_RARES_ID";

    public const string achievement_win_5_games = "YOUR_ACHIEVEMENT_WIN_5_GAMES_ID";

    public const string leaderboard_multiplayer_highscore = "YOUR_LEADERBOARD_MULTIPLAYER_HIGHSCORE_ID";

    public const string achievement_win_20_games = "YOUR_ACHIEVEMENT_WIN_20_GAMES_ID";

    public const string achievement_collect_commons = "YOUR_ACHIEVEMENT_COLLECT_COMMONS_ID";
}

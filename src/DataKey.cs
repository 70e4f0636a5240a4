//the keys of the saved data
public static class DataKey
{
    public const string ALL_COIN_AMOUNT = "all_coin_amount";
    public const string HEALTH = "health";
    public const string MANA = "mana";
    public const string BOLT_LEVEL = "bolt_level";
    public const string SPECIAL_BOLT_LEVEL = "special_bolt_level";

    /// <summary>
    /// Each of these keys appends the level number to its own prefix, so level 3 gives
    /// coin_amount_3, and keys of different kinds and levels stay apart.
    /// </summary>
    public static string GetCoinAmountKey(int level)
    {
        return "coin_amount_" + level;
    }

    public static string GetMissionStateKey(int level)
    {
        return "mission_state_" + level;
    }

    public static string GetAchievementKey(int level)
    {
        return "achievement_mission_" + level;
    }

    public static string GetLeaderboardKey(int level)
    {
        return "leaderboard_mission_" + level;
    }
}

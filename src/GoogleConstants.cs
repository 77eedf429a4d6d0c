/// <summary>
/// Achievement ids by hand label, read by name in Achievements.Complete. Each id is its own name
/// until the ids from the Play console are filled in.
/// </summary>
public static class GoogleConstants
{
    public const string achievement_ace_high = "achievement_ace_high";
    public const string achievement_pair = "achievement_pair";
    public const string achievement_two_pair = "achievement_two_pair";
    public const string achievement_three_of_a_kind = "achievement_three_of_a_kind";
    public const string achievement_straight = "achievement_straight";
    public const string achievement_flush = "achievement_flush";
    public const string achievement_full_house = "achievement_full_house";
    public const string achievement_four_of_a_kind = "achievement_four_of_a_kind";
    public const string achievement_straight_flush = "achievement_straight_flush";
    public const string achievement_five_of_a_kind = "achievement_five_of_a_kind";
}

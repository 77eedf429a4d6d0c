using UnityEngine;

public static class PokerPlayGames
{
    /// <summary>
    /// Whether the Play Games user is signed in.
    /// </summary>
    public static bool Authed
    {
        get
        {
            return Social.localUser.authenticated;
        }
    }
}

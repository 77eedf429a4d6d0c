/*
 * Connects to Google Play Games and reports achievement progress, keeping an auto-connect flag and
 * per-achievement progress in PlayerPrefs. Init activates the platform and starts sign-in. The
 * sign-in callback sets the flag whatever the result, and on success loads achievements. Complete
 * turns a hand label into a GoogleConstants field name, reads the achievement id from that field,
 * adds 10 percent to the stored progress and reports the capped value.
 */
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System.Reflection;
using UnityEngine;

public static class Achievements
{

    public static bool HasAutoconnected
    {
        get
        {
            return PlayerPrefs.GetInt("HasAutoconnected", 0) != 0;
        }
        set
        {
            PlayerPrefs.SetInt("HasAutoconnected", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Progress is stored under the achievement id with a "progress_" prefix, and an unknown id
    /// reads as 0.
    /// </summary>
    private static int GetProgress(string key)
    {
        return PlayerPrefs.GetInt("progress_" + key, 0);
    }

    private static void SetProgress(string key, int progress)
    {
        PlayerPrefs.SetInt("progress_" + key, progress);
    }

    /// <summary>
    /// Sign-in runs when PokerPlayGames.Authed is set, or else on the first launch ever.
    /// </summary>
    public static void Init()
    {
        PlayGamesPlatform.Activate();
        if (PokerPlayGames.Authed)
        {
            Authenticate();
        }
        else if (!HasAutoconnected)
        {
            Authenticate();
        }
    }

    public static void Authenticate()
    {
        Social.localUser.Authenticate((bool result) =>
        {
            // Set even when sign-in fails, so the first-launch automatic attempt happens only
            // once.
            HasAutoconnected = true;

            if (result)
            {
                Debug.LogWarningFormat("localUser.Authenticate: {0}", result);
                Social.LoadAchievements(achievements =>
                {
                }
                );
            }
        });

    }

    public static void Complete(string id)
    {
     
        try
        {
            // For example, "Two Pair" becomes "two_pair", which is looked up as the static field
            // "achievement_two_pair".
            string key = id.ToLower().Replace(' ', '_');
            FieldInfo info = typeof(GoogleConstants).GetField("achievement_" + key);
            // Type.GetField returns null for a missing field, so this throws and the catch below
            // logs the label instead.
            key = (string) info.GetValue(null);

            Debug.LogFormat("Achievement Key: {0}", key);

            int progress = GetProgress(key);
            // Each call adds 10, so ten completions of the same hand reach the 100 cap.
            progress += 10;

            if (progress > 100)
            {
                progress = 100;
            }

            SetProgress(key, progress);
            Debug.LogFormat("Achievement {0} : {1}%" , key, progress);
            Social.ReportProgress(key, progress, result => { });
        }
        catch (Exception)
        {
            Fabric.Crashlytics.Crashlytics.Log(string.Format("Failed to complete achievement: {0}", id));
        }
    }
}

using System;
using UnityEngine;

/// <summary>
/// The best score and best level, kept in PlayerPrefs under keys that carry scoreVersion, so a new
/// version starts the records afresh.
/// </summary>
[Serializable]
public class SimpleScores
{
    public static int scoreVersion = 1;

    public delegate void ScoreUpdate(SimpleScores scores, string key);

    /// <summary>
    /// Raised with "high_score" or "high_level" when a new best is stored.
    /// </summary>
    [NonSerialized]
    public ScoreUpdate OnScoreUpdate;

    private static string Key(string name)
    {
        return string.Format("{0}_v{1}", name, scoreVersion);
    }

    public static int GetHighScore()
    {
        return PlayerPrefs.GetInt(Key("high_score"), new PlayerData().HighScore);
    }

    public static int GetHighLevel()
    {
        return PlayerPrefs.GetInt(Key("high_level"), new PlayerData().Level);
    }

    public int HighScore
    {
        get
        {
            return GetHighScore();
        }
    }

    public void RegisterScore(int score)
    {
        if (score > GetHighScore())
        {
            Store("high_score", score);
        }
    }

    public void RegisterLevel(int level)
    {
        if (level > GetHighLevel())
        {
            Store("high_level", level);
        }
    }

    private void Store(string name, int value)
    {
        PlayerPrefs.SetInt(Key(name), value);
        if (OnScoreUpdate != null)
        {
            OnScoreUpdate(this, name);
        }
    }
}

using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Keeps one game in progress, its score and its deck, in PlayerPrefs.
/// </summary>
public static class QuickSave
{
    private const string ScoreKey = "quicksave_score";
    private const string DeckKey = "quicksave_deck";

    public class Saved
    {
        public Score Score;
        public Deck Deck;
    }

    public static void Save(Score score, Deck deck)
    {
        PlayerPrefs.SetString(ScoreKey, Write(score));
        PlayerPrefs.SetString(DeckKey, Write(deck));
    }

    /// <summary>
    /// Null when no game is saved; with clear, the save is removed once read.
    /// </summary>
    public static Saved Load(bool clear)
    {
        if (!PlayerPrefs.HasKey(ScoreKey) || !PlayerPrefs.HasKey(DeckKey))
        {
            return null;
        }

        var saved = new Saved();
        saved.Score = (Score) Read(PlayerPrefs.GetString(ScoreKey));
        saved.Deck = (Deck) Read(PlayerPrefs.GetString(DeckKey));

        if (clear)
        {
            Clear();
        }

        return saved;
    }

    public static void Clear()
    {
        PlayerPrefs.DeleteKey(ScoreKey);
        PlayerPrefs.DeleteKey(DeckKey);
    }

    /// <summary>
    /// Records which screen is shown.
    /// </summary>
    public static void SetScreen(string name)
    {
        PlayerPrefs.SetString("screen", name);
    }

    private static string Write(object value)
    {
        using (var stream = new MemoryStream())
        {
            new BinaryFormatter().Serialize(stream, value);
            return Convert.ToBase64String(stream.ToArray());
        }
    }

    private static object Read(string text)
    {
        using (var stream = new MemoryStream(Convert.FromBase64String(text)))
        {
            return new BinaryFormatter().Deserialize(stream);
        }
    }
}

/*
 * Static state shared between the running Score and the screens that read it afterwards: the last
 * posted total, level and played hands.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GlobalScores
{
    public static int V_SCORES = 1;
    public static int LastScore = 0;
    public static int LastLevel = 0;
    public static List<ScoreObject> LatestScores = new List<ScoreObject>();
    
    public static bool IsNewHighScore
    {
        get
        {
            // True when the last score equals the stored high score, which includes the case where
            // the last score set that high score.
            return LastScore == SimpleScores.GetHighScore();
        }
    }

    public static bool IsNewHighLevel
    {
        get
        {
            return LastLevel == SimpleScores.GetHighLevel();
        }
    }
}

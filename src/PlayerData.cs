/*
 * Serializable record of a player's high score and level, with the level starting at 1.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{

    public int HighScore;
    public int Level = 1;

}

/*
 * Every frame, writes the stored high score to the attached Text, with thousands separators.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreText : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
        Text text = GetComponent<Text>();
        text.text = SimpleScores.GetHighScore().ToString("n0");
	}
}

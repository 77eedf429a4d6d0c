/*
 * Every frame, shows the stored highest level in the attached Text with thousands separators.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNum : MonoBehaviour
{
    public string Prefix = string.Empty;

	void Start()
	{
	}

	void Update()
	{
        int level = SimpleScores.GetHighLevel();

		string formatted = level.ToString("n0");

		// For example, the prefix "Level" and level 12 display "Level 12".
		if (Prefix.Length > 0)
			formatted = Prefix + " " + formatted;

        Text text = GetComponent<Text>();
		text.text = formatted;
	}
}

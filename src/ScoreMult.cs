using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the multiplier carried to the next hand, while it is above 1.
/// </summary>
public class ScoreMult : MonoBehaviour
{
	public Score score;

	void Update()
	{
		GetComponent<Text>().text = score != null && score.Mult > 1 ? "x" + score.Mult : string.Empty;
	}
}

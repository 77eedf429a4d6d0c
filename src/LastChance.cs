using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The banner shown while a last chance redraws the hand.
/// </summary>
public class LastChance : MonoBehaviour
{
	public Text Text;
	public float ShowTime = 1.5f;

	public void Play(ScoreObject match)
	{
		Text.text = "LAST CHANCE";
		GetComponent<Animator>().Play("Last Chance");
		Invoke("Hide", ShowTime);
	}

	void Hide()
	{
		Text.text = string.Empty;
	}
}

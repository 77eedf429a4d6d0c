using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Big words over the hand for a while: a high-value hand's name when one appears, or a last
/// chance's outcome.
/// </summary>
public class BigHandWords : MonoBehaviour
{
	public Text Text;
	public float ShowTime = 1.5f;

	private string shown;

	/// <summary>
	/// Shows the match's name when it is a high-value hand other than the one last seen.
	/// </summary>
	public bool NotifyMatch(ScoreObject match)
	{
		string hand = match != null && match.HandValue.HighValue ? match.Name : null;
		if (hand == shown)
			return false;

		shown = hand;
		if (hand == null)
			return false;

		Show(hand);
		return true;
	}

	public void MissedIt()
	{
		Show("Missed It");
	}

	public void PlayOn()
	{
		Show("Play On");
	}

	public void Reset()
	{
		shown = null;
	}

	void Show(string words)
	{
		Text.text = words.ToUpper();
		GetComponent<Animator>().Play("Big Words");
		Invoke("Hide", ShowTime);
	}

	void Hide()
	{
		Text.text = string.Empty;
	}
}

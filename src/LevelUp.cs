/*
 * Shows the reached level and plays the level-up animation, and Finish brings back the hand's
 * meter.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUp : MonoBehaviour
{

	public Text Text;
	public UIHand Hand;

	public void Show(int level)
	{
        Debug.Log("Level Up Show");
        Text.text = string.Format("Level {0}", level);
		GetComponent<Animator>().Play("Level Animation");
	}

	public void Finish()
	{
		Hand.Meter.Show();
	}
}

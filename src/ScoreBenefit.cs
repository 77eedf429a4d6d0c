/*
 * Shows a "+amount" bonus label. SetAmount stores a new amount and plays a slide-in animation when
 * the amount had been empty, or a slide-out animation otherwise. UpdateAmount writes the stored
 * amount to the Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBenefit : MonoBehaviour
{
    int? amount;
    
	void Start()
	{
        Text text = GetComponent<Text>();
        text.text = string.Empty;
	}

    public void SetAmount(int? amount)
    {
        int? oldVal = this.amount;
        // Two nulls compare equal, so clearing an already empty amount plays nothing.
        if (oldVal == amount)
        {
            return;
        }

        this.amount = amount;
        string state = string.Empty;

        if (oldVal == null)
            state = "Play Value Slide";
        else 
            state = "Play Value Slide Out";

        GetComponent<Animator>().Play(state, -1, 0.0f);

    }

    public void UpdateAmount()
    {
        Text text = GetComponent<Text>();

        if (amount != null)
        {
            text.text = "+" + amount;
        }
        else
        {
            text.text = string.Empty;
        }
    }
}

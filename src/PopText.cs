/*
 * Label that replays its spawn animation from the start each time its text changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopText : MonoBehaviour
{
	void Start()
	{
        Text text = GetComponent<Text>();
        text.text = string.Empty;
	}
	
    public void SetText(string text)
    {
        Text label = GetComponent<Text>();

        // Returns early when the text is unchanged, so the animation does not restart.
        if (label.text.Equals(text))
        {
            return;
        }

        label.text = text;
        GetComponent<Animator>().Play("Draw Cost Spawn", -1, 0.0f);
    }
}

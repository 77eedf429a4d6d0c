/*
 * Shows a text label with an entry or exit animation, and can move it by anchored position.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestMatch : MonoBehaviour 
{
    public void AnimateIn(string text)
    {
        Animator anim = GetComponent<Animator>();
        anim.Play("match_in");

        Text bestTxt = GetComponent<Text>();
        bestTxt.text = text;
    }

    public void AnimateOut()
    {
        Animator anim = GetComponent<Animator>();
        anim.Play("match_out");
    }

    void MoveGuiElement(Vector2 position)
    {
        RectTransform transform = GetComponent<RectTransform>();
        // Position is relative to the element's anchors.
        transform.anchoredPosition = position;
    }
}

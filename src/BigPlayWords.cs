/*
 * Fills two UI labels with words, either picked at random from two lists or passed in directly,
 * and keeps its object drawn above its siblings.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BigPlayWords : MonoBehaviour
{
    public Text Points;
    public List<string> TopWords;

    public Text Mult;
    public List<string> BottomWords;

    public void ShowSomeFuckingWords()
    {
        // Both lists must be nonempty; integer Random.Range excludes the upper bound, so every
        // index is valid.
        ShowTheseFuckingWords(
                TopWords[Random.Range(0, TopWords.Count)],
                BottomWords[Random.Range(0, BottomWords.Count)]
                );
    }

    public void ShowTheseFuckingWords(string top, string bottom = "")
    {
        // The top word goes to Mult and the bottom word to Points, both upper-cased.
        Mult.text = top.ToUpper();
        Points.text = bottom.ToUpper();
    }

    void Update()
    {
        // Doing this every frame keeps it drawn over siblings added later.
        transform.SetAsLastSibling();
    }
}

/*
 * Step-through menu of pages, also running in the editor. index picks the current page. Back on
 * the first page or Next on the last one hides the menu and resets index to 0, and any other step
 * plays the animation named for the new page. Every frame, Update shows only the image and text at
 * index, so texts must be at least as long as images.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[ExecuteInEditMode]
public class WTEMenu : MonoBehaviour
{
    public int index;
    public List<string> anims;
    public List<GameObject> images;
    public List<GameObject> texts;
    public Button back;
    public Button next;

    public void Back()
    {
        if (index == 0)
        {
            gameObject.SetActive(false);
            Reset();
        }
        else
        {
            index--;
            Run();
        }
    }

    public void Next()
    {
        if (index == images.Count - 1)
        {
            gameObject.SetActive(false);
            Reset();
        }
        else
        {
            index++;
            Run();
        }
    }

    public void Reset()
    {
        index = 0;
    }

    void Run()
    {
        // anims must hold an entry for every page index.
        GetComponent<Animator>().Play(anims[index]);
    }

    void Update()
    {
        for (int i = 0; i < images.Count; i++)
        {
            images[i].SetActive(i == index);
            texts[i].SetActive(i == index);
        }
    }

}

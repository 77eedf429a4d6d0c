/*
 * Holds references to a name label and a number label, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopStat : MonoBehaviour
{
    public Text Name;
    public Text Number;
}

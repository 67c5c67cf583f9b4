/*
 * Holds inspector references to a toggle, a time label and a times string.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class timeToggleClass : MonoBehaviour
{
    public TextMeshProUGUI time;
    public Toggle thisToggle;
    public string times;
}

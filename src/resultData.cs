/*
 * Exposes four TextMeshPro text references as public fields, with no behaviour of its own.
 */
using TMPro;
using UnityEngine;

public class resultData : MonoBehaviour
{
    public TextMeshProUGUI time;
    public TextMeshProUGUI result;
    public TextMeshProUGUI draw;
    public TextMeshProUGUI qty;
}

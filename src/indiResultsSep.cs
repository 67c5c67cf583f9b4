using UnityEngine;
using TMPro;

/// <summary>
/// One result row split over several number texts.
/// </summary>
public class indiResultsSep : MonoBehaviour
{
    public TextMeshProUGUI[] nums;
}

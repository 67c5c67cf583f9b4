using UnityEngine;

/// <summary>
/// Keyboard focus of the card game: the number of the field last selected.
/// </summary>
public class keyboardCard : MonoBehaviour
{
    public int field;
    public int calKun;
}

using UnityEngine;

/// <summary>
/// Keyboard focus of the football game: the number of the row field last selected.
/// </summary>
public class keyBoardCtrls : MonoBehaviour
{
    public int field;
    public int calKun;
}

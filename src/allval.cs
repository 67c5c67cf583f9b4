using UnityEngine;

/// <summary>
/// Kept across scene loads: the last ticket number printed in Titos, hockey and the A2 games.
/// </summary>
public class allval : MonoBehaviour
{
    public string lastTitos = "";
    public string lastHockey = "";
    public string lasta2b2 = "";
}

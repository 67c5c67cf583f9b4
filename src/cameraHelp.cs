using UnityEngine;

/// <summary>
/// The race camera's flag, set by raceMain when the horses start.
/// </summary>
public class cameraHelp : MonoBehaviour
{
    public bool startRace;
}

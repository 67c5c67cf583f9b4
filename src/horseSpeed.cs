using UnityEngine;

/// <summary>
/// One horse: once startRace is set it runs forward at speed units a second.
/// </summary>
public class horseSpeed : MonoBehaviour
{
    public bool startRace;
    public float speed;

    void Update()
    {
        if (startRace)
        {
            transform.position = transform.position + Vector3.forward * (speed * Time.deltaTime);
        }
    }
}

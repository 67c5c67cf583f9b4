/*
 * Spins wheel about its local z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class alwaysRotate : MonoBehaviour
{
    public float rotationSpeed = 10.0f;
    public Transform wheel;

    void Update()
    {
        wheel.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
    }

}

/*
 * animStop snaps the sphere to a fixed tilt and takes its z angle from rotPos[rotNum], which must
 * be a valid index.
 */
using UnityEngine;

public class sphereAnimScript3 : MonoBehaviour
{
    public Transform sphere;
    public float[] rotPos;
    public int rotNum;

    public void animStop()
    {
        sphere.localRotation = Quaternion.Euler(58.416f, -0.442f, rotPos[rotNum]);



    }
}

/*
 * Each frame, eases a spawned coin toward finalPos by a speed-scaled share of the remaining gap,
 * and destroys it one second after it starts.
 */
using UnityEngine;

public class destroyCoins : MonoBehaviour
{
    public Vector3 finalPos;
    public float speed = 9f;

    void Start()
    {
        Destroy(gameObject, 1f);
    }

    public void Update()
    {
        transform.position = Vector3.Lerp(transform.position, finalPos, speed*Time.deltaTime);
    }
}

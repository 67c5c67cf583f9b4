using System.Collections;
using UnityEngine;

/// <summary>
/// The hockey kick played when a new draw arrives, and the A2 games' shared balance and chip
/// counters.
/// </summary>
public class kickStart : MonoBehaviour
{
    public static float mainMoney;
    public static int coinCancel;
    public static int refund;
    public Animator kickAnim;
    public GameObject camOne, camTwo;
    public float kickTime = 3f;

    // apiMain turns camTwo on before the kick; when the kick ends the main camera comes back.
    public void kickMainFunc()
    {
        kickAnim.Play("kick");
        StartCoroutine(kickEnd());
    }

    IEnumerator kickEnd()
    {
        yield return new WaitForSeconds(kickTime);
        camTwo.SetActive(false);
        camOne.SetActive(true);
    }
}

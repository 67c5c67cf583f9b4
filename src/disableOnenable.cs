/*
 * Hides its GameObject 4 seconds after each enable; disabling earlier stops the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class disableOnenable : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine(disableObj());
    }


    IEnumerator disableObj()
    {
        yield return new WaitForSeconds(4f);
        this.gameObject.SetActive(false);
    }

}

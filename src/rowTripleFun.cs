/*
 * Every frame, also in the editor, labels each target cell "A" plus its nameInt parsed as an
 * integer, which drops leading zeros.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

[ExecuteInEditMode]
public class rowTripleFun : MonoBehaviour
{
    public thousandmainLogic trip;

    public void Update()
    {
        for (int j = 0; j < trip.allTarget.Length; j++)
        {


            trip.allTarget[j].nameText.text = "A" + int.Parse( trip.allTarget[j].nameInt).ToString();
        }
    }
}

using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Runs every frame, in the editor as well as in play mode, prefixing each cell label in allTarget
/// with A.
/// </summary>
[ExecuteInEditMode]
public class rowTripleFun : MonoBehaviour
{
    int nextten;
    public thousandmainLogic trip;

    public void Update()
    {
        for (int j = 0; j < trip.allTarget.Length; j++)
        {


            nextten = int.Parse( trip.allTarget[j].nameInt);
            trip.allTarget[j].nameText.text = "A" + nextten.ToString();
        }
    }
}

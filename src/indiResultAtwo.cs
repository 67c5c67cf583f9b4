/*
 * Holds a text and an image for one result slot and has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;

public class indiResultAtwo : MonoBehaviour
{
    public TextMeshProUGUI nums;
    public Image image;




}

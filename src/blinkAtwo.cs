/*
 * While startBlink is true, each frame pulses the image's color between black and a light grey.
 * The multiplier sets how fast the pulse cycles.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems; //required when Using UI elements.

public class blinkAtwo : MonoBehaviour
{
    Color highlight = new Color(54, 166, 16, 1);
    public Image image;

    public Color color;

    int multiplier = 5;
    public bool startBlink;
    bool changeColor;
    void Update()
    {
        if (startBlink)
        {
            {
                // PingPong over 0.9 keeps the Lerp factor below 1, so the image never reaches pure
                // white. With multiplier 5, one full cycle takes 0.36 seconds.
                image.color = Color.Lerp(Color.black, Color.white, Mathf.PingPong(Time.time * multiplier, 0.9f));

            }

        }

    }

}

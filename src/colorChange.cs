/*
 * Every frame, pulses the image between color and highlight. The highlight channels are divided by
 * 255 because Color components run from 0 to 1.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems; //required when Using UI elements.
using UnityEngine.UI;

public class colorChange : MonoBehaviour
{
    public Color highlight = new Color(54 / 255f, 166 / 255f, 16 / 255f, 1);
    public Image image;
    public Color color;
    public int multiplier = 5;
    private void Update()
    {
        // Capping PingPong at 0.9 means the image never fully reaches highlight.
        image.color = Color.Lerp(color, highlight, Mathf.PingPong(Time.time * multiplier, 0.9f));
    }

}

/*
 * Holds one reprint list slot's PDF path, label and button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class rePrintTwelve : MonoBehaviour
{
    public string dataPath;
    public TextMeshProUGUI textName;
    public Button button;
}

using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The football game: the number cells in all, their bet total, the next draw and the ticket print.
/// </summary>
public class mainLogicATwo3 : MonoBehaviour
{
    public buttonHoldATwo3[] all;
    public GameObject lowBalance, reprintObj;
    public int betMoneyTarget;
    public TextMeshProUGUI betText, mainMoneyText;
    public DateTime dateValue5;
    public Button deleteButton;
    public string ticketNumprint;
    public print3 printObj;
    public footballAdvanceBet advBet;
}

using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The A2 card screen: the chip and typed stakes add up here, and Start loads the balance, the last
/// results and the next draw.
/// </summary>
public class mainLogicATwo : MonoBehaviour
{
    public float chipMoney;
    public float betMoneyTarget, betDouble, coinCancelTarget, refundTarget;
    public int lastButtonPress;
    public bool moveMade;
    public GameObject touchDisable;
    public TextMeshProUGUI mainMoneyText, betText, ticketScanText;
    public cardGameAdvance advBet;
    public DateTime dateValue5;
    public string[] splitArray;
    public string[] timetexts;

    protected virtual void Start()
    {
        StartCoroutine(a2Api.balanceAPI(mainMoneyText));
        StartCoroutine(a2Api.lastResultAPI(lastResults));
    }

    // Last results: each draw's card index and time, newest first; the next draw is 15 minutes
    // after the latest one.
    void lastResults(apiMain.lastfiveObj lastFive)
    {
        splitArray = new string[lastFive.api_result.Length];
        timetexts = new string[lastFive.api_result.Length];
        for (int i = 0; i < lastFive.api_result.Length; i++)
        {
            splitArray[i] = lastFive.api_result[i].result;
            timetexts[i] = lastFive.api_result[i].drawtime;
        }
        dateValue5 = DateTime.Parse(lastFive.api_result[0].drawtimeFULL).AddMinutes(15);
        resultsDone();
    }

    protected virtual void resultsDone()
    {
    }
}

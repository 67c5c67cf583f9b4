using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The football game: the number cells in all, their bet total, the next draw and the ticket print.
/// </summary>
public class mainLogicATwo3 : MonoBehaviour
{
    public buttonHoldATwo3[] all;
    public multipleSelection[] rows;
    public GameObject lowBalance, reprintObj;
    public int betMoneyTarget;
    public TextMeshProUGUI betText, mainMoneyText;
    public DateTime dateValue5;
    public Button deleteButton;
    public string ticketNumprint;
    public print3 printObj;
    public footballAdvanceBet advBet;

    void Start()
    {
        StartCoroutine(a2Api.balanceAPI(mainMoneyText));
        // The next draw is 15 minutes after the latest one.
        StartCoroutine(a2Api.lastResultAPI(lastFive => dateValue5 = DateTime.Parse(lastFive.api_result[0].drawtimeFULL).AddMinutes(15)));
    }

    // print button call
    public void printTicket()
    {
        if (betMoneyTarget > 0)
        {
            StartCoroutine(ticketInfAPI());
        }
    }

    // One ticket for the next draw, or one per draw picked in the advance panel.
    IEnumerator ticketInfAPI()
    {
        int count = advBet.selectedTimes.Count > 0 ? advBet.selectedTimes.Count : 1;
        for (int i = 0; i < count; i++)
        {
            string ticket = null;
            yield return a2Api.ticketNumberAPI(t => ticket = t);
            if (ticket == null)
            {
                yield break;
            }
            ticketNumprint = ticket;
            if (advBet.selectedTimes.Count > 0)
            {
                printObj.GenerateFile(advBet.selectedTimes[i], dateValue5);
            }
            else
            {
                printObj.GenerateFile(dateValue5.ToString("t"), dateValue5);
            }
        }
        clearBets();
    }

    // After the last ticket the stakes and the picked draws come off the board; the balance they
    // took stays taken.
    void clearBets()
    {
        for (int i = 0; i < all.Length; i++)
        {
            all[i].Money = 0;
            all[i].inputField.text = "";
        }
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i].money = 0;
            rows[i].tmpIn.text = "";
        }
        betMoneyTarget = 0;
        advBet.clearAll();
    }
}

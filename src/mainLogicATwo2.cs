using TMPro;
using UnityEngine;

/// <summary>
/// The horse game: the A2 chip buttons stake on the ten horses in all; resultNum is the last
/// draw's winning horse.
/// </summary>
public class mainLogicATwo2 : mainLogicATwo
{
    public int resultNum;
    public GameObject reprintObj;
    public string ticketNumprint;
    public TextMeshProUGUI nextDrawText;
    public buttonHoldATwo[] all;
    public print2 printObj;

    protected override void resultsDone()
    {
        resultNum = int.Parse(splitArray[0]);
        nextDrawText.text = dateValue5.ToString("h:mm");
    }

    // print button call
    public void printTicket()
    {
        if (betMoneyTarget > 0)
        {
            StartCoroutine(a2Api.ticketNumberAPI(ticket =>
            {
                ticketNumprint = ticket;
                printObj.GenerateFile();
                clearBets();
            }));
        }
    }

    // After a print the stakes come off the board; the balance they took stays taken.
    void clearBets()
    {
        for (int i = 0; i < all.Length; i++)
        {
            all[i].Money = 0;
            all[i].middleMoney = 0;
            all[i].thisVal = 0;
            all[i].moneyText.text = "";
        }
        betMoneyTarget = 0;
        betDouble = 0;
        coinCancelTarget = 0;
        refundTarget = 0;
        betText.text = betDouble.ToString();
    }
}

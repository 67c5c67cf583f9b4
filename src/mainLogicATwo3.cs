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

    void Start()
    {
        StartCoroutine(balanceAPI());
        StartCoroutine(lastResultAPI());
    }

    // Balance API call
    IEnumerator balanceAPI()
    {
        UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        zzz.timeout = 4;
        yield return zzz.SendWebRequest();
        if (zzz.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + zzz.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            string json = "{\"api_result\":" + zzz.downloadHandler.text + "}";
            apiMain.balanceclassArray balanceArr = JsonUtility.FromJson<apiMain.balanceclassArray>(json);
            kickStart.mainMoney = balanceArr.api_result[0].BALANCE_POINTS;
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        }
    }

    // Last results: the next draw is 15 minutes after the latest one.
    IEnumerator lastResultAPI()
    {
        UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        zzz.timeout = 4;
        yield return zzz.SendWebRequest();
        if (zzz.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + zzz.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            string json = "{\"api_result\":" + zzz.downloadHandler.text + "}";
            apiMain.lastfiveObj lastFive = JsonUtility.FromJson<apiMain.lastfiveObj>(json);
            dateValue5 = DateTime.Parse(lastFive.api_result[0].drawtimeFULL).AddMinutes(15);
        }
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
            UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
            yield return zzz.SendWebRequest();
            if (zzz.error != null)
            {
                loginID.networkError = "Slow Connection Detected";
                Debug.Log("Error" + zzz.error);
                SceneManager.LoadScene(0);
                yield break;
            }
            ticketNumprint = JsonUtility.FromJson<apiMain.ticketNum>(zzz.downloadHandler.text).TicketNumber;
            if (advBet.selectedTimes.Count > 0)
            {
                printObj.GenerateFile(advBet.selectedTimes[i], dateValue5);
            }
            else
            {
                printObj.GenerateFile(dateValue5.ToString("t"), dateValue5);
            }
        }
    }
}

using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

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

    // Last results: each draw's card index and time, newest first; the next draw is 15 minutes
    // after the latest one.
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
    }

    protected virtual void resultsDone()
    {
    }
}

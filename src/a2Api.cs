using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

/// <summary>
/// The web calls the A2 games (card, horse, football) share, at loginID.url. A failed call goes
/// back to sign-in with a network error, as apiMain's calls do.
/// </summary>
public static class a2Api
{
    // Balance API call: into kickStart.mainMoney and its text.
    public static IEnumerator balanceAPI(TextMeshProUGUI mainMoneyText)
    {
        UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        zzz.timeout = 4;
        yield return zzz.SendWebRequest();
        if (!failed(zzz))
        {
            string json = "{\"api_result\":" + zzz.downloadHandler.text + "}";
            apiMain.balanceclassArray balanceArr = JsonUtility.FromJson<apiMain.balanceclassArray>(json);
            kickStart.mainMoney = balanceArr.api_result[0].BALANCE_POINTS;
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        }
    }

    // Last results, newest first.
    public static IEnumerator lastResultAPI(Action<apiMain.lastfiveObj> done)
    {
        UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        zzz.timeout = 4;
        yield return zzz.SendWebRequest();
        if (!failed(zzz))
        {
            done(JsonUtility.FromJson<apiMain.lastfiveObj>("{\"api_result\":" + zzz.downloadHandler.text + "}"));
        }
    }

    // A new ticket number.
    public static IEnumerator ticketNumberAPI(Action<string> done)
    {
        UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        yield return zzz.SendWebRequest();
        if (!failed(zzz))
        {
            done(JsonUtility.FromJson<apiMain.ticketNum>(zzz.downloadHandler.text).TicketNumber);
        }
    }

    static bool failed(UnityWebRequest zzz)
    {
        if (zzz.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + zzz.error);
            SceneManager.LoadScene(0);
            return true;
        }
        return false;
    }
}

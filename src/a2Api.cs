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
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        request.timeout = 4;
        yield return request.SendWebRequest();
        if (!failed(request))
        {
            string json = "{\"api_result\":" + request.downloadHandler.text + "}";
            apiMain.balanceclassArray balanceArr = JsonUtility.FromJson<apiMain.balanceclassArray>(json);
            kickStart.mainMoney = balanceArr.api_result[0].BALANCE_POINTS;
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        }
    }

    // Last results, newest first.
    public static IEnumerator lastResultAPI(Action<apiMain.lastfiveObj> done)
    {
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        request.timeout = 4;
        yield return request.SendWebRequest();
        if (!failed(request))
        {
            done(JsonUtility.FromJson<apiMain.lastfiveObj>("{\"api_result\":" + request.downloadHandler.text + "}"));
        }
    }

    // A new ticket number.
    public static IEnumerator ticketNumberAPI(Action<string> done)
    {
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        yield return request.SendWebRequest();
        if (!failed(request))
        {
            done(JsonUtility.FromJson<apiMain.ticketNum>(request.downloadHandler.text).TicketNumber);
        }
    }

    static bool failed(UnityWebRequest request)
    {
        if (request.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + request.error);
            SceneManager.LoadScene(0);
            return true;
        }
        return false;
    }
}

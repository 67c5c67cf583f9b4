using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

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
            StartCoroutine(ticketInfAPI());
        }
    }

    IEnumerator ticketInfAPI()
    {
        UnityWebRequest zzz = UnityWebRequest.Get(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        yield return zzz.SendWebRequest();
        if (zzz.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + zzz.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            ticketNumprint = JsonUtility.FromJson<apiMain.ticketNum>(zzz.downloadHandler.text).TicketNumber;
            printObj.GenerateFile();
        }
    }
}

/*
 * Shows past draw results and checks scanned tickets. results copies wheelRot's result numbers and
 * times into the image and text slots. scanfunc and scanfuncOther start scanAPI, which requests
 * the ticket's details, reads the first result's NARRATION, and shows the sprite pair for the
 * status it names. gifDone hides the status animation and detail text again. The nested scanclass
 * and scanObj mirror the JSON reply for JsonUtility.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using System.Collections;

public class infoAB : MonoBehaviour
{
    public GameObject anim;

    public Image[] image;
    public Sprite[] imageRef;

    public Image winImage;
    public Image textIm;
    public Sprite invalid;
    public Sprite counter;
    public Sprite lost;
    public Sprite deleted;
    public Sprite winIm;
    public Sprite notDeclared;
    public Sprite alreadyClaimed;

    public Sprite losetext;
    public Sprite invalidtext;
    public Sprite lostText;
    public Sprite winImtext;
    public Sprite notDecText;
    public Sprite alreadyText;
    public Sprite deleteText;
    Color color = new Color(255, 255, 255, 1);
    public TextMeshProUGUI[] texts;
    public bool youWin;
    public TMP_InputField scanNum;




    int imageNum;
    /// <summary>
    /// Marked serializable so JsonUtility can fill the fields. Their names must match the keys in
    /// the reply.
    /// </summary>
    [System.Serializable]
    public class scanclass
    {
        public float WINAMOUNT;
        public string STATUS;
        public string NARRATION;


        public scanclass()
        {

        }

    }
    [System.Serializable]
    public class scanObj
    {
        /// <summary>
        /// Receives the reply's result array, of which only element 0 is read.
        /// </summary>
        public scanclass[] Get_TICKETDETAILS_Result;



        public scanObj()
        {

        }
    }
    public mainLogicATwo wheelRot;


    public TextMeshProUGUI scanText;
    public GameObject ticketInfoText;
    int k;
    void Start()
    {
        youWin = false;
    }

    public void gifDone()
    {
        
        anim.gameObject.SetActive(false);
        ticketInfoText.SetActive(false);
    }

    /// <summary>
    /// Each non-empty splitArray entry is a number used as an imageRef index, so "3" shows
    /// imageRef[3] beside timetexts[i]. Empty entries leave their slot unchanged. splitArray, texts
    /// and timetexts need at least image.Length entries.
    /// </summary>
    public void results()
    {
        for (int i = 0; i < image.Length; i++)
        {
            if (wheelRot.splitArray[i] != "")
            {
                texts[i].text = wheelRot.timetexts[i];
                image[i].sprite = imageRef[int.Parse(wheelRot.splitArray[i])];
            }
        }
    }

    public void scanfunc(string sendTic)
    {
        // Requires more than one character in scanNum, but sends sendTic rather than the field's
        // text.
        if (scanNum.text.Length > 1)
        {

            StartCoroutine(scanAPI(sendTic));
        }
    }

    public void scanfuncOther()
    {
        if (scanNum.text.Length > 2)
        {
            // The third character must be C or c, and everything after it is sent as the ticket.
            // For example, "ABC123" sends "123".
            if (scanNum.text[2].ToString() == "C" || scanNum.text[2].ToString() == "c")
            {
                StartCoroutine(scanAPI(scanNum.text.Substring(3)));
            }
        }
    }

    IEnumerator scanAPI(string sendTic)
    {
        // The query carries the logged-in id and the ticket number. The reply is parsed only when
        // the request had no error; on error it is only logged and nothing on screen changes.
        scanObj info = new scanObj();

        using UnityWebRequest www = UnityWebRequest.Get(loginID.urlFour + "Get_TICKETDETAILS?username=" + loginID.logedId + "&TICKETNUMBER=" + sendTic);
        Debug.Log(loginID.urlFour + "Get_TICKETDETAILS?username=" + loginID.logedId + "&TICKETNUMBER=" + sendTic);
        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);

        if (www.error == null)
        {
            info = JsonUtility.FromJson<scanObj>(www.downloadHandler.text);
        }
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);

        }
        else
        {

            // NARRATION is split on commas. The first part names the status, and the second holds
            // the claim text for ALREADY CLAIMED or an imageRef index for YOU WIN.
            string[] bet = info.Get_TICKETDETAILS_Result[0].NARRATION.Split(char.Parse(","));
            wheelRot.ticketScanText.text = scanNum.text;
            // The animation is shown for every reply. A status not matched below keeps the
            // previous sprites.
            anim.SetActive(true);
            if (bet[0] == "ALREADY CLAIMED")
            {
                winImage.sprite = alreadyClaimed;
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);
                textIm.sprite = alreadyText;
                ticketInfoText.SetActive(true);
                scanText.text = bet[1];
            }
            else if (bet[0] == "YOU WIN")
            {
                winImage.sprite = imageRef[int.Parse(bet[1])];
                textIm.sprite = winImtext;
                // youWin is only cleared in Start.
                youWin = true;
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);
                ticketInfoText.SetActive(true);
                scanText.text = "Win Points : " + info.Get_TICKETDETAILS_Result[0].WINAMOUNT.ToString("f0");
            }
            else if (bet[0] == "YOU LOSE")
            {
                textIm.sprite = lostText;
                winImage.sprite = lost;
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);
                // Only the claimed and win cases keep the detail text visible.
                ticketInfoText.SetActive(false);



            }
            else if (bet[0] == "TICKET ALREADY DELETED")
            {
                textIm.sprite = deleteText;
                winImage.sprite = deleted;

                ticketInfoText.SetActive(false);
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);


            }
            else if (bet[0] == "INVALID TICKET")
            {
                winImage.sprite = invalid;
                textIm.sprite = invalidtext;

                ticketInfoText.SetActive(false);
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);

            }
            else if (bet[0] == "RESULT NOT DECLARED")
            {
                textIm.sprite = notDecText;
                winImage.sprite = notDeclared;

                ticketInfoText.SetActive(false);
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);


            }
            else if (bet[0] == "INVALID COUNTER")
            {
                // An invalid counter reuses the invalid-ticket text sprite but has its own image.
                textIm.sprite = invalidtext;
                winImage.sprite = counter;

                ticketInfoText.SetActive(false);
                Debug.Log(info.Get_TICKETDETAILS_Result[0].NARRATION);


            }

        }
    }
}

/*
 * Runs the main betting screen of a draw game. It counts down to the next draw, sends bets and
 * advance bets to a web API, scans tickets for wins, cancels tickets and shows result reports.
 * Start sets the API base, multiplier and return scene from the scene build index, then balanceAPI
 * and lastfiveAPI load the balance and latest draws. lastfiveAPI also sets the countdown that
 * Update runs: below 15 seconds betting is locked and oneTime is set, and below zero the timer
 * restarts and searchResultFunc calls lastfiveAPI again, which uses oneTime to play the post-draw
 * step. Bets flow showList → ticketInfAPI → sendInfoAPI, and coroutines that must run in order
 * wait on the shared taskdone flag. Replies that are bare JSON arrays are wrapped in an object
 * before JsonUtility parses them into the nested serializable classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Linq;
using System.IO;

public class apiMain : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Shown once per round, when Update sees the countdown fall below 15 seconds.
    /// </summary>
    public GameObject betTimeOver;
    public Image getIm;
    /// <summary>
    /// Date pickers for the results report. Their values are zero-based indexes, so month.value 1
    /// is the second option. The option texts are pasted straight into the query date.
    /// </summary>
    public TMP_Dropdown month, day, year, timeSelect;
    // Main Scene Economy
    public kickStart kickMain;
    /// <summary>
    /// Height of this rect is set to 50 units per winning row when a winning scan is listed.
    /// </summary>
    public RectTransform textrect;
    public TMP_Dropdown timesDrop;
    public advanceBet advancebet;
    /// <summary>
    /// Panels toggled by the scan, results and draw flows. lastfiveAPI swaps camOne for camTwo when
    /// a new draw arrives in scenes other than 2.
    /// </summary>
    public GameObject anim, resultPanel, indiObj, indiPanel, mainPanel, gifObj, animationObj, camOne, camTwo, noBalance, winPanel
        , deleteTicket, advancePrompt, multObj;
    public Transform indiParent, indiParentTwo;
    /// <summary>
    /// Seconds left until the next draw. lastfiveAPI sets it from the server's draw time, and
    /// Update counts it down while timeBool is false.
    /// </summary>
    public double timer;
    /// <summary>
    /// timeBool freezes the countdown after the day's last draw. oneTime marks that betting closed
    /// this round: Update's lock runs once per round, and lastfiveAPI runs its post-draw branch and
    /// then clears it.
    /// </summary>
    public bool timeBool, oneTime;
    public Image winImage, textIm;
    /// <summary>
    /// Result graphics for scans: one sprite for the main image and a matching text sprite per
    /// outcome, chosen by scanAPI from the server message.
    /// </summary>
    public Sprite invalid, counter, lost, deleted, winIm, notDeclared, alreadyClaimed, losetext, invalidtext, lostText
        , winImtext, notDecText, alreadyText, deleteText, winrefHoc;
    public TextMeshProUGUI timetext, mainMoneyText, nextDrawText, playerID, ticketNumPrint, lastPoints, dateClear
        , messegeText, ticketScanText, messege;
    /// <summary>
    /// Scanner input box. Its text is a three-character prefix followed by the ticket number.
    /// </summary>
    public TMP_InputField scanNum;
    public TextMeshProUGUI scanText, winText, timeSelectText, label, currentDraw, multText, todayDate;
    int localRoundCount;
    /// <summary>
    /// Expected length of a scanned code, which is the ticket number length plus the
    /// three-character prefix. For example, a nine-character ticket gives a twelve-character scan.
    /// scanAuto parses the box only at exactly this length.
    /// </summary>
    private int ticketNumLength;
    public string ticketNumPrintstr, timeTotal;
    /// <summary>
    /// currentdrawid is the latest draw id from lastfiveAPI, and sendInfoAPI files bets against
    /// that id plus one. imei is the device's unique identifier, posted with every ticket.
    /// </summary>
    private string datevalue3, nextDrawTime, ticketNumStr, currentdrawid,imei;
    private DateTime datevalue2;
    /// <summary>
    /// Money buttons, each named with its own index in this array so hide can tell which was
    /// pressed.
    /// </summary>
    public UnityEngine.UI.Button[] hideButtons;
    public thousandmainLogic TmainLogic;
    public string resultNum;
    public UnityEngine.UI.Button viewButton;

    /// <summary>
    /// Zero-based month indexes that get 31 days in the day picker. Month index 1 gets 29 days and
    /// all other months 30.
    /// </summary>
    public List<int> dayContain = new List<int>();
    /// <summary>
    /// Comma-terminated lists built by showList and posted by sendInfoAPI: bet numbers, their
    /// quantities and their bet-type codes. Each bet adds one entry to all three in the same order,
    /// so the lists line up by position.
    /// </summary>
    string infoToSend, qtytosend, onetosend;
    public TextMeshProUGUI[] resultsText, resultText, resultTimeText;
    /// <summary>
    /// datevalue1 is the next draw time, which is the latest draw plus 15 minutes. hockeyCheck
    /// holds the draw time seen last, so lastfiveAPI can tell whether a new draw has come in.
    /// </summary>
    public DateTime datevalue1, hockeyCheck;
    DateTime nextDraw;
    public GameObject ticketInfoText;
    /// <summary>
    /// Set by a winning scan. claimPointsFunc only claims while it is true.
    /// </summary>
    public bool youWin;
    public allval allVal;
    /// <summary>
    /// taskdone is the handshake for sequential coroutines: the caller sets it false, starts a
    /// request and yields until sendInfoAPI or cancelBetAPI sets it true. firstDone makes only the
    /// first lastfiveAPI reply seed hockeyCheck.
    /// </summary>
    public bool taskdone, firstDone;
    /// <summary>
    /// Filled by resultsFunc. It maps each draw time to that draw's result, plus keys result0 and
    /// result1 holding the even- and odd-indexed draws joined with '(' markers.
    /// </summary>
    public Dictionary<string, string> resultsData = new Dictionary<string, string>();
    /// <summary>
    /// Scratch list shared by several methods to split, sort and place result strings. Each user
    /// clears it before filling it.
    /// </summary>
    public List<string> results = new List<string>();
    /// <summary>
    /// Index into advancebet.selectedTimes of the next advance draw time sendInfoAPI will use.
    /// advanceEnum resets it to 0 after a batch.
    /// </summary>
    private int advanceDate;

    private DateTime checkTime;
    private DateTime printDate;
    /// <summary>
    /// Seconds searchResultFunc waits after the draw time passes before asking for the new draw.
    /// </summary>
    public int wait;
    /// <summary>
    /// Comma-terminated ticket numbers saved in the current batch. advanceEnum stores them so
    /// deleteticket can cancel the whole batch.
    /// </summary>
    private string advBetDelete;
    /// <summary>
    /// Pieces of a results column after splitting on '(', one per draw plus an empty leading piece.
    /// </summary>
    public string[] splitarray;
    public string winType;

    #endregion

    #region APIcalls functions
    // Start is called before the first frame update
    void Start()
    {
        // The build index selects the game variant. Scenes 2 and 3 each set their own API base,
        // stake multiplier and return scene, and other indexes keep whatever loginID already
        // holds.
        TmainLogic.sceneNum = SceneManager.GetActiveScene().buildIndex;
        // Both objects are looked up by name, so the scene must contain GameObjects named logIm
        // and allVal with these components.
        loginImageCall logIm = GameObject.Find("logIm").GetComponent<loginImageCall>();
        allVal = GameObject.Find("allVal").GetComponent<allval>();
        if (TmainLogic.sceneNum == 2)
        {
            loginID.url = "https://api1.lottery.example/Home/";
            TmainLogic.multiplier = 2;
            loginID.sceneBack = 2;
            // A stored last ticket longer than four characters sets the expected scan length and
            // is shown as the last printed ticket.
            if (allVal.lastTitos.Length > 4)
            {
                ticketNumLength = allVal.lastTitos.Length + 3;
                ticketNumPrint.text = allVal.lastTitos;
            }
        }
        else if (TmainLogic.sceneNum == 3)
        {
            TmainLogic.multiplier = 10;
            loginID.url = "https://api2.lottery.example/Home/";
            loginID.sceneBack = 3;
            if (allVal.lastHockey.Length > 4)
            {
                ticketNumLength = allVal.lastHockey.Length + 3;
                ticketNumPrint.text = allVal.lastHockey;
            }
        }
        // This runs in every scene after the branches above, so a stored lasta2b2 ticket longer
        // than four characters overrides the scan length set there.
        if (allVal.lasta2b2.Length > 4)
        {
            ticketNumLength = allVal.lasta2b2.Length + 3;
        }
        wait = 20;
        // Sent as the IMEIno field with every saved ticket.
        imei = SystemInfo.deviceUniqueIdentifier;

        // image and link API call
        if (TmainLogic.sceneNum == 2)
        {
            if (logIm.spriteIm != null)
            {
                messegeText.text = logIm.line;
                getIm.sprite = logIm.spriteIm;
                getIm.gameObject.SetActive(true);
            }
            else
            {
                if (logIm.link)
                {
                    StartCoroutine(getLinkFunc());
                }
            }
        }

        //last five results and balance function.
        StartCoroutine(balanceAPI());
        // The balance and latest-draw requests run side by side. Either one failing sends the user
        // back to scene 0.
        StartCoroutine(lastfiveAPI());
        playerID.text = loginID.logedId;
        // Placeholder countdown until lastfiveAPI works out the real seconds to the next draw.
        timer = 30;
    }

    // Moneychange button call
    public void hide()
    {

        // The pressed button's name must parse as an integer and index hideButtons. The pressed
        // one is disabled and all others re-enabled, so exactly one money button stays selected.
        int thisNum = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        for (int i = 0; i < hideButtons.Length; i++)
        {
            if (i != thisNum)
            {
                hideButtons[i].interactable = true;
            }
        }
        hideButtons[thisNum].interactable = false;
    }

    // reports button call
    public void reports()
    {

        SceneManager.LoadScene(1);
    }
    // Update is called once per frame

    void Update()
    {
        // The countdown stops while timeBool is set, which lastfiveAPI does once the next draw
        // would fall after 21:45.
        if (!timeBool)
        {
            timer -= Time.deltaTime;
        }
        // Formats the time as mm:ss with zero padding. For example, 125.4 seconds is 2 minutes 5
        // seconds and shows 02:05. TimeSpan.Minutes drops whole hours, so this display is only
        // right below 60 minutes.
        TimeSpan t = TimeSpan.FromSeconds(timer);
        if (t.Minutes > 9)
        {
            timetext.text = t.Minutes.ToString() + ":" + t.Seconds.ToString();
            if (t.Seconds < 10)
            {
                timetext.text = t.Minutes.ToString() + ":0" + t.Seconds.ToString();
            }
        }
        else
        {
            // Minutes of 9 or less get a leading zero, and seconds below 10 get one in the branch
            // that follows.
            timetext.text = "0" + t.Minutes.ToString() + ":" + t.Seconds.ToString();
            if (t.Seconds < 10)
            {
                timetext.text = "0" + t.Minutes.ToString() + ":0" + t.Seconds.ToString();
            }
        }

        // In the last 15 seconds touch input is blocked on every frame. The block inside runs once
        // per round because oneFunc sets oneTime.
        if (timer < 15)
        {
            TmainLogic.touchDisable.SetActive(true);
            if (!oneTime)
            {
                betTimeOver.SetActive(true);
                // Clears UI selection so no control keeps focus once betting has closed.
                EventSystem.current.SetSelectedGameObject(null);
                Debug.Log("oneTime");
                oneFunc();
                // Bets entered but not yet saved, shown by the save button still being enabled,
                // are discarded. In scene 3 the motor panels are cleared too.
                if (TmainLogic.betMoney > 0)
                {
                    Debug.Log("ran?????");
                    if (TmainLogic.saveButton.interactable)
                    {
                        if (TmainLogic.sceneNum == 3)
                        {
                            if (TmainLogic.motor.activeInHierarchy)
                            {
                                TmainLogic.motorMain.clearMotor();

                            }
                            if (TmainLogic.motorMain.rangePanel.activeInHierarchy)
                            {
                                TmainLogic.motorMain.clearNewMotor();
                            }
                        }
                        TmainLogic.clearFunc();
                    }
                }
            }
        }

        // When the draw time passes, the timer restarts at 900 seconds, one 15-minute round.
        // searchResultFunc then fetches the new draw after its delay, and lastfiveAPI replaces
        // this value with the real time left.
        if (timer < 0)
        {
            int runOnce = 0;
            if (runOnce == 0)
            {
                timer = 900;
                Debug.Log("?????");
                StartCoroutine(searchResultFunc());
                runOnce++;
            }
        }
    }

    // scan button call for auto scan in textbox
    public void scanAuto()
    {
        Debug.Log(ticketNumLength);
        // Fires as the scanner types, but only parses once the text reaches the expected length,
        // so partial input is ignored.
        if (scanNum.text.Length == ticketNumLength)
        {
            // The third character must be T or t in scene 2, and H or h elsewhere. The first three
            // characters are stripped, so a 12-character scan sends its last nine characters as
            // the ticket number.
            if (TmainLogic.sceneNum == 2)
            {
                if (scanNum.text.Length > 3)
                {
                    Debug.Log("ASDAD");
                    if (scanNum.text[2].ToString() == "T" || scanNum.text[2].ToString() == "t")
                    {
                        string ticket = scanNum.text.Substring(3);
                        scanApiFunc(ticket);
                    }
                }
            }
            else
            {

                if (scanNum.text.Length > 2)
                {
                    if (scanNum.text[2].ToString() == "H" || scanNum.text[2].ToString() == "h")
                    {
                        string ticket = scanNum.text.Substring(3);
                        scanApiFunc(ticket);
                    }
                }
            }
        }
    }

    // scan button call for auto scan in textbox
    public void scanAutotWO()
    {
        // Same prefix check as scanAuto but without the length test, so whatever has been typed is
        // submitted.
        if (TmainLogic.sceneNum == 2)
        {
            Debug.Log("ASDAD");
            if (scanNum.text.Length > 2)
            {
                if (scanNum.text[2].ToString() == "T" || scanNum.text[2].ToString() == "t")
                {
                    string ticket = scanNum.text.Substring(3);
                    Debug.Log(ticket);
                    scanApiFunc(ticket);

                }
            }
        }
        else
        {
            if (scanNum.text.Length > 2)
            {
                if (scanNum.text[2].ToString() == "H" || scanNum.text[2].ToString() == "h")
                {
                    string ticket = scanNum.text.Substring(3);
                    Debug.Log(ticket);
                    scanApiFunc(ticket);
                    Debug.Log(ticketNumLength);
                }
            }
        }
    }

    //function for oneTime
    public void oneFunc()
    {
        // Marks betting as closed for this round. Update checks oneTime so its lock runs once, and
        // lastfiveAPI clears it after the post-draw step.
        Debug.Log("oneFunc");
        oneTime = true;
    }

    //function for all print button 
    public void showList()
    {
        // Each advance time places the same bets again, so the balance check multiplies by the
        // number of selected times, with a minimum of 1. For example, betMoney 20, multiplier 10
        // and three times need 600 points.
        int multiplierincase = 1;
        if (!(advancebet.selectedTimes.Count == 0))
        {
            multiplierincase = advancebet.selectedTimes.Count;
        }
        // With nothing bet, the press does nothing.
        if (TmainLogic.betMoney != 0)
            {
            if (TmainLogic.betMoney * TmainLogic.multiplier * multiplierincase <= TmainLogic.mainMoney)
            {
                // The three lists are rebuilt from scratch in the dictionary's enumeration order.
                infoToSend = ""; qtytosend = ""; onetosend = "";
                if (TmainLogic.sceneNum == 3)
                {
                    // Outside the motor panel, keys are bet numbers with an optional marker. The
                    // position of '*' picks BP, SP or FP, 'B' marks a box bet, and a plain key is
                    // straight. Quantities are sent multiplied by 10 here. For example, key '12*'
                    // with value 3 gives number 12, qty 30 and type FP.
                    if (!TmainLogic.motor.activeInHierarchy)
                    {

                        foreach (KeyValuePair<string, int> kvp in TmainLogic.betvalue)
                        {
                            if (kvp.Key.Contains("*"))
                            {
                                string replacedBet = kvp.Key.Replace("*", string.Empty);
                                infoToSend += replacedBet + ",";
                                qtytosend += (kvp.Value*10).ToString() + ",";
                                switch (kvp.Key.IndexOf("*"))
                                {
                                    case 0:
                                        onetosend += "BP,";
                                        break;
                                    case 1:
                                        onetosend += "SP,";
                                        break;
                                    case 2:
                                        onetosend += "FP,";
                                        break;
                                }
                            }
                            else if (kvp.Key.Contains("B"))
                            {
                                string replacedBet = kvp.Key.Replace("B", string.Empty);
                                infoToSend += replacedBet + ",";
                                qtytosend += (kvp.Value*10).ToString() + ",";
                                onetosend += "BOX,";
                            }
                            else
                            {
                                infoToSend += kvp.Key + ",";
                                qtytosend += (kvp.Value*10).ToString() + ",";
                                onetosend += "STRAIGHT,";
                            }

                        }

                    }
                    else
                    {
                        // Motor panel bets use the same number and type encoding but send
                        // quantities unscaled.
                        foreach (KeyValuePair<string, int> kvp in TmainLogic.betvalue)
                        {
                            if (kvp.Key.Contains("*"))
                            {
                                string replacedBet = kvp.Key.Replace("*", string.Empty);
                                infoToSend += replacedBet + ",";
                                qtytosend += kvp.Value + ",";
                                switch (kvp.Key.IndexOf("*"))
                                {
                                    case 0:
                                        onetosend += "BP,";
                                        break;
                                    case 1:
                                        onetosend += "SP,";
                                        break;
                                    case 2:
                                        onetosend += "FP,";
                                        break;
                                }
                            }
                            else if (kvp.Key.Contains("B"))
                            {
                                string replacedBet = kvp.Key.Replace("B", string.Empty);
                                infoToSend += replacedBet + ",";
                                qtytosend += kvp.Value + ",";
                                onetosend += "BOX,";
                            }
                            else
                            {
                                infoToSend += kvp.Key + ",";
                                qtytosend += kvp.Value + ",";
                                onetosend += "STRAIGHT,";
                            }

                        }
                    }
                    // Save stays disabled until sendInfoAPI or advanceEnum finishes, so the same
                    // bets cannot be submitted twice meanwhile.
                    TmainLogic.saveButton.interactable = false;
                }
                else if (TmainLogic.sceneNum == 2)
                {
                    // In scene 2, each key's first character is looked up in alphaNames. Its index
                    // becomes a two-digit prefix, followed by the key's last two characters. For
                    // example, an index of 7 and a key ending in 45 sends 0745. Indexes of 10 or
                    // more are used unpadded.
                    string enterbet = "";
                    foreach (KeyValuePair<string, int> kvp in TmainLogic.betvalue)
                    {
                        int num = TmainLogic.alphaNames.IndexOf(kvp.Key[0].ToString());
                        if (num < 10)
                        {
                            enterbet = "0" + num.ToString() + kvp.Key.Substring(kvp.Key.Length - 2);
                        }
                        else
                        {
                            enterbet = num.ToString() + kvp.Key.Substring(kvp.Key.Length - 2);
                        }
                        infoToSend += enterbet + ",";
                        qtytosend += kvp.Value + ",";
                        onetosend += "A,";
                    }
                    TmainLogic.saveButton.interactable = false;
                    Debug.Log(infoToSend);
                }
                else
                {
                    // Other scenes send keys and quantities as they are, all with type A.
                    foreach (KeyValuePair<string, int> kvp in TmainLogic.betvalue)
                    {
                        infoToSend += kvp.Key + ",";
                        qtytosend += kvp.Value + ",";
                        onetosend += "A,";
                        TmainLogic.saveButton.interactable = false;
                    }
                }
                // With advance times, advanceBetSend saves one ticket per time. Otherwise a single
                // ticket is saved through ticketInfAPI. Both paths reset the stored ticket list
                // first.
                if (!(advancebet.selectedTimes.Count == 0))
                {
                    advBetDelete = "";
                    TmainLogic.touchDisable.SetActive(true);
                    if (TmainLogic.sceneNum == 2)
                    {

                        PlayerPrefs.SetString("TitosadvBet", null);
                    }
                    else
                    {

                        PlayerPrefs.SetString("HocadvBet", null);
                    }
                    advanceBetSend();
                }
                else
                {
                    advBetDelete = "";
                    if (TmainLogic.sceneNum == 2)
                    {

                        PlayerPrefs.SetString("TitosadvBet", null);
                    }
                    else
                    {

                        PlayerPrefs.SetString("HocadvBet", null);
                    }
                    StartCoroutine(ticketInfAPI());
                }
            }
            else
            {
                // With too little balance, the whole bet is discarded and the no-balance prompt is
                // shown.
                noBalance.SetActive(true);
                TmainLogic.clearFunc();
                if (TmainLogic.sceneNum == 3)
                {
                    TmainLogic.motorMain.clearMotor();
                    TmainLogic.motorMain.clearNewMotor();
                }
            }
        }
    }

    // function for adjust days in results
    public void dayAdjust()
    {
        // Rebuilds the day list for the chosen month and keeps the selected index. Month index 1
        // gets days 01 to 29, months in dayContain get 01 to 31, and the rest get 01 to 30. Days
        // are zero-padded because their text goes straight into the results query date.
        int currentvalue = day.value;
        if (month.value == 1)
        {
            day.ClearOptions();
            for (int i = 1; i < 30; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
            day.value = currentvalue;
        }
        else
        {


            if (dayContain.Contains(month.value))
            {
                day.ClearOptions();
                for (int i = 1; i < 32; i++)
                {
                    if (i < 10)
                    {
                        day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                    }
                    else
                    {
                        day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                    }
                }
                day.value = currentvalue;
            }
            else
            {
                day.ClearOptions();
                for (int i = 1; i < 31; i++)
                {
                    if (i < 10)
                    {
                        day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                    }
                    else
                    {
                        day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                    }
                }
                day.value = currentvalue;
            }
        }
    }

    //function for results open in results reeport

    public void resultsOpen()
    {
        gifObj.SetActive(false);
        resultPanel.SetActive(true);
        // DateTime.Now.Month minus 1 selects the current month as a zero-based index. The day list
        // follows the same rule as dayAdjust but without its 29-day case, and then today is
        // selected.
        month.value = DateTime.Now.Month - 1;
        if (dayContain.Contains(month.value))
        {
            Debug.Log(month.value);
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
        }
        else
        {
            Debug.Log(month.value);
            day.options.Clear();
            for (int i = 1; i < 31; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
        }
        // Assigning the index the dropdown already holds does not redraw its caption, so when
        // today is the first day the label text is set directly.
        day.value = DateTime.Now.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }
        // Scenes 1 and 2 use the combination report in resultsFunc. Scene 3 and higher use the
        // per-draw list in otherResultsFunc.
        if(TmainLogic.sceneNum < 3){
            StartCoroutine(resultsFunc());
        }
        else{
            StartCoroutine(otherResultsFunc());
        }
    }

    //function for date change in results report
    public void dateChange()
    {
        // Re-runs the report matching the scene for the newly picked date.
        if(TmainLogic.sceneNum < 3){
            StartCoroutine(resultsFunc());
        }
        else{
            StartCoroutine(otherResultsFunc());
        }
    }
    //function for advance bet afterscan
    void advanceBetSend()
    {
        // Allows three seconds per advance ticket before betting closes at 15 seconds. For
        // example, four times need more than 27 seconds left. Otherwise the bets are dropped, the
        // prompt is shown, and save and touch are unlocked.
        if ((advancebet.selectedTimes.Count * 3) < timer - 15)
        {

            StartCoroutine(advanceEnum());
        }
        else
        {
            advancePrompt.SetActive(true);
            TmainLogic.clearFunc();
            TmainLogic.motorMain.clearMotor();
            TmainLogic.motorMain.clearNewMotor();
            TmainLogic.saveButton.interactable = true;
            TmainLogic.touchDisable.SetActive(false);
        }
    }

    //function for exit animation
    public void gifDone()
    {

        anim.gameObject.SetActive(false);
        ticketInfoText.SetActive(false);
    }

    //function for results
    IEnumerator searchResultFunc()
    {

        // Records the draw time in effect before the refresh.
        checkTime = datevalue1;
        Debug.Log(checkTime);
        wait = 20;
        // Waits wait seconds after the draw time passes, then sets oneTime so the lastfiveAPI
        // reply runs its post-draw branch. The balance is refreshed alongside.
        yield return new WaitForSeconds(wait);
        Debug.Log("fsd");
        oneTime = true;

        StartCoroutine(lastfiveAPI());
        StartCoroutine(balanceAPI());

    }

    /// <summary>
    /// Hides the draw animation one second after a new draw is seen in scene 2.
    /// </summary>
    IEnumerator resultShowOut()
    {

        yield return new WaitForSeconds(1);
        animationObj.SetActive(false);
    }

    /// <summary>
    /// Closes the results panel and the animation after six seconds.
    /// </summary>
    IEnumerator resultCloseCor()
    {

        yield return new WaitForSeconds(6);
        exitResults();
        animationObj.SetActive(false);
    }

    public void deleteticket()
    {
        // A stored value with a comma is a batch from advanceEnum, and is cancelled ticket by
        // ticket. Otherwise it is the single last ticket. Input stays blocked until the cancel
        // request returns.
        Debug.Log(PlayerPrefs.GetString("HocadvBet"));
        if (TmainLogic.sceneNum == 2)
        {
            TmainLogic.touchDisable.SetActive(true);
            if (PlayerPrefs.GetString("TitosadvBet").Contains(","))
            {
                StartCoroutine(deleteTicketAdvance());
                return;
            }
            // The newest file in the print-history folder, by creation time, is taken as the
            // printout of the last ticket. cancelBetAPI renames it through printObj.path.
            var file = new DirectoryInfo(Application.dataPath + "/printHistory/future/").GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            TmainLogic.printObj.path = file[0].DirectoryName + "/" + file[0].Name;
            StartCoroutine(cancelBetAPI(PlayerPrefs.GetString("TitosadvBet"), true));
        }
        else
        {
            TmainLogic.touchDisable.SetActive(true);
            if (PlayerPrefs.GetString("HocadvBet").Contains(","))
            {
                StartCoroutine(deleteTicketAdvance());
                return;
            }
            Debug.Log("ran");
            // Scene 1 reads the thousand folder, and all other scenes here read the hockey folder.
            var file = new DirectoryInfo(Application.dataPath + (TmainLogic.sceneNum == 1 ? "/printHistory/thousand/" : "/printHistory/hockey/")).GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            TmainLogic.printObj.path = file[0].DirectoryName + "/" + file[0].Name;
            StartCoroutine(cancelBetAPI(PlayerPrefs.GetString("HocadvBet"), true));
        }

    }

    IEnumerator deleteTicketAdvance()
    {

        Debug.Log(PlayerPrefs.GetString("HocadvBet"));
        if (TmainLogic.sceneNum == 2)
        {
            // The stored list ends with a comma, so Split gives one more entry than there are
            // tickets. Take(Length - 1) picks that many newest printouts, and Reverse puts them
            // oldest first to match the order the tickets were appended. For example, 'A,B,C,'
            // splits into four entries and pairs with the three newest files.
            string[] deleteTicketArray = PlayerPrefs.GetString("TitosadvBet").Split(char.Parse(","));
            DirectoryInfo dir = new DirectoryInfo(Application.dataPath + "/printHistory/future/");
            FileInfo[] info = dir.GetFiles().OrderByDescending(p => p.CreationTime).Take(deleteTicketArray.Length - 1).Reverse().ToArray();

            // A ticket is cancelled only when its printout was created less than 15 minutes after
            // dt, the next draw plus 15 minutes. Entries of three characters or fewer, such as the
            // trailing empty one, are skipped.
            DateTime dt = datevalue1.AddMinutes(15);
            for (int i = 0; i < deleteTicketArray.Length; i++)
            {
                if (i < info.Length)
                {
                    TmainLogic.printObj.path = info[i].DirectoryName + "/" + info[i].Name;
                }
                if (deleteTicketArray[i].Length > 3 && (info[i].CreationTime - dt).TotalMinutes < 15)
                {
                    taskdone = false;
                    StartCoroutine(cancelBetAPI(deleteTicketArray[i], false));
                }
                // Waits for cancelBetAPI to set taskdone, so cancellations run one at a time. A
                // skipped entry does not reset taskdone, so it passes straight through once the
                // previous cancel has finished.
                while (!taskdone)
                {
                    yield return null;
                }
            }
            // Afterwards the stored list is reset and delete is disabled, so a batch can be
            // cancelled only once.
            PlayerPrefs.SetString("TitosadvBet", null);
            TmainLogic.deleteButton.interactable = false;
            TmainLogic.touchDisable.SetActive(false);
        }
        else
        {
            // Same sequence for the other scenes, using the folder chosen by scene number.
            string[] deleteTicketArray = PlayerPrefs.GetString("HocadvBet").Split(char.Parse(","));
            string path = Application.dataPath + (TmainLogic.sceneNum == 1 ? "/printHistory/thousand/" : "/printHistory/hockey/");
            DateTime dt = datevalue1.AddMinutes(15);
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] info = dir.GetFiles().OrderByDescending(p => p.CreationTime).Take(deleteTicketArray.Length - 1).Reverse().ToArray();
            for (int i = 0; i < deleteTicketArray.Length; i++)
            {

                if (i < info.Length)
                {
                    TmainLogic.printObj.path = info[i].DirectoryName + "/" + info[i].Name;
                }
                if (deleteTicketArray[i].Length > 3 && (info[i].CreationTime - dt).TotalMinutes < 15)
                {
                    taskdone = false;
                    StartCoroutine(cancelBetAPI(deleteTicketArray[i], false));
                }
                while (!taskdone)
                {
                    yield return null;
                }
            }
            PlayerPrefs.SetString("HocadvBet", null);
            TmainLogic.deleteButton.interactable = false;
            TmainLogic.touchDisable.SetActive(false);
        }
    }

    // function for claim button in scan
    public void claimPointsFunc()
    {
        // Claims only after a winning scan, and clears youWin right away so a second press cannot
        // claim again. Without a win, the press just empties the scan box.
        if (youWin)
        {
            Debug.Log("Ran");
            StartCoroutine(claimPointsApi());
            youWin = false;
        }
        else
        {
            scanNum.text = "";
        }
    }

    IEnumerator advanceEnum()
    {
        // Saves one ticket per selected advance time, strictly in order. Each pass waits for
        // sendInfoAPI to set taskdone, and sendInfoAPI takes its draw time from advanceDate and
        // advances it per call.
        timeTotal = "";
        for (int i = 0; i < advancebet.selectedTimes.Count; i++)
        {
            taskdone = false;
            StartCoroutine(ticketInfAPI());
            while (!taskdone)
            {
                yield return null;
            }
        }
        // The ticket numbers gathered by sendInfoAPI are stored for deleteticket. Then the bets
        // are cleared and save, delete and touch are unlocked.
        if (TmainLogic.sceneNum == 2)
        {
            PlayerPrefs.SetString("TitosadvBet", advBetDelete);
        }
        else
        {
            PlayerPrefs.SetString("HocadvBet", advBetDelete);
        }
        TmainLogic.deleteButton.interactable = true;
        TmainLogic.saveButton.interactable = true;
        TmainLogic.touchDisable.SetActive(false);
        advanceDate = 0;
        TmainLogic.clearFunc();
        TmainLogic.motorMain.clearMotor();
        TmainLogic.motorMain.clearNewMotor();


    }
    #endregion

    #region API fuctions
    //----------------------------------------------------------------------------Claim Points -----------------------------------------------
    IEnumerator claimPointsApi()
    {
        claimpointsArray claimpointsArr = new claimpointsArray();
        // Sends the scanned text minus its three-character prefix as the winning ticket, with the
        // logged-in retailer id.
        Debug.Log(loginID.url + "Fun_sp_update_ticket_desktop/?winval=" + scanNum.text.Substring(3) + "&retailerid=" + loginID.logedId);
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "Fun_sp_update_ticket_desktop/?winval=" + scanNum.text.Substring(3) + "&retailerid=" + loginID.logedId);
            yield return request.SendWebRequest();
        // JsonUtility cannot parse a top-level array, so the reply is wrapped under the key
        // matching the array field. The first row's Balance becomes the main balance.
        string json = "{\"Get_ClaimDetails_Result\":" + request.downloadHandler.text + "}";
        Debug.Log(request.downloadHandler.text);
        claimpointsArr = JsonUtility.FromJson<claimpointsArray>(json);
        TmainLogic.mainMoney = claimpointsArr.Get_ClaimDetails_Result[0].Balance;
        TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString();
        scanNum.text = "";
    }

    //scanAPCall
    public void scanApiFunc(string sendTic)
    {
        StartCoroutine(scanAPI(sendTic));
    }

    // Balance API call
    IEnumerator balanceAPI()
    {
        balanceclassArray balanceArr = new balanceclassArray();
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        Debug.Log( loginID.url + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        // Four-second timeout. Any error sets the network message and returns to scene 0.
        request.timeout = 4;
        yield return request.SendWebRequest();
        Debug.Log(request.downloadHandler.text);
        string json = "{\"api_result\":" + request.downloadHandler.text + "}";
        Debug.Log(request.error);
        if(request.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + request.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            
        // BALANCE_POINTS of the first row becomes mainMoney, shown with no decimals by the f0
        // format.
        balanceArr = JsonUtility.FromJson<balanceclassArray>(json);
        
        TmainLogic.mainMoney = balanceArr.api_result[0].BALANCE_POINTS; ;
        
        mainMoneyText.text = (TmainLogic.mainMoney).ToString("f0");
        }
    }

    //Lastfive results and RecentResults call function
    public IEnumerator lastfiveAPI()
    {
        lastfiveObj lastFive = new lastfiveObj();
        // Row 0 of the reply is treated as the latest draw. This method drives most per-round
        // state: it clears pending deletions, sets the next draw time and the countdown, fills the
        // result board for the scene, and on the post-draw pass plays the draw step.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url+ "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        Debug.Log(loginID.url + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        request.timeout = 4;
        yield return request.SendWebRequest();
        string json = "{\"api_result\":" + request.downloadHandler.text + "}";
        Debug.Log(json);
        if(request.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + request.error);
            SceneManager.LoadScene(0);
        }
        else
        {
        // A new round ends the chance to delete earlier tickets: delete is disabled and both
        // stored ticket lists are reset.
        TmainLogic.deleteButton.interactable = false;
        PlayerPrefs.SetString("TitosadvBet", null);
        PlayerPrefs.SetString("HocadvBet", null);
        lastFive = JsonUtility.FromJson<lastfiveObj>(json);
        
        mainMoneyText.text = TmainLogic.mainMoney.ToString("f0");
        // rcdt of the latest row becomes the print date passed to each generated ticket file, and
        // the scene-3 date label.
        printDate = DateTime.Parse(lastFive.api_result[0].rcdt);
        currentdrawid = lastFive.api_result[0].DrawID;
        DateTime now = DateTime.Now;
        // The next draw is taken as 15 minutes after the latest one. For example, a drawtimeFULL
        // of 10:00 gives 10:15, shown through h:mm.
        datevalue1 = DateTime.Parse(lastFive.api_result[0].drawtimeFULL).AddMinutes(15);
        winType = lastFive.api_result[0].WINTYPE;
        nextDrawTime = datevalue1.ToString("h:mm");
        nextDraw = datevalue1;
        nextDrawText.text = nextDrawTime;
        // Scene 1 sorts every comma-separated result from all rows. An entry whose second
        // character equals initialsSeries is appended to the board slot named by its third
        // character. For example, with series 2, '1234' goes to slot 3.
        if (TmainLogic.sceneNum == 1)
        {
            results.Clear();

            // Asiignment of results values to respective UI elements
            for (int i = 0; i < resultText.Length; i++)
            {

                resultText[i].text = "";
            }
            for (int i = 0; i < lastFive.api_result.Length; i++)
            {
                string[] separatedString = lastFive.api_result[i].result.Split(char.Parse(","));
                for (int j = 0; j < separatedString.Length; j++)
                {
                    if (!string.IsNullOrWhiteSpace(separatedString[j]))
                    {
                        results.Add(separatedString[j]);
                    }
                }
            }
            results.Sort();
            int initialnum = int.Parse(TmainLogic.initialsSeries);

            foreach (string str in results)
            {
                int second = int.Parse(str[1].ToString());
                int third = int.Parse(str[2].ToString());
                if (second == initialnum)
                {
                    resultText[third].text += str;
                }
            }
        }
        else if (TmainLogic.sceneNum == 2)
        {
            Debug.Log(PlayerPrefs.GetString("TitosadvBet"));
            if (PlayerPrefs.GetString("TitosadvBet") == "")
            {
                TmainLogic.deleteButton.interactable = false;
            }
            currentDraw.text = lastFive.api_result[0].drawtime;
            results.Clear();
            // Asiignment of results values to respective UI elements
            messege.text = lastFive.api_result[0].message;
            for (int i = 0; i < resultText.Length; i++)
            {

                resultText[i].text = "";
            }
            for (int i = 0; i < 2; i++)
            {
                string[] separatedString = lastFive.api_result[i].result.Split(char.Parse(","));
                for (int j = 0; j < separatedString.Length; j++)
                {
                    if (!string.IsNullOrWhiteSpace(separatedString[j]))
                    {      
                        results.Add(separatedString[j]);
                    }
                }
            }

            for (int i = 0; i < resultText.Length; i++)
            {

                resultText[i].text = "";
            }
            foreach (string str in results)
            {   
                int num = int.Parse(str.Substring(0, 3));
                    if(resultText[num].text == ""){
                        resultText[num].text += str.Substring(3);
                    }
                    
            }
        }
        else
        {
            // Other scenes list each row with its draw time. Results with WINTYPE 1X are yellow,
            // and others are green with their win type appended.
            todayDate.text = printDate.ToShortDateString();
            if (PlayerPrefs.GetString("HocadvBet") == "")
            {
                TmainLogic.deleteButton.interactable = false;
            }
            for (int i = 0; i < lastFive.api_result.Length; i++)
            {
                if (lastFive.api_result[i].WINTYPE == "1X")
                {
                    resultText[i].color = Color.yellow;
                    resultTimeText[i].text = lastFive.api_result[i].drawtime;
                    
                    resultText[i].text = lastFive.api_result[i].result;
                }
                else
                {
                    resultText[i].color = Color.green;
                    resultTimeText[i].text = lastFive.api_result[i].drawtime;
                    
                    resultText[i].text = lastFive.api_result[i].result + " " + lastFive.api_result[i].WINTYPE;
                }

            }
            resultNum = lastFive.api_result[0].result;


        }
        // Seconds left until the next draw. For example, a next draw at 10:15 with the time now
        // 10:07:30 gives 450.
        timer = (datevalue1 - now).TotalSeconds;
        // If the next draw would fall after 21:45, the countdown is fixed at 300 seconds and
        // frozen through timeBool, and saving is disabled.
        TimeSpan lastDraw = TimeSpan.Parse("21:45");
        if (TimeSpan.Parse(datevalue1.ToString("HH:mm")) > lastDraw)
        {
            timer = 300;
            timeBool = true;
            TmainLogic.saveButton.interactable = false;
            TmainLogic.touchDisable.SetActive(false);
        }
        TmainLogic.touchDisable.SetActive(false);
        localRoundCount = datevalue2.Minute;
        // The first reply seeds hockeyCheck so later replies can tell a new draw from a repeat.
        if (!firstDone)
        {
            hockeyCheck = datevalue1;
            firstDone = true;
        }
        // Post-draw branch, entered only after searchResultFunc set oneTime. Scene 2 hides the
        // animation after a second. Other scenes compare the draw time with hockeyCheck: a changed
        // time swaps to the second camera and starts kickMain. An unchanged time means the new
        // draw is not out yet, so searchResultFunc asks again after its delay.
        if (oneTime)
        {
            Debug.Log("dsjdsdds");
            if (TmainLogic.sceneNum == 2)
            {
                StartCoroutine(resultShowOut());
            }
            else
            {
                if (datevalue1 != hockeyCheck)
                {
                    Debug.Log(datevalue1);
                    Debug.Log(hockeyCheck);
                    hockeyCheck = datevalue1;
                    camOne.SetActive(false);
                    camTwo.SetActive(true);
                    kickMain.kickMainFunc();
                }
                else
                {
                    StartCoroutine(searchResultFunc());
                }
            }

            // Clearing oneTime re-arms Update's lock for the next round.
            oneTime = false;
        }
        
        }
    }

    /// <summary>
    /// Starts kickMain after a two-second delay.
    /// </summary>
    IEnumerator hockeyGame()
    {
        yield return new WaitForSeconds(2);
        kickMain.kickMainFunc();
    }

    // API call for saving ticket information
    IEnumerator ticketInfAPI()
    {
        ticketNum ticketNo = new ticketNum();
        // Asks the server for a fresh ticket number and hands it to sendInfoAPI. Errors return the
        // user to scene 0.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        Debug.Log(loginID.url + "SaveTicket_Generatenew2/?username="+loginID.logedId+"&usercode="+loginID.logedId);
        yield return request.SendWebRequest();
        if (request.error != null)
        {
                loginID.networkError = "Slow Connection Detected";
                Debug.Log("Error" + request.error);
                SceneManager.LoadScene(0);
        }
        else
        {

            ticketNo = JsonUtility.FromJson<ticketNum>(request.downloadHandler.text);
            ticketNumPrintstr = ticketNo.TicketNumber;
            // The next scan must match this ticket's length plus the three-character prefix.
            ticketNumLength = ticketNumPrintstr.Length + 3;
            StartCoroutine(sendInfoAPI(ticketNo.TicketNumber));
        }

    }

    // function that sends information in post form
    IEnumerator sendInfoAPI(string ticketNumber)
    {
        
        // Advance bets take the next selected time in order through advanceDate, and a normal bet
        // uses the computed next draw. Both are formatted as 24-hour HH:mm.
        string drawTime = "";
        if (!(advancebet.selectedTimes.Count == 0))
        {
            drawTime = DateTime.Parse(advancebet.selectedTimes[advanceDate]).ToString("HH:mm");
            advanceDate++;
        }
        else
        {
            Debug.Log(nextDraw);
            drawTime = nextDraw.ToString("HH:mm");
        }
        resultInfo resultInf = new resultInfo();
        Debug.Log(infoToSend);
        Debug.Log("????????????????????");
        Debug.Log(drawTime);
        Debug.Log(int.Parse(currentdrawid) + 1);
        Debug.Log(loginID.logedId);
        Debug.Log(ticketNumber);
        Debug.Log(TmainLogic.betMoney.ToString());
        Debug.Log(TmainLogic.betMoney * TmainLogic.multiplier);
        Debug.Log(infoToSend);
        Debug.Log(qtytosend);
        Debug.Log(onetosend);
        Debug.Log(infoToSend);
        Debug.Log(onetosend);
        Debug.Log(imei);
        WWWForm form = new WWWForm();
        
        form.AddField("drawtime", drawTime);
        // Bets are filed against the draw after the latest drawn one, so currentdrawid must parse
        // as an integer.
        form.AddField("drawid", int.Parse(currentdrawid) + 1);
        form.AddField("retailerid", loginID.logedId);
        form.AddField("ticketnumber", ticketNumber);
        // For totals, the scene-3 motor panel sends quantity betMoney / motorMain.money and points
        // betMoney. All other cases send quantity betMoney and points betMoney × multiplier. For
        // example, betMoney 5 with multiplier 10 gives 50 points.
        if(TmainLogic.sceneNum == 3){
            if(TmainLogic.motor.activeInHierarchy){
                form.AddField("totalqty", (TmainLogic.betMoney / TmainLogic.motorMain.money));
                form.AddField("totalpoints", (TmainLogic.betMoney).ToString());
                Debug.Log(TmainLogic.betMoney / TmainLogic.motorMain.money);
                Debug.Log((TmainLogic.betMoney).ToString());
            }else{
                form.AddField("totalqty", (TmainLogic.betMoney));
                form.AddField("totalpoints", (TmainLogic.betMoney*TmainLogic.multiplier).ToString());
            }
        }else{
            form.AddField("totalqty", (TmainLogic.betMoney));
                form.AddField("totalpoints", (TmainLogic.betMoney*TmainLogic.multiplier).ToString());
        }
        // The number and type lists are each sent under two field names. All three lists come from
        // showList's last run.
        form.AddField("number", infoToSend);
        form.AddField("qty", qtytosend);
        form.AddField("point", onetosend);
        form.AddField("numbers1", infoToSend);
        form.AddField("setnames", onetosend);
        form.AddField("IMEIno", imei);




        UnityWebRequest request = UnityWebRequest.Post(loginID.url + "SaveTicket_advance10/", form);
        Debug.Log(loginID.url + "SaveTicket_advance10/");
        yield return request.SendWebRequest();

        Debug.Log(request.downloadHandler.text);
        if (request.error != null)
        {
                            Debug.Log("Error" + request.error);
                            SceneManager.LoadScene(0);
        }
        else
        {

            // The reply is a single object, so it is parsed without wrapping.
            resultInf = JsonUtility.FromJson<resultInfo>(request.downloadHandler.text);
            if (request.error != null)
            {
                Debug.Log("Error" + request.error);
                loginID.networkError = "Slow Connection Detected";
                SceneManager.LoadScene(0);
            }
            else
            {
                // Any Status other than the string False counts as saved. The balance comes from
                // the reply, the ticket is appended to advBetDelete, and a printout is generated
                // for the draw time and print date.
                if (resultInf.Status != "False")
                {
                    TmainLogic.mainMoney = resultInf.Balance;
                    TmainLogic.mainmoneyText.text = (TmainLogic.mainMoney).ToString();
                    if (TmainLogic.sceneNum == 2)
                    {
                        allVal.lastTitos = ticketNumber;
                        lastPoints.text = (TmainLogic.betMoney * TmainLogic.multiplier).ToString();
                    }
                    advBetDelete += ticketNumber + ",";

                    TmainLogic.printObj.GenerateFile(ticketNumber, drawTime, printDate);

                    oneTime = false;
                    ticketNumPrint.text = ticketNumber;
                    if (TmainLogic.sceneNum == 3)
                    {
                        // The last saved ticket is kept on allVal so Start can restore it and the
                        // scan length next time the scene loads.
                        allVal.lastHockey = ticketNumber;

                    }
                }
                else
                {
                    ticketNumPrint.text = "Ticket Not Saved";
                    if (TmainLogic.sceneNum == 2)
                    {

                        lastPoints.text = "";
                    }
                }
                // For a single bet, the ticket alone is stored for deletion and the bet board is
                // reset here. In an advance batch, advanceEnum does this after the last ticket
                // instead.
                if (advancebet.selectedTimes.Count == 0)
                {
                    advBetDelete = "";
                    Debug.Log("ranAdv????");
                    if (TmainLogic.sceneNum == 2)
                    {

                        PlayerPrefs.SetString("TitosadvBet", ticketNumber);
                    }
                    else
                    {

                        PlayerPrefs.SetString("HocadvBet", ticketNumber);
                    }

                    TmainLogic.clearFunc();
                    advancebet.clearAll();
                    if (TmainLogic.sceneNum == 3)
                    {
                        TmainLogic.motorMain.clearMotor();
                        TmainLogic.motorMain.clearNewMotor();
                    }
                    TmainLogic.deleteButton.interactable = true;
                    if (TmainLogic.sceneNum == 2)
                    {

                        advancebet.allButton.interactable = false;
                    }
                    TmainLogic.saveButton.interactable = true;
                }
                // Releases a waiting advanceEnum. This is reached on both saved and rejected
                // replies, but not on request errors, which leave the scene.
                taskdone = true;
            }
        }
    }

    // function that scans the barcode
    IEnumerator scanAPI(string sendTic)
    {
        scanObj scanObject = new scanObj();

        // Looks up the scanned ticket. The result graphics are picked from the part of the first
        // row's Message before its first comma.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "fun_get_ticketdetails?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);

        Debug.Log(loginID.url + "fun_get_ticketdetails?ticketnumber=" + sendTic + "&retailerid=" + loginID.logedId);
        yield return request.SendWebRequest();
        string json = "{\"Get_TICKETDETAILS_Result\":" + request.downloadHandler.text + "}";
        Debug.Log(request.downloadHandler.text);
        if (request.error != null)
        {
            Debug.Log("Error" + request.error);
        }
        else
        {
            // The array stays all nulls when the ticket has winning points, so messegeSplit[0] is
            // null and the win branch below is taken.
            string[] messegeSplit = new string[2];
            scanObject = JsonUtility.FromJson<scanObj>(json);
            // Scene 3 winners get their details listed by winapi.
            if(scanObject.Get_TICKETDETAILS_Result[0].winningpoints > 0){
                if (TmainLogic.sceneNum == 3)
                {
                    StartCoroutine(winapi(sendTic));
                } 
                
            }
            else
            {
                messegeSplit = scanObject.Get_TICKETDETAILS_Result[0].Message.Split(char.Parse(","));
            }
            if(TmainLogic.sceneNum == 2){
                winPanel.SetActive(false);
            }
            Debug.Log(scanNum.text);
            // The full scanned text, including its prefix, is shown on the result panel.
            ticketScanText.text = scanNum.text;
            anim.SetActive(true);
            
            // An already claimed ticket shows the server's full message. youWin is not set, so
            // claim only clears the box.
            if (messegeSplit[0] == "Ticket already claimed")
            {
                winImage.sprite = alreadyClaimed;
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
                winText.text = "";
                textIm.sprite = alreadyText;
                ticketInfoText.SetActive(true);
                scanText.text = scanObject.Get_TICKETDETAILS_Result[0].Message;
            }
            else if (messegeSplit[0] == null)
            {
                if (TmainLogic.sceneNum == 3)
                    {

                        StartCoroutine(winapi(sendTic));
                    }
                    else
                    {
                        // In scene 2, each winning row gives one line. Characters 1 to 3 of number
                        // index alphaNames, and the rest from character 4 follows. For example,
                        // 'A00745' shows alphaNames[7] followed by 45. Points are summed and the
                        // text box grows 50 units per row.
                        winPanel.SetActive(true);
                        textIm.sprite = winImtext;
                        winImage.sprite = null;

                        int winPoints = 0;
                        string name = "";
                        int extraChange = 0;
                        for (int a = 0; a < scanObject.Get_TICKETDETAILS_Result.Length; a++)
                        {
                            Debug.Log(scanObject.Get_TICKETDETAILS_Result[a].number);
                            Debug.Log(scanObject.Get_TICKETDETAILS_Result[a].number.Substring(0, 1));
                            string setName = TmainLogic.alphaNames[int.Parse(scanObject.Get_TICKETDETAILS_Result[a].number.Substring(1, 3))];
                            string num = scanObject.Get_TICKETDETAILS_Result[a].number.Substring(4);
                            name += setName + num + " ";
                            winPoints += scanObject.Get_TICKETDETAILS_Result[a].winningpoints;
                            extraChange += 50;
                        }

                        winText.text = (name);
                        textIm.sprite = winImtext;
                        youWin = true;
                        scanText.text = "Win Points : " + winPoints.ToString();

                    textrect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, extraChange);

                        Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
                        ticketInfoText.SetActive(true);
                    }
                

            }


            else if (messegeSplit[0] == "No Winning.")
            {
                // The remaining outcomes each set a matching pair of sprites, clear the win list
                // and hide the ticket text. A message that matches none of them leaves the
                // previous graphics in place.
                textIm.sprite = lostText;
                winImage.sprite = lost;
                winText.text = "";
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
                ticketInfoText.SetActive(false);
            }
            else if (messegeSplit[0] == "Ticket is Cancelled.")
            {
                textIm.sprite = deleteText;
                winImage.sprite = deleted;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (messegeSplit[0] == "Invalid Ticket.")
            {
                winImage.sprite = invalid;
                textIm.sprite = invalidtext;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (messegeSplit[0] == "Result not declared yet.")
            {
                textIm.sprite = notDecText;
                winImage.sprite = notDeclared;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (messegeSplit[0] == "Invalid Counter.")
            {
                textIm.sprite = invalidtext;
                winImage.sprite = counter;
                winText.text = "";
                ticketInfoText.SetActive(false);
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
            }
        }
    }

    // function calls for results in results report
    IEnumerator resultsFunc()
    {
        resultsApi resultObject = new resultsApi();
        // The query date is '20', then the year, month and day option texts joined by hyphens. For
        // example, texts 24, 03 and 07 give 2024-03-07. The same date is shown in dateClear.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return request.SendWebRequest();
        string json = "{\"api_result\":" + request.downloadHandler.text + "}";
        Debug.Log(json);

        if(request.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + request.error);
            SceneManager.LoadScene(0);
        }
        else
        {
        dateClear.text = ("20" + year.options[year.value].text + " - " + month.options[month.value].text + " - " + day.options[day.value].text);

        resultObject = JsonUtility.FromJson<resultsApi>(json);
        if (TmainLogic.sceneNum == 1)
        {
            for (int i = 0; i < resultsText.Length; i++)
            {
                resultsText[i].text = "";
            }
        }

        string finalResult = "";
        List<string> timesList = new List<string>();
        results.Clear();
        resultsData.Clear();
        // The first pass maps each draw time to its result. The inner loop runs once, for j = i.
        for (int i = 0; i < resultObject.api_result.Length; i++)
        {
            for (int j = i; j < i + 1; j++)
            {
                finalResult += resultObject.api_result[j].result;
            }
            timesList.Add(resultObject.api_result[i].drawtime);
            resultsData[resultObject.api_result[i].drawtime] = finalResult;
            finalResult = "";
        }

        // The second pass builds two columns: result0 from rows 0, 2, 4 and so on, and result1
        // from rows 1, 3, 5 and so on. Each draw is prefixed with '(  ' and its time so
        // indiresultPress can split the draws apart again.
        for (int z = 0; z < 2; z++)
        {
            Debug.Log(z);
            for (int i = z; i < resultObject.api_result.Length; i += 2)
            {

                finalResult += "(  " + resultObject.api_result[i].drawtime;
                finalResult += resultObject.api_result[i].result;
            }
            resultsData.Add("result" + z.ToString(), finalResult);
            finalResult = "";
        }

        // Scene 1 shows the first draw. Its entries are sorted and appended to the slot given by
        // characters 1 and 2 read as a two-digit number, so an entry with 0 and 7 there goes to
        // slot 7. Other scenes open the column view.
        if (TmainLogic.sceneNum == 1)
        {
            string[] separatedString = resultsData[timesList[0]].Split(char.Parse(","));
            for (int i = 0; i < separatedString.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(separatedString[i]))
                {
                    results.Add(separatedString[i]);
                }
            }

            results.Sort();
            foreach (string str in results)
            {
                char first = (str[1]);
                char second = (str[2]);
                string indexString = first.ToString() + second.ToString();
                resultsText[int.Parse(indexString)].text += str;
            }
        }
        else
        {
            indiresultPress();
        }
        // The time picker caption starts at the first draw's time, which timeChange later uses as
        // its lookup key.
        timeSelectText.text = resultObject.api_result[0].drawtime;
        }
    }

    // Function for time change in combination results
    public void timeChange()
    {
        // Redraws the scene-1 board for the draw time in the picker caption, using the same
        // two-digit slot rule as resultsFunc. A time missing from resultsData gives an empty
        // string and so an empty board.
        string[] separatedString;
        string timeResult;
        for (int i = 0; i < resultsText.Length; i++)
        {
            resultsText[i].text = "";
        }
        results.Clear();
        resultsData.TryGetValue(timeSelectText.text, out timeResult);
        separatedString = (timeResult ?? "").Split(char.Parse(","));
        for (int j = 0; j < separatedString.Length; j++)
        {
            if (!string.IsNullOrWhiteSpace(separatedString[j]))
            {
                results.Add(separatedString[j]);
            }
        }

        results.Sort();
        foreach (string str in results)
        {
            char first = (str[1]);
            char second = (str[2]);
            string indexString = first.ToString() + second.ToString();
            resultsText[int.Parse(indexString)].text += str;
        }
    }

    // function for individual results in combination result
    public void indiresultPress()
    {
        // Scene 1 uses the pressed button's name as the result column, and it must be 0 or 1, the
        // only column keys. Old rows are destroyed first, so repeated presses do not stack.
        if (TmainLogic.sceneNum == 1)
        {
            foreach (Transform child in indiParent.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
            mainPanel.SetActive(false);
            indiPanel.SetActive(true);
            timesDrop.interactable = false;

            results.Clear();
            int buttonId = int.Parse(EventSystem.current.currentSelectedGameObject.name);
            splitarray = resultsData["result" + buttonId.ToString()].Split(char.Parse("("));
            int num = 0;
            Debug.Log(splitarray[0]);
            indiResultsSep indiRS = null;
            // Splitting on '(' leaves an empty first piece, so i starts at 1. Each draw gets one
            // row prefab, and its comma parts are placed by their second character: a digit d goes
            // to nums[d + 1]. Anything else, such as the leading piece that starts with spaces and
            // the draw time, goes to nums[0].
            for (int i = 1; i < splitarray.Length; i++)
            {
                string[] splitTwo = splitarray[i].Split(char.Parse(","));
                indiRS = Instantiate(indiObj, indiParent).GetComponent<indiResultsSep>();
                for (int j = 0; j < splitTwo.Length; j++)
                {
                    if (j > 0)
                    {
                        splitTwo[j] = splitTwo[j].TrimStart();
                    }
                    results.Add(splitTwo[j]);
                }
                foreach (string str in results)
                {

                    Debug.Log(str[1].ToString());
                    if (int.TryParse(str[1].ToString(), out num))
                    {
                        Debug.Log(num);
                        Debug.Log(indiRS.gameObject.name);
                        indiRS.nums[num + 1].text += str;
                    }
                    else
                    {
                        indiRS.nums[0].text = str;
                    }
                }
                results.Clear();
            }
        }
        else
        {
            // Other scenes always build both columns, result0 under indiParent and result1 under
            // indiParentTwo. Parts with a digit second character add their last two characters to
            // nums[1], and other parts set nums[0].
            foreach (Transform child in indiParent.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
            foreach (Transform child in indiParentTwo.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
            mainPanel.SetActive(false);
            indiPanel.SetActive(true);
            timesDrop.interactable = false;
            results.Clear();
            int num = 0;
            {
                indiResultsSep indiRS = null;
                splitarray = null;
                for (int i = 0; i < 2; i++)
                {
                    Debug.Log(resultsData["result" + i.ToString()]);
                    splitarray = resultsData["result" + i.ToString()].Split(char.Parse("("));
                    for (int j = 1; j < splitarray.Length; j++)
                    {
                        string[] splitTwo = splitarray[j].Split(char.Parse(","));
                        if (i == 0)
                        {
                            indiRS = Instantiate(indiObj, indiParent).GetComponent<indiResultsSep>();
                        }
                    else
                        {
                            indiRS = Instantiate(indiObj, indiParentTwo).GetComponent<indiResultsSep>();
                        }

                        for (int k = 0; k < splitTwo.Length; k++)
                        {
                            if (k > 0)
                            {
                                splitTwo[k] = splitTwo[k].TrimStart();
                            }
                            results.Add(splitTwo[k]);
                        }
                        foreach (string str in results)
                        {
                            if (int.TryParse(str[1].ToString(), out num))
                            {
                            indiRS.nums[1].text += str.Substring(str.Length - 2) + " ";
                            }
                            else
                            {
                                indiRS.nums[0].text = str;
                            }
                        }
                        results.Clear();

                    }
                }
            }
        }
    }

    //exits the results panel
    public void exitResults()
    {
        resultPanel.SetActive(false);
        gifObj.SetActive(true);
        animationObj.SetActive(false);
    }

    // function that opens current result panel in combination results
    public void currentPanel()
    {
        mainPanel.SetActive(true);
        indiPanel.SetActive(false);
        timesDrop.interactable = true;
    }

    IEnumerator otherResultsFunc()
    {
        resultsApi resultObject = new resultsApi();
        // Same date query as resultsFunc. Old rows are destroyed, and each draw becomes one row
        // showing its time and the result minus its first three characters.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(loginID.url + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return request.SendWebRequest();
        string json = "{\"api_result\":" + request.downloadHandler.text + "}";
        Debug.Log(json);
        if (request.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + request.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            resultObject = JsonUtility.FromJson<resultsApi>(json);
            dateClear.text = ("20" + year.options[year.value].text + " - " + month.options[month.value].text + " - " + day.options[day.value].text);
            foreach (Transform child in indiParent.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        
            for (int i = 0; i < resultObject.api_result.Length; i++)
            {
               Instantiate(indiObj, indiParent).GetComponent<indiResultAtwo>().nums.text = resultObject.api_result[i].drawtime + "      " + resultObject.api_result[i].result.Substring(3);
            }
        }
    }



    IEnumerator winapi(string sendTic)
    {
        winObj scanObject = new winObj();

        // Lists every winning row as its ntype and number followed by a comma, and sums the
        // points. The text box grows 50 units per row, so three rows give 150. The first row's
        // WINTYPE follows the total.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "Fun_sp_get_ticket_win_details?ticketnumber=" + sendTic);

        Debug.Log(loginID.url + "Fun_sp_get_ticket_win_details?ticketnumber=" + sendTic+"&retailerid="+loginID.logedId);
        yield return request.SendWebRequest();
        string json = "{\"Get_TICKETDETAILS_Result\":" + request.downloadHandler.text + "}";
        Debug.Log(request.downloadHandler.text);
        scanObject = JsonUtility.FromJson<winObj>(json);
        {

            textIm.sprite = winImtext;
            winImage.sprite = winrefHoc;
            int winPoints = 0;
            string name = "";
            int extraChange = 0;
            for (int a = 0; a < scanObject.Get_TICKETDETAILS_Result.Length; a++)
            {
                Debug.Log(scanObject.Get_TICKETDETAILS_Result[a].number);
                name += scanObject.Get_TICKETDETAILS_Result[a].ntype + " "+ scanObject.Get_TICKETDETAILS_Result[a].number + ", ";
                winPoints += scanObject.Get_TICKETDETAILS_Result[a].winningpoints;
                extraChange += 50;
            }
            Debug.Log(name);
            winText.text = (name);
            textIm.sprite = winImtext;
            youWin = true;
            scanText.text = "Win Points : " + winPoints.ToString() + "  " + scanObject.Get_TICKETDETAILS_Result[0].WINTYPE;

                                textrect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, extraChange);

            Debug.Log(scanObject.Get_TICKETDETAILS_Result[0].NARRATION);
                                ticketInfoText.SetActive(true);
                                
        }
    }

    IEnumerator cancelBetAPI(string tickNum, bool delOne)
    {
        cancelbetarray canbetArr = new cancelbetarray();
        // Cancels the ticket whose number is passed, sending it as the drawid field. On error
        // taskdone is still set, so a waiting deleteTicketAdvance moves on.
        UnityWebRequest request = UnityWebRequest.Get(loginID.url + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + tickNum);
        Debug.Log(loginID.urlFour + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + tickNum);
        yield return request.SendWebRequest();

        string json = "{\"api_result\":" + request.downloadHandler.text + "}";
        Debug.Log(request.downloadHandler.text);
        if (request.error != null)
        {
            Debug.Log("Error" + request.error);
            taskdone = true;
            if (delOne)
            {
                TmainLogic.touchDisable.SetActive(false);
            }
        }
        else
        {
            canbetArr = JsonUtility.FromJson<cancelbetarray>(json);
            // printObj.path must already point at this ticket's printout. Its last four characters
            // are cut and the file is renamed with '  deleted.pdf' appended.
            string path = TmainLogic.printObj.path.Substring(0, TmainLogic.printObj.path.Length - 4);
            File.Move(TmainLogic.printObj.path, path + "  deleted.pdf");
            deleteTicket.SetActive(true);
            // The reply's Balance replaces the main balance shown on screen.
            TmainLogic.mainMoney = canbetArr.api_result[0].Balance;
            mainMoneyText.text = (TmainLogic.mainMoney).ToString("f0");
            taskdone = true;
            // delOne marks a single delete, which unlocks input, disables delete and resets the
            // stored ticket. A batch caller does this after its loop instead.
            if (delOne)
            {
                TmainLogic.touchDisable.SetActive(false);
                TmainLogic.deleteButton.interactable = false;
                if (TmainLogic.sceneNum == 3)
                {

                    PlayerPrefs.SetString("HocadvBet", null);
                }
                else
                {

                    PlayerPrefs.SetString("TitosadvBet", null);
                }
            }
           
            oneTime = false;
        }
    }

    IEnumerator boolApiFunc()
    {
        statusBool boolObject = new statusBool();

        // Reads a list of games with on/off flags. If the entry named gameChoose is switched off,
        // the app returns to scene 0.
        UnityWebRequest request = UnityWebRequest.Get("https://status.lottery.example/getStatus");
        request.timeout = 4;
        yield return request.SendWebRequest();
        Debug.Log(request.downloadHandler.text);
        boolObject = JsonUtility.FromJson<statusBool>(request.downloadHandler.text);
        if (request.error != null)
        {
            Debug.Log("Error" + request.error);
        }
        else
        {
            string gameChoose = "TitosPC";

            for (int i = 0; i < boolObject.games.Length; i++)
            {

                if (boolObject.games[i].gameName == gameChoose)
                {
                    if (!boolObject.games[i].gameStatus)
                    {
                        SceneManager.LoadScene(0);
                    }
                }
            }
        }
    }

    // function that retrieves a link from a server
    IEnumerator getLinkFunc()
    {
        imageGet getLink = new imageGet();

        // Fetches an image URL and a caption. A non-empty link shows the caption and loads the
        // image.
        UnityWebRequest request = UnityWebRequest.Get("https://status.lottery.example/getImageLink");
        request.timeout = 4;
        yield return request.SendWebRequest();
        Debug.Log(request.downloadHandler.text);
        getLink = JsonUtility.FromJson<imageGet>(request.downloadHandler.text);
        if (request.error == null)
        {
            {
                if (!string.IsNullOrEmpty(getLink.imageLink))
                {
                    messegeText.text = getLink.sentence;
                    StartCoroutine(getImage(getLink.imageLink));
                }
            }
        }
    }

    //function that uses the link to display gif or image
    IEnumerator getImage(string media)
    {
        Debug.Log(media);
        // The using block disposes the request once the texture is read. The texture becomes a
        // sprite covering the whole image, with its pivot at the centre and 100 pixels per unit.
        using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(media))

        {
            yield return request.SendWebRequest();

            if (request.error != null)
            {
                Debug.Log(request.error);
            }
            else
            {

                Texture2D tex = ((DownloadHandlerTexture)request.downloadHandler).texture;
                Sprite sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100.0f);
                getIm.sprite = sprite;
                getIm.gameObject.SetActive(true);
            }
        }
    }

    #endregion

    #region API classes

    /// <summary>
    /// Reply shapes for JsonUtility. Field names must match the JSON keys exactly, including case.
    /// Each wrapper class's array field name matches the key added around the raw array reply.
    /// </summary>
    [Serializable]
    public class claimPoints
    {

        public string Status;
        public float Balance;
    }

    [Serializable]
    public class claimpointsArray
    {

        public claimPoints[] Get_ClaimDetails_Result;

    }
    [Serializable]
    public class balanceclass
    {

        public float BALANCE_POINTS;
    }

    [Serializable]
    public class balanceclassArray
    {

        public balanceclass[] api_result;

    }

    /// <summary>
    /// One draw row from lastfiveAPI. rcdt and drawtimeFULL go through DateTime.Parse, DrawID
    /// through int.Parse in sendInfoAPI, and result is split on commas.
    /// </summary>
    [Serializable]
    public class lastfive
    {

        public string ID;
        public string last12records;
        public string rcdt;
        public string result;
        public string drawtime;
        public string drawtimeFULL;
        public float winner;
        public string ServerTime;
        public int ticketcount;
        public string DrawID;

        public string WINTYPE;
        public string message;
    }

    [Serializable]
    public class lastfiveObj
    {

        public lastfive[] api_result;
    }

    [Serializable]
    public class ticketNum
    {

        public string TicketNumber;
    }

    [Serializable]
    public class resultInfo
    {

        public float Balance;
        public string Status;
    }

    /// <summary>
    /// scanAPI reads Message, NARRATION, number and winningpoints. Any winningpoints above zero on
    /// the first row marks a winner.
    /// </summary>
    [Serializable]
    public class scanclass
    {

        public string Message;
        public float Winning_points;
        public string STATUS;
        public string NARRATION;
        public string number;
        public int winningpoints;
        public string wINNINGnUMBER;
    }

    [Serializable]
    public class scanObj
    {

        public scanclass[] Get_TICKETDETAILS_Result;
    }

    /// <summary>
    /// Report row. resultsFunc and otherResultsFunc read only result and drawtime.
    /// </summary>
    [Serializable]
    public class resultApi
    {

        public string result;
        public string drawtimeFULL;
        public string drawtime;
        public string STATUS;
        public string NARRATION;
        public string number;

        public int winningpoints;
    }

    [Serializable]
    public class resultsApi
    {

        public resultApi[] api_result;
    }

    /// <summary>
    /// winapi reads ntype, number, winningpoints and WINTYPE from each row.
    /// </summary>
    [Serializable]
    public class winclass
    {

        public string Message;
        public float Winning_points;
        public string STATUS;
        public string NARRATION;
        public string number;
        public int winningpoints;
        public string wINNINGnUMBER;
        public string ntype;
        public string WINTYPE;
    }

    [Serializable]
    public class winObj
    {

        public winclass[] Get_TICKETDETAILS_Result;
    }

    [Serializable]
    public class cancelBetclass
    {

        public string Message;
        public float Balance;

    }

    [Serializable]
    public class cancelbetarray
    {

        public cancelBetclass[] api_result;
    }

    [Serializable]
    public class statusBool
    {

        public gamesA[] games;

    }

    /// <summary>
    /// One entry of the status reply. boolApiFunc matches gameName and leaves the scene when
    /// gameStatus is false.
    /// </summary>
    [Serializable]
    public class gamesA
    {
        public bool gameStatus;
        public string gameName;
    }

    [Serializable]
    public class imageGet
    {

        public string imageLink;
        public string sentence;
    }
    #endregion
}

/*
 * Shows past draw results for four games, picked by date. Start first queries a status endpoint,
 * and only when it answers true does it unlock the screen and load the first game's results.
 * openPanels switches between the four panels using the pressed button's name, and dateChange
 * keeps two sets of date dropdowns in step. Both then refetch through the coroutine for the
 * current panel h. Each coroutine builds the same date query, parses the reply with JsonUtility
 * and fills one or two formParents containers with row prefabs. Any network error sets
 * loginID.networkError and loads scene 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class resultApk : MonoBehaviour
{

    /// <summary>
    /// JsonUtility maps fields by name, so these names must match the keys in the reply. Keys with
    /// no matching field are ignored.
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
    /// <summary>
    /// JsonUtility cannot read a top-level JSON array, so array replies are wrapped as an
    /// api_result object before parsing.
    /// </summary>
    [Serializable]
    public class resultsApi
    {
        public resultApi[] api_result;
    }
    [Serializable]
    public class resultShow
    {
        public bool column1;
    }
    /// <summary>
    /// Zero-based month indexes whose day list gets 31 options. All other months get 30.
    /// </summary>
    public List<int> dayContain = new List<int>();
    /// <summary>
    /// Filled by resultsFunc under the keys result0 and result1, and read by indiresultPress.
    /// </summary>
    public Dictionary<string, string> resultsData = new Dictionary<string, string>();
    public List<string> results = new List<string>();
    private string urlOne = "http://g1api15.results.example/Home/";
    private string urlTwo = "http://g2api15.results.example/Home/";
    private string urlThree = "http://g3api15.results.example/Home/";
    private string urlFour = "http://g5api15.results.example/Home/";

    public Transform[] formParents;
    public GameObject belnorioPref;
    public GameObject hockeyPref;
    public GameObject footballPref;
    public GameObject cardPref;
    public GameObject[] parents;

    public TMP_Dropdown month;
    public TMP_Dropdown day;
    public TMP_Dropdown year;

    public TMP_Dropdown monthTwo;
    public TMP_Dropdown dayTwo;
    public TMP_Dropdown yearTwo;

    public TextMeshProUGUI label;
    public TextMeshProUGUI labelTwo;
    public string[] splitarray;

    public Sprite[] cardImageRef;

    /// <summary>
    /// Index of the open panel, parsed from the pressed button's name. dateChange refetches for
    /// this panel.
    /// </summary>
    public int h;

    public Button[] games;
    public Button[] gamesTwo;

    public GameObject touchDisable;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(resultsFuncStart());
    }


    /// <summary>
    /// The pressed object's name must parse as an int. The values 0 to 3 choose a panel and its
    /// fetch, and parents, games and gamesTwo are all indexed by that value.
    /// </summary>
    public void openPanels()
    {
        // Re-enables every game button in both rows, then disables only the chosen pair, so the
        // open game cannot be picked again.
        for (int i = 0; i < games.Length; i++)
        {
            gamesTwo[i].interactable = true;
            games[i].interactable = true;
        }

        // Empties and hides each panel before showing the chosen one, which removes rows left from
        // the previous game.
        for (int i = 0; i < parents.Length; i++)
        {
            foreach (Transform child in formParents[i])
            {
                Destroy(child.gameObject);
            }
            parents[i].SetActive(false);
        }
        h = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        parents[h].SetActive(true);
        games[h].interactable = false;
        gamesTwo[h].interactable = false;

        // Game 0 is shown in landscape and the other games in portrait.
        switch (h)
        {
            case 0:
                StartCoroutine(resultsFunc());
                Screen.orientation = ScreenOrientation.LandscapeRight;
                break;
            case 1:
                StartCoroutine(otherResultsFunc());
                Screen.orientation = ScreenOrientation.Portrait;
                break;
            case 2:
                StartCoroutine(otherResultsFuncFootball());
                Screen.orientation = ScreenOrientation.Portrait;
                break;
            case 3:
                StartCoroutine(otherResultsFuncCard());
                Screen.orientation = ScreenOrientation.Portrait;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets both month dropdowns to the current month; DateTime.Month starts at 1 while option
    /// indexes start at 0. It then rebuilds both day lists with zero-padded labels, selects today
    /// and loads game 0's results. The year dropdowns are left as they are.
    /// </summary>
    public void resultsOpen()
    {
        month.value = System.DateTime.Now.Month - 1;
        monthTwo.value = System.DateTime.Now.Month - 1;

        if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            dayTwo.ClearOptions();
            // This loop stops before 32 and gives 01 to 31. The else branch stops before 31 and
            // gives 01 to 30.
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                    dayTwo.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
                    dayTwo.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
                }
            }
        }

        else
        {
            day.options.Clear();
            dayTwo.options.Clear();
            for (int i = 1; i < 31; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                    dayTwo.options.Add(new TMP_Dropdown.OptionData("0" + (i).ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
                    dayTwo.options.Add(new TMP_Dropdown.OptionData((i).ToString()));
                }
            }
        }
        day.value = System.DateTime.Now.Day - 1;
        dayTwo.value = System.DateTime.Now.Day - 1;

        
        // When the first day is selected, both captions are also written directly as 1.
        if (day.value == 0)
        {
            label.text = "1";
            labelTwo.text = "1";
        }

        StartCoroutine(resultsFunc());
    }

    public void Exit()
    {
        Application.Quit();
    }


    /// <summary>
    /// Copies the choices from the visible set of dropdowns into the hidden set, or the other way
    /// round, so both show the same date.
    /// </summary>
    public void dateChange()
    {
        if (day.gameObject.activeInHierarchy)
        {
            dayTwo.value = day.value;
            yearTwo.value = year.value;
            monthTwo.value = month.value;
            labelTwo.text = label.text;
        }
        else
        {
            day.value = dayTwo.value;
            year.value = yearTwo.value;
            month.value = monthTwo.value;
            label.text = labelTwo.text;
        }

        // The day options follow the month as in resultsOpen: 31 for months in dayContain, else
        // 30. Losing the 31st moves the pick to the 30th, in the set in view, which refetches.
        if (dayContain.Contains(month.value) && day.options.Count == 30)
        {
            day.options.Add(new TMP_Dropdown.OptionData("31"));
            dayTwo.options.Add(new TMP_Dropdown.OptionData("31"));
        }
        else if (!dayContain.Contains(month.value) && day.options.Count == 31)
        {
            day.options.RemoveAt(30);
            dayTwo.options.RemoveAt(30);
            if (day.value == 30)
            {
                (day.gameObject.activeInHierarchy ? day : dayTwo).value = 29;
            }
        }

        switch (h)
        {
            case 0:
                StartCoroutine(resultsFunc());
                break;
            case 1:
                StartCoroutine(otherResultsFunc());
                break;
            case 2:
                StartCoroutine(otherResultsFuncFootball());
                break;
            case 3:
                StartCoroutine(otherResultsFuncCard());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// If column1 comes back false, the coroutine ends with touchDisable still active and no
    /// results loaded.
    /// </summary>
    IEnumerator resultsFuncStart() {
        resultShow show = new resultShow();
        using UnityWebRequest www = UnityWebRequest.Get("http://g5api15.results.example/Home/get_result_status");
        Debug.Log(urlOne + "get_result_status");
        yield return www.SendWebRequest();

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }

        show = JsonUtility.FromJson<resultShow>(www.downloadHandler.text);
        if (show.column1)
        {
            touchDisable.SetActive(false);
            resultsOpen();
            yield break;
        }
       
    }

    /// <summary>
    /// The date goes out as 20 plus the year option's text, then the month and day option texts,
    /// joined with dashes, so the year options need two-digit text. This fetch fills two columns,
    /// while the other games fill one.
    /// </summary>
    IEnumerator resultsFunc()
    {
        resultsApi resultObject = new resultsApi();
        using UnityWebRequest www = UnityWebRequest.Get(urlOne + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" +"20"+year.options[year.value].text+"-"+ month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlOne + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        yield return www.SendWebRequest();


        // The reply is a bare array. Wrapping it under api_result lets JsonUtility read it into
        // resultsApi.
        string json = "{\"api_result\":" + www.downloadHandler.text + "}";
        Debug.Log(json);
        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }

        resultObject = JsonUtility.FromJson<resultsApi>(json);
        string finalResult = "";
        results.Clear();
        // Clearing is needed because Dictionary.Add throws on a key that is already present.
        resultsData.Clear();

        // Splits the draws by position: j = 0 takes entries 0, 2, 4 and j = 1 takes 1, 3, 5. Each
        // entry is appended as (, two spaces, drawtime and result. With three entries, result0
        // holds entries 0 and 2 and result1 holds entry 1.
        for (int j = 0; j < 2; j++)
        {
            Debug.Log(j);
            for (int i = j; i < resultObject.api_result.Length; i = i + 2)
            {
                finalResult = finalResult + "(  " + resultObject.api_result[i].drawtime;
                finalResult += resultObject.api_result[i].result;
            }
            resultsData.Add("result"+j.ToString(), finalResult);
            finalResult = "";
        }
        indiresultPress();
    }


    /// <summary>
    /// Turns the two strings built by resultsFunc into rows, one row per ( segment, in
    /// formParents[0] and formParents[1]. Both columns use the same prefab.
    /// </summary>
    public void indiresultPress()
    {
        foreach (Transform child in formParents[0].transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in formParents[1].transform)
        {
            Destroy(child.gameObject);
        }

        results.Clear();
        int x = 0;
        indiResultsSep row = null;
        splitarray = null;
        for (int i = 0; i < 2; i++)
        {
            splitarray = resultsData["result" + i.ToString()].Split(char.Parse("("), System.StringSplitOptions.None);
            // Starts at 1 because the text before the first ( is empty.
            for (int j = 1; j < splitarray.Length; j++)
            {
                // Each segment is split on commas, and every piece after the first loses its
                // leading spaces.
                string[] splitArrayTwo = splitarray[j].Split(char.Parse(","), System.StringSplitOptions.None);
                if (i == 0)
                {
                    row = Instantiate(belnorioPref, formParents[0]).GetComponent<indiResultsSep>();
                }
                else
                {
                    row = Instantiate(belnorioPref, formParents[1]).GetComponent<indiResultsSep>();
                }

                for (int k = 0; k < splitArrayTwo.Length; k++)
                {
                    if (k > 0)
                    {
                        splitArrayTwo[k] = splitArrayTwo[k].TrimStart();
                    }
                    results.Add(splitArrayTwo[k]);
                }

                foreach (string piece in results)
                {
                    // A piece whose second character is a digit adds its last two characters and a
                    // space to nums[1], so a piece x47 adds 47. Any other piece replaces nums[0];
                    // this includes the first piece, which still starts with two spaces.
                    if (int.TryParse(piece[1].ToString(), out x))
                    {
                        row.nums[1].text += piece.Substring(piece.Length - 2) + " ";
                    }
                    else
                    {
                        row.nums[0].text = piece;
                    }
                }
                results.Clear();
            }
        }
    }



    /// <summary>
    /// Game 1 gets one row per draw in formParents[2], showing the drawtime and the result from its
    /// fourth character on.
    /// </summary>
    IEnumerator otherResultsFunc()
    {
        resultsApi resultObject = new resultsApi();
        using UnityWebRequest www = UnityWebRequest.Get(urlTwo + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlTwo + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        yield return www.SendWebRequest();


        string json = "{\"api_result\":" + www.downloadHandler.text + "}";
        Debug.Log(json);

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }
        resultObject = JsonUtility.FromJson<resultsApi>(json);
        foreach (Transform child in formParents[2].transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < resultObject.api_result.Length; i++)
        {
            indiResultAtwo row = Instantiate(hockeyPref, formParents[2]).GetComponent<indiResultAtwo>();
            row.nums.text = resultObject.api_result[i].drawtime + "      "  + resultObject.api_result[i].result.Substring(3);
        }   
    }

    IEnumerator otherResultsFuncCard()
    {
        resultsApi resultObject = new resultsApi();
        using UnityWebRequest www = UnityWebRequest.Get(urlFour + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlFour + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        yield return www.SendWebRequest();

        // This reply is parsed as sent, without the api_result wrapper, so it must already be that
        // object. Parsing only happens when the request has no error.
        string json = www.downloadHandler.text;
        Debug.Log(json + "api value");
        if (www.error == null)
        {
            resultObject = JsonUtility.FromJson<resultsApi>(json);
        }

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }
        foreach (Transform child in formParents[4].transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < resultObject.api_result.Length; i++)
        {
            indiResultAtwo row = Instantiate(cardPref, formParents[4]).GetComponent<indiResultAtwo>();
            row.nums.text = resultObject.api_result[i].drawtime;
            // The fifth and sixth characters of result, read as a number, choose the card sprite,
            // so that number must be a valid index of cardImageRef.
            row.image.sprite = cardImageRef[int.Parse(resultObject.api_result[i].result.Substring(4,2))];

        }
    }

  /// <summary>
  /// Game 2 gets one row per draw in formParents[3], showing the drawtime and the fifth and sixth
  /// characters of the result.
  /// </summary>
  IEnumerator otherResultsFuncFootball()
    {
        resultsApi resultObject = new resultsApi();
        using UnityWebRequest www = UnityWebRequest.Get(urlThree + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-"+ month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlThree + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=" + "20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        yield return www.SendWebRequest();

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }
        resultObject = JsonUtility.FromJson<resultsApi>("{\"api_result\":" + www.downloadHandler.text + "}");

        foreach (Transform child in formParents[3].transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < resultObject.api_result.Length; i++)
        {
            indiResultAtwo row = Instantiate(footballPref, formParents[3]).GetComponent<indiResultAtwo>();
            row.nums.text = resultObject.api_result[i].drawtime + "        " + resultObject.api_result[i].result.Substring(4,2);
        }
    }


}

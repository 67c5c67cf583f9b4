/*
 * Lists upcoming draw slots 15 minutes apart, starting from MainLogic.apimain.datevalue1, on a
 * toggle array. The player ticks slots one by one, by a typed count or all at once, and
 * MainLogic's bet and doubled-bet labels follow the number of slots chosen. OnEnable and
 * onOutSelect lay the slots out and count them in enabledObj, which numSelect and selectAll treat
 * as the upper bound. selectedTimes outlives each opening, so re-laying the slots ticks again any
 * stored time that is still on offer; closeAdvancePanel rebuilds it from the ticked, visible
 * toggles and then hides mainParent.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;



public class advanceBet : MonoBehaviour
{
    /// <summary>
    /// Active toggles always form a run from index 0: slot times only advance while inside the hour
    /// window, so index i holds the (i+1)th earliest draw.
    /// </summary>
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public thousandmainLogic MainLogic;
    public TMP_InputField selectNums, outSelectNums;
    public Button allButton;
    public TextMeshProUGUI totalText, selectedText;
    /// <summary>
    /// Chosen slots as DateTime "t" strings, the culture's short time, matched against each
    /// toggle's times by exact string.
    /// </summary>
    public List<string> selectedTimes = new List<string>();
    /// <summary>
    /// Number of slots currently laid out; the bound for numSelect's count and the prefix that
    /// selectAll scans.
    /// </summary>
    private int enabledObj;

    private void OnEnable()
    {
        enabledObj = 0;
        System.DateTime dateValue = MainLogic.apimain.datevalue1;
        int remainTimes = 0;

        // Every toggle is hidden and unticked first, so slots and ticks from an earlier opening
        // don't linger past the new run.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }


        // Example: a start of 20:30 gives 20:30, 20:45, 21:00, 21:15, 21:30 and 21:45, which is
        // six slots. At 22:00 the hour test fails, dateValue stops advancing, and the remaining
        // iterations do nothing. A start outside 09:00–21:59 therefore shows no slots at all.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            Debug.Log(dateValue.Hour);
            if (dateValue.Hour < 22 && dateValue.Hour > 8)
            {
                Debug.Log("df");
                remainTimes++;
                timeToogles[i].gameObject.SetActive(true);
                enabledObj++;
                // times holds the selection key; the label uses "hh", a 12-hour hour with no
                // AM/PM, so 13:30 shows as 01:30.
                timeToogles[i].times = dateValue.ToString("t");
                timeToogles[i].time.text = dateValue.ToString("hh:mm");
                // Ticks again a slot chosen in an earlier opening that is still on offer.
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                if (MainLogic.sceneNum == 3)
                {
                    dateValue = dateValue.AddMinutes(15);
                }
                else
                {
                    dateValue = dateValue.AddMinutes(15);
                }

            }

        }

        totalText.text = "Remaining Draw : " + remainTimes.ToString();    
    }


    /// <summary>
    /// Lays out the slots like OnEnable but over a fixed 52 indexes, so the toggle array needs an
    /// entry for every slot in the window. It then prices the stored selection and re-enables
    /// allButton.
    /// </summary>
    public void onOutSelect()
    {
        System.DateTime dateValue = MainLogic.apimain.datevalue1;

        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }
        for (int i = 0; i < 52; i++)
        {
            Debug.Log(dateValue.Hour);

            if (dateValue.Hour < 22 && dateValue.Hour > 8)
            {
                // enabledObj is added to here, not reset. delect and closeAdvancePanel set it back
                // to zero.
                enabledObj++;
                timeToogles[i].gameObject.SetActive(true);
                timeToogles[i].times = dateValue.ToString("t");
                timeToogles[i].time.text = dateValue.ToString("hh:mm");
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                dateValue = dateValue.AddMinutes(15);
            }   

        }

        // Example: betMoney 10 with three stored slots and multiplier 2 shows 30 and 60; with no
        // slots stored it shows one stake, 10 and 20.
        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }

        if (MainLogic.sceneNum == 2)
        {
            selectedText.text = selectedTimes.Count.ToString();
        }

        totalText.text = "Remaining Draw : " + enabledObj.ToString();
        allButton.interactable = true;
    }


    /// <summary>
    /// Zeroes the slot count so that a following onOutSelect counts from nothing.
    /// </summary>
    public void delect()
    {
        enabledObj = 0;
    }

    /// <summary>
    /// Ticks the first N slots. N is read from selectNums when that field is shown, or from
    /// outSelectNums in scene 2 when it isn't; in any other case N stays 0 and nothing is ticked.
    /// </summary>
    public void numSelect()
    {
        int parseVar = 0;
        if(!selectNums.gameObject.activeInHierarchy)
        {
            if (MainLogic.sceneNum == 2)
            {
                int.TryParse(outSelectNums.text, out parseVar);
            }
        } 
        else
        {
            int.TryParse(selectNums.text, out parseVar);
        }

        // All ticks are cleared first, so the result is exactly the first N slots; a value below
        // 1, above enabledObj or not a number leaves every slot unticked.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }

        Debug.Log(selectNums.text);
        if (!selectNums.gameObject.activeInHierarchy)
        {
            if (parseVar > 0 && parseVar <= enabledObj)
            {
                // int.Parse can't throw here: it runs only after TryParse accepted the same text
                // with a positive result.
                for (int i = 0; i < int.Parse(outSelectNums.text); i++)
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
            }
            // selectedTimes is rebuilt only in this branch; in the other branch it keeps its
            // earlier entries until closeAdvancePanel collects the ticks.
            selectedTimes.Clear();
            for (int i = 0; i < timeToogles.Length; i++)
            {
                if (timeToogles[i].thisToggle.isOn)
                {
                    selectedTimes.Add(timeToogles[i].times);
                }
            }
        }
        else
        {
            if (parseVar > 0 && parseVar <= enabledObj)
            {

                for (int i = 0; i < int.Parse(selectNums.text); i++)
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
            }
        }

        if (selectedTimes.Count > 0)
        {
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
    }


    /// <summary>
    /// Ticks every toggle, hidden ones too. Hidden ones are never booked: the rebuild below scans
    /// only the first enabledObj entries, and closeAdvancePanel checks activeInHierarchy. When
    /// selectNums is shown, selectedTimes keeps its stored entries and the labels reflect those.
    /// </summary>
    public void selectAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = true;
        }

        if (!selectNums.gameObject.activeInHierarchy)
        {
            selectedTimes.Clear();
            for (int i = 0; i < enabledObj; i++)
            {
                if (timeToogles[i].thisToggle.interactable && timeToogles[i].thisToggle.isOn)
                {
                    selectedTimes.Add(timeToogles[i].times);
                }
            }
        }
  

        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }


        if (MainLogic.sceneNum == 2)
        {
            selectedText.text = selectedTimes.Count.ToString();
        }

    }

    /// <summary>
    /// Unticks all slots, forgets the stored selection and sets both labels back to a single stake.
    /// </summary>
    public void clearAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        selectNums.text = "";

        MainLogic.betText.text = MainLogic.betMoney.ToString();
        MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();

        if (MainLogic.sceneNum == 2)
        {
            outSelectNums.text = "";
            selectedText.text = selectedTimes.Count.ToString();
        }
        
    }

    /// <summary>
    /// Books the selection. Only toggles that are shown, interactable and ticked count, so ticks
    /// left on hidden toggles by selectAll drop out before the labels are priced.
    /// </summary>
    public void closeAdvancePanel()
    {
        selectedTimes.Clear(); 
        for (int i = 0; i < timeToogles.Length; i++)
        {
            if (timeToogles[i].gameObject.activeInHierarchy && timeToogles[i].thisToggle.interactable && timeToogles[i].thisToggle.isOn)
            {
                selectedTimes.Add(timeToogles[i].times);
            }
        }
        enabledObj = 0;

        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }

        if (MainLogic.sceneNum == 2)
        {
            selectedText.text = selectedTimes.Count.ToString();
        }

        mainParent.SetActive(false);
    }


    public void openAdvancePanel()
    {
        mainParent.SetActive(true);
    }

}

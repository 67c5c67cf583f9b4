/*
 * Lists draw slots 15 minutes apart within 10:00–21:59, starting one slot after
 * MainLogic.dateValue5, on a toggle array. betText shows betMoneyTarget times the number of slots
 * chosen. OnEnable lays out the slots and counts them in enabledObj, which bounds numSelect and
 * the prefix selectAll scans. closeAdvancePanel collects the ticked, visible slots into
 * selectedTimes, zeroes enabledObj and hides mainParent. selectedTimes survives closing, so stored
 * slots still on offer come back ticked.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;



public class footballAdvanceBet : MonoBehaviour
{
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public mainLogicATwo3 MainLogic;
    public TMP_InputField selectNums;
    public Button allButton;
    public TextMeshProUGUI totalText, selectedText;
    public List<string> selectedTimes = new List<string>();
    private int enabledObj;

    private void OnEnable()
    {
        enabledObj = 0;
        // The first slot is one step past dateValue5: with dateValue5 at 10:00, the list begins at
        // 10:15.
        System.DateTime dateValue = MainLogic.dateValue5.AddMinutes(15);
        int remainTimes = 0;

        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";
        }


        // The 52 iterations index timeToogles directly, so the array needs a toggle for every slot
        // in the window. Example: dateValue5 at 21:00 gives 21:15, 21:30 and 21:45; 22:00 fails
        // and dateValue stops advancing, so later iterations do nothing.
        for (int i = 0; i < 52; i++)
        {
            Debug.Log(dateValue.Hour);
            if (dateValue.Hour < 22 && dateValue.Hour > 9)
            {
                Debug.Log("df");
                remainTimes++;
                timeToogles[i].gameObject.SetActive(true);
                enabledObj++;
                // times holds the culture short-time key compared with selectedTimes; the label
                // shows a 12-hour "hh:mm" without AM/PM.
                timeToogles[i].times = dateValue.ToString("t");
                timeToogles[i].time.text = dateValue.ToString("hh:mm");
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                dateValue = dateValue.AddMinutes(15);
            }

        }

        totalText.text = "Remaining Draw : " + remainTimes.ToString();
    }


    public void delect()
    {
        enabledObj = 0;
    }

    public void numSelect()
    {
        int parseVar = 0;
        // A non-number leaves parseVar at 0, which fails the range test, so nothing is ticked and
        // betText shows one stake.
        int.TryParse(selectNums.text, out parseVar);

        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }

        Debug.Log(selectNums.text);
        if (parseVar > 0 && parseVar <= enabledObj)
        {

            // int.Parse can't throw here: TryParse has already accepted the same positive text.
            for (int i = 0; i < int.Parse(selectNums.text); i++)
            {
                timeToogles[i].thisToggle.isOn = true;
            }
        }

        // Shows the stake over the draws just ticked, as closeAdvancePanel books them. The target
        // already holds the 5 points a unit: a target of 10 on 3 draws shows 30.
        if (parseVar > 0 && parseVar <= enabledObj)
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget * parseVar).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();
        }
    }


    /// <summary>
    /// Ticks all toggles, hidden ones too. selectedTimes is rebuilt from the first enabledObj
    /// toggles only when selectNums is hidden; otherwise betText prices the stored entries.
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
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();
        }

    }

    public void clearAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].thisToggle.isOn = false;
        }
        selectedTimes.Clear();
        selectNums.text = "";
        MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();
    }

    /// <summary>
    /// Books only toggles that are shown, interactable and ticked, so hidden toggles ticked by
    /// selectAll drop out; enabledObj is then zeroed for the next opening.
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
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();
        }

        mainParent.SetActive(false);
    }


    public void openAdvancePanel()
    {
        mainParent.SetActive(true);
    }

}

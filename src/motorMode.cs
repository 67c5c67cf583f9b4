/*
 * Builds three-digit bet entries and stores them in the shared api.TmainLogic state, where
 * betvalue maps each code to its stake, betMoney holds the sum and betDoubleText shows it.
 * generateNumbersThree rebuilds all entries from the selected digit, group and filter toggles.
 * setRange and indiAdd instead add typed numbers on top of existing entries and spawn a tag for
 * each. Five code shapes (plain, plain with B, AA*, *AA and A*A) share indices 0 to 4 in sets,
 * texts, textsTotal and selectGroup. normalMode and NewMotoOpen switch between the two paths by
 * setting multiplier to 10 or 1, and clearMotor and clearNewMotor reset each path's state.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// motorMode - Three-digit betting mode logic
/// </summary>
public class motorMode : MonoBehaviour
{
    /// <summary>
    /// Select-all toggles: allNumbers copies allOne onto every digit toggle, and allGroups copies
    /// allTwo onto every group toggle.
    /// </summary>
    public Toggle allOne, allTwo;
    public apiMain api;
    /// <summary>
    /// Digit toggles. generateNumbersThree uses the GameObject name of each selected toggle as one
    /// digit, so these names become the characters of every generated code.
    /// </summary>
    public Toggle[] numbers;
    /// <summary>
    /// Filter toggles read by generateNumbersThree. Index 0 keeps codes whose digits all differ.
    /// Index 1 keeps codes with exactly two equal digits, or an equal pair in the two-digit groups.
    /// Index 2 keeps triples. The pair groups ignore index 2.
    /// </summary>
    public Toggle[] filters;
    /// <summary>
    /// Group toggles in the order straight, box (key suffix B), AA*, *AA and A*A. texts and
    /// textsTotal use the same indices, so both need at least five entries, and textsTotal must be
    /// at least as long as texts.
    /// </summary>
    public Toggle[] sets;
    public TextMeshProUGUI[] texts;
    /// <summary>
    /// Stake highlight objects. setBetMoney shows only the one picked by the first character of the
    /// pressed button's name.
    /// </summary>
    public GameObject[] ims;
    public TextMeshProUGUI[] textsTotal;
    public Button MotorButton;

    /// <summary>
    /// prefNew is the tag spawned under parentIns for each range or single entry. Its first child
    /// must carry a TextMeshProUGUI.
    /// </summary>
    public GameObject prefNew, rangePanel;
    public Transform parentIns;
    public TMP_InputField fromRange, toRange, NewNum, qtyRange;

    /// <summary>
    /// Its value, 0 to 4, selects the same code shape as the sets indices, and the selected
    /// option's text is printed on each tag.
    /// </summary>
    public TMP_Dropdown selectGroup;

    /// <summary>
    /// Rebuilt on every generateNumbersThree call from the selected digit toggles, in array order.
    /// </summary>
    public List<string> numNames = new List<string>();
    /// <summary>
    /// Stake added per code. It is reset to 10 in OnEnable and replaced by setBetMoney.
    /// </summary>
    public int money = 10;

    public void normalMode()
    {
        MotorButton.interactable = true;
        // This must run before motor.SetActive(false). clearMotor only resets while motor is
        // active in the hierarchy, so hiding motor first would leave old codes and totals in
        // betvalue and betMoney.
        clearMotor();
        api.TmainLogic.multiplier = 10;
        api.TmainLogic.motor.SetActive(false);
    }

    public void allNumbers()
    {
        for (int i = 0; i < numbers.Length; i++)
        {
            numbers[i].isOn = allOne.isOn;
        }
    }

    public void allGroups()
    {
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = allTwo.isOn;
        }
    }

    private void OnEnable()
    {
        // Every time the screen opens, the stake returns to 10 and only ims[1] is shown.
        money = 10;
        for (int i = 0; i < ims.Length; i++)
        {
            ims[i].SetActive(false);
        }
        // ims must hold at least two entries, since index 1 is shown without a length check.
        ims[1].SetActive(true);
    }

    // Generate and record codes for every chosen group from the chosen digits
    public void generateNumbersThree()
    {
        // Starts from an empty betvalue and a zero betMoney. Entries previously added by setRange
        // or indiAdd are dropped, and the totals reflect only this generation.
        int betNums = 0;
        api.TmainLogic.betvalue.Clear();
        api.TmainLogic.betMoney = 0;
        string finalCode;

        // Clears the list and total text of every group, including unselected ones, so no stale
        // results remain on screen.
        for (int i = 0; i < texts.Length; i++)
        {
            textsTotal[i].text = "";
            texts[i].text = "";
        }

        finalCode = "";
        numNames.Clear();
        // Example: with toggles named 1, 2 and 3 selected, numNames becomes 1, 2, 3.
        for (int i = 0; i < numbers.Length; i++)
        {
            if (numbers[i].isOn)
            {
                numNames.Add(numbers[i].name);
            }
        }

        // ---------- Straight three-digit codes ----------
        if (sets[0].isOn)
        {
            // Walks every ordered triple of selected digits, n cubed in all, and keeps each one
            // whose shape matches a filter that is on. Example with names 1 and 2 and only
            // filters[1] on: 112, 121, 122, 211, 212 and 221 pass, so the total at stake 10 is
            // 6x10=60. With only filters[0] on, two digits give no codes, because three distinct
            // digits are needed.
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    for (int k = 0; k < numNames.Count; k++)
                    {
                        // A triple is taken here only when filters[2] is on. Otherwise it falls
                        // into the else branch, where neither remaining test accepts it, so it is
                        // skipped.
                        if (filters[2].isOn && numNames[i] == numNames[j] && numNames[j] == numNames[k])
                        {
                            finalCode = numNames[i] + numNames[j] + numNames[k];
                            api.TmainLogic.betvalue.Add(finalCode, money);
                            api.TmainLogic.betMoney += money;
                            texts[0].text += finalCode + ",";
                            betNums++;
                        }
                        else
                        {
                            // The three tests cover an equal pair in positions one and two, two
                            // and three, or one and three, each with the remaining digit
                            // different.
                            if (filters[1].isOn &&
                                ((numNames[i] == numNames[j] && numNames[j] != numNames[k]) ||
                                 (numNames[j] == numNames[k] && numNames[i] != numNames[k]) ||
                                 (numNames[i] == numNames[k] && numNames[i] != numNames[j])))
                            {
                                finalCode = numNames[i] + numNames[j] + numNames[k];
                                api.TmainLogic.betvalue.Add(finalCode, money);
                                api.TmainLogic.betMoney += money;
                                texts[0].text += finalCode + ",";
                                betNums++;
                                // The two shapes exclude each other, so continue only skips the
                                // distinct-digit test, which could not match anyway.
                                continue;
                            }

                            if (filters[0].isOn && numNames[i] != numNames[j] && numNames[i] != numNames[k] && numNames[j] != numNames[k])
                            {
                                finalCode = numNames[i] + numNames[j] + numNames[k];
                                api.TmainLogic.betvalue.Add(finalCode, money);
                                api.TmainLogic.betMoney += money;
                                texts[0].text += finalCode + ",";
                                betNums++;
                            }
                        }
                    }
                }
            }

            // betNums counts only this group and is reset after it, so each total line shows its
            // own count times the stake.
            textsTotal[0].text = betNums + "x" + money + "=" + (betNums * money);
        }

        betNums = 0;

        // ---------- Box bet three-digit codes (stored with "B") ----------
        if (sets[1].isOn)
        {
            // Uses the same enumeration and filters as the straight group. The codes differ only
            // in the B appended to the dictionary key, and the displayed list omits the B.
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    for (int k = 0; k < numNames.Count; k++)
                    {
                        if (filters[2].isOn && numNames[i] == numNames[j] && numNames[j] == numNames[k])
                        {
                            finalCode = numNames[i] + numNames[j] + numNames[k];
                            api.TmainLogic.betvalue.Add(finalCode + "B", money);
                            api.TmainLogic.betMoney += money;
                            texts[1].text += finalCode + ",";
                            betNums++;
                        }
                        else
                        {
                            if (filters[1].isOn &&
                                ((numNames[i] == numNames[j] && numNames[j] != numNames[k]) ||
                                 (numNames[j] == numNames[k] && numNames[i] != numNames[k]) ||
                                 (numNames[i] == numNames[k] && numNames[i] != numNames[j])))
                            {
                                finalCode = numNames[i] + numNames[j] + numNames[k];
                                api.TmainLogic.betvalue.Add(finalCode + "B", money);
                                api.TmainLogic.betMoney += money;
                                texts[1].text += finalCode + ",";
                                betNums++;
                                continue;
                            }

                            if (filters[0].isOn && numNames[i] != numNames[j] && numNames[i] != numNames[k] && numNames[j] != numNames[k])
                            {
                                finalCode = numNames[i] + numNames[j] + numNames[k];
                                api.TmainLogic.betvalue.Add(finalCode + "B", money);
                                api.TmainLogic.betMoney += money;
                                texts[1].text += finalCode + ",";
                                betNums++;
                            }
                        }
                    }
                }
            }
            textsTotal[1].text = betNums + "x" + money + "=" + (betNums * money);
        }

        betNums = 0;

        // ---------- First two digits ("AA*") ----------
        if (sets[2].isOn)
        {
            // Two-digit groups take every ordered pair, n squared in all. filters[1] keeps equal
            // pairs and filters[0] keeps unequal ones. With names 1 and 2 and both filters on,
            // this gives 11*, 12*, 21* and 22*, so the total reads 4x10=40.
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    if ((filters[1].isOn && numNames[i] == numNames[j]) ||
                        (filters[0].isOn && numNames[i] != numNames[j]))
                    {
                        var formattedKey = numNames[i] + numNames[j] + "*";
                        api.TmainLogic.betvalue.Add(formattedKey, money);
                        api.TmainLogic.betMoney += money;
                        texts[2].text += formattedKey + ",";
                        betNums++;
                    }
                }
            }

            textsTotal[2].text = betNums + "x" + money + "=" + (betNums * money);
        }

        betNums = 0;

        // ---------- Last two digits ("*AA") ----------
        if (sets[3].isOn)
        {
            // Same pair rule as AA*, with the star placed first so the pair stands for the last
            // two positions.
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    if ((filters[1].isOn && numNames[i] == numNames[j]) ||
                        (filters[0].isOn && numNames[i] != numNames[j]))
                    {
                        var formattedKey = "*" + numNames[i] + numNames[j];
                        api.TmainLogic.betvalue.Add(formattedKey, money);
                        api.TmainLogic.betMoney += money;
                        texts[3].text += formattedKey + ",";
                        betNums++;
                    }
                }
            }

            textsTotal[3].text = betNums + "x" + money + "=" + (betNums * money);
        }

        betNums = 0;

        // ---------- First and third digits ("A*A") ----------
        if (sets[4].isOn)
        {
            // Same pair rule again, with the star between the two digits so they stand for the
            // first and third positions.
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    if ((filters[1].isOn && numNames[i] == numNames[j]) ||
                        (filters[0].isOn && numNames[i] != numNames[j]))
                    {
                        var formattedKey = numNames[i] + "*" + numNames[j];
                        api.TmainLogic.betvalue.Add(formattedKey, money);
                        api.TmainLogic.betMoney += money;
                        texts[4].text += formattedKey + ",";
                        betNums++;
                    }
                }
            }

            textsTotal[4].text = betNums + "x" + money + "=" + (betNums * money);
        }

        // betMoney is the sum over all groups. For example, 60 from the straight group plus 40
        // from AA* shows 100.
        api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
    } // generateNumbersThree

    /// <summary>
    /// Reads the pressed button's name. The first character is the ims index to highlight, and the
    /// rest is the stake, so a button named 250 would show ims[2] and set money to 50. int.Parse
    /// throws if either part is not a plain integer. Only later generation or additions use the new
    /// money; existing entries keep their stake.
    /// </summary>
    public void setBetMoney()
    {
        Debug.Log(EventSystem.current.currentSelectedGameObject.name);
        var moneyIndex = int.Parse(EventSystem.current.currentSelectedGameObject.name[0].ToString());
        money = int.Parse(EventSystem.current.currentSelectedGameObject.name.Substring(1));

        for (int i = 0; i < ims.Length; i++)
        {
            ims[i].SetActive(false);
        }

        ims[moneyIndex].SetActive(true);
    }

    /// <summary>
    /// Resets the toggle screen and the shared betvalue, betMoney and its label, but only while
    /// motor is active in the hierarchy; otherwise the call does nothing. Tags under parentIns are
    /// left in place, since clearNewMotor removes those.
    /// </summary>
    public void clearMotor()
    {
        if (api.TmainLogic.motor.gameObject.activeInHierarchy)
        {
            // textsTotal is indexed with the same i, so it must be at least as long as texts.
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].text = "";
                textsTotal[i].text = "";
            }

            for (int j = 0; j < numbers.Length; j++)
            {
                numbers[j].isOn = false;
            }

            for (int k = 0; k < sets.Length; k++)
            {
                sets[k].isOn = false;
            }

            for (int l = 0; l < filters.Length; l++)
            {
                filters[l].isOn = false;
            }

            allOne.isOn = false;
            allTwo.isOn = false;
            api.TmainLogic.betMoney = 0;
            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
            api.TmainLogic.betvalue.Clear();
        }
    }

    // Range add flow
    public void setRange()
    {
        // Both fields must hold exactly three characters, and int.Parse then throws on non-numeric
        // text. start must be strictly below end, so a range such as 100 to 100 adds nothing and
        // leaves the fields as typed.
        if (fromRange.text.Length == 3 && toRange.text.Length == 3)
        {
            int start = 0, end = 0;
            start = int.Parse(fromRange.text);
            end = int.Parse(toRange.text);

            if (start < end)
            {
                string newKey = "";
                // end is inclusive. A range of 120 to 129 visits ten numbers, and each one spawns
                // a tag and adds money to betMoney.
                for (int i = start; i <= end; i++)
                {
                    // Always work at 3 digits
                    newKey = i.ToString();
                    // Pads parsed values back to three characters, so 7 becomes 007 and 45 becomes
                    // 045. This is needed because int.Parse drops leading zeros from inputs such
                    // as 007.
                    if (newKey.Length == 1)
                        newKey = "00" + newKey;
                    else if (newKey.Length == 2)
                        newKey = "0" + newKey;

                    switch (selectGroup.value)
                    {
                        case 0: // plain 3-digit
                        {
                            string key = newKey;
                            // Existing keys accumulate. Adding 123 twice at stake 10 leaves
                            // betvalue[123] at 20 and raises betMoney by 20, while two tags are
                            // shown.
                            if (api.TmainLogic.betvalue.ContainsKey(key))
                            {
                                api.TmainLogic.betvalue[key] += money;
                                api.TmainLogic.betMoney += money;
                            }
                            else
                            {
                                api.TmainLogic.betvalue.Add(key, money);
                                api.TmainLogic.betMoney += money;
                            }

                            var txt = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                            Debug.Log(key);
                            txt.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                            break;
                        }

                        case 1: // plain + B
                        {
                            // The B marks the box group in the key, but the tag shows the number
                            // without it.
                            string key = newKey + "B";

                            if (api.TmainLogic.betvalue.ContainsKey(key))
                            {
                                api.TmainLogic.betvalue[key] += money;
                                api.TmainLogic.betMoney += money;
                            }
                            else
                            {
                                api.TmainLogic.betvalue.Add(key, money);
                                api.TmainLogic.betMoney += money;
                            }

                            var txt = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                            Debug.Log(newKey);
                            txt.text = newKey + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                            break;
                        }

                        case 2: // AA*
                        {
                            // Keeps the first two digits, so 123 becomes 12*. Numbers in a range
                            // that share a prefix hit the same key: 120 to 129 leaves 12* at ten
                            // times the stake while still spawning ten tags.
                            string key = newKey.Substring(0, 2) + "*";
                            Debug.Log(key);
                            if (api.TmainLogic.betvalue.ContainsKey(key))
                            {
                                api.TmainLogic.betvalue[key] += money;
                                api.TmainLogic.betMoney += money;
                            }
                            else
                            {
                                api.TmainLogic.betvalue.Add(key, money);
                                api.TmainLogic.betMoney += money;
                            }

                            // The star is removed only for the tag text, after the key has already
                            // been stored.
                            key = key.Replace("*", "");
                            var txt = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                            Debug.Log(newKey);
                            txt.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                            break;
                        }

                        case 3: // *AA
                        {
                            // Keeps the last two digits, so 123 becomes *23.
                            string key = "*" + newKey.Substring(1);
                            Debug.Log(key);
                            if (api.TmainLogic.betvalue.ContainsKey(key))
                            {
                                api.TmainLogic.betvalue[key] += money;
                                api.TmainLogic.betMoney += money;
                            }
                            else
                            {
                                api.TmainLogic.betvalue.Add(key, money);
                                api.TmainLogic.betMoney += money;
                            }

                            key = key.Replace("*", "");
                            var txt = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                            Debug.Log(newKey);
                            txt.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                            break;
                        }

                        case 4: // A*A
                        {
                            // newKey[0] is a char, but concatenating it with the string star
                            // yields a string, so 123 gives 1*3.
                            string key = newKey[0] + "*" + newKey[2];
                            Debug.Log(key);
                            if (api.TmainLogic.betvalue.ContainsKey(key))
                            {
                                api.TmainLogic.betvalue[key] += money;
                                api.TmainLogic.betMoney += money;
                            }
                            else
                            {
                                api.TmainLogic.betvalue.Add(key, money);
                                api.TmainLogic.betMoney += money;
                            }

                            key = key.Replace("*", "");
                            var txt = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                            txt.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                            break;
                        }
                    }
                }

                // The fields are cleared only after a valid range has been added.
                fromRange.text = null;
                toRange.text = null;
            }
        }
    }

    /// <summary>
    /// Adds one typed code using the same key shapes as setRange, chosen by selectGroup. The text
    /// is used as typed without parsing, so any three characters are accepted, and a repeated key
    /// adds money to the existing stake. Nothing happens unless the field holds exactly three
    /// characters, and the field is cleared after each addition.
    /// </summary>
    public void indiAdd()
    {
        string key = "";

        if (NewNum.text.Length == 3)
        {
            switch (selectGroup.value)
            {
                case 0:
                {
                    if (api.TmainLogic.betvalue.ContainsKey(NewNum.text))
                    {
                        api.TmainLogic.betvalue[NewNum.text] += money;
                        api.TmainLogic.betMoney += money;
                    }
                    else
                    {
                        api.TmainLogic.betMoney += money;
                        api.TmainLogic.betvalue.Add(NewNum.text, money);
                    }

                    var newTag = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                    newTag.text = NewNum.text + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                    api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                    NewNum.text = null;
                    break;
                }

                case 1:
                {
                    // Box bet: stored with "B"
                    var keyCandidate = NewNum.text + "B";

                    if (api.TmainLogic.betvalue.ContainsKey(keyCandidate))
                    {
                        api.TmainLogic.betvalue[keyCandidate] += money;
                        api.TmainLogic.betMoney += money;
                    }
                    else
                    {
                        api.TmainLogic.betvalue.Add(keyCandidate, money);
                        api.TmainLogic.betMoney += money;
                    }

                    var newTag = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                    // The tag shows the typed number without the B suffix stored in the key.
                    newTag.text = NewNum.text + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                    api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                    NewNum.text = null;
                    break;
                }

                case 2:
                {
                    // Leading pair + star
                    key = NewNum.text.Substring(0, 2) + "*";
                    Debug.Log(key);
                    if (api.TmainLogic.betvalue.ContainsKey(key))
                    {
                        api.TmainLogic.betvalue[key] += money;
                        api.TmainLogic.betMoney += money;
                    }
                    else
                    {
                        api.TmainLogic.betvalue.Add(key, money);
                        api.TmainLogic.betMoney += money;
                    }

                    var newTag = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                    key = key.Replace("*", "");
                    newTag.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                    api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                    NewNum.text = null;
                    break;
                }

                case 3:
                {
                    // Star + trailing pair
                    key = "*" + NewNum.text.Substring(1);
                    Debug.Log(key);
                    if (api.TmainLogic.betvalue.ContainsKey(key))
                    {
                        api.TmainLogic.betvalue[key] += money;
                        api.TmainLogic.betMoney += money;
                    }
                    else
                    {
                        api.TmainLogic.betvalue.Add(key, money);
                        api.TmainLogic.betMoney += money;
                    }

                    var newTag = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                    key = key.Replace("*", "");
                    newTag.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                    api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                    NewNum.text = null;
                    break;
                }

                case 4:
                {
                    // 1st + 3rd digit
                    key = NewNum.text[0] + "*" + NewNum.text[2];
                    Debug.Log(key);
                    if (api.TmainLogic.betvalue.ContainsKey(key))
                    {
                        api.TmainLogic.betvalue[key] += money;
                        api.TmainLogic.betMoney += money;
                    }
                    else
                    {
                        api.TmainLogic.betvalue.Add(key, money);
                        api.TmainLogic.betMoney += money;
                    }

                    var newTag = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                    key = key.Replace("*", "");
                    newTag.text = key + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money;
                    api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                    NewNum.text = null;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// clearMotor resets the toggle screen only while motor is still active. Calling it here,
    /// before the range panel opens, discards codes built by generateNumbersThree.
    /// </summary>
    public void NewMotoOpen()
    {
        clearMotor();
        api.TmainLogic.multiplier = 1;
        rangePanel.SetActive(true);
    }

    public void clearNewMotor()
    {
        // Resets the shared state whichever screen is showing, unlike clearMotor.
        api.TmainLogic.betvalue.Clear();
        api.TmainLogic.betMoney = 0;
        api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
        // Destroy is deferred to the end of the frame, so the children can be removed while
        // iterating parentIns without disturbing the loop.
        foreach (Transform child in parentIns.transform)
        {
            Destroy(child.gameObject);
        }

        NewNum.text = null;
        toRange.text = null;
        fromRange.text = null;
    }

    /// <summary>
    /// Moves focus to toRange once the start field holds three characters.
    /// </summary>
    public void activateAnotherInputField()
    {
        if (fromRange.text.Length == 3)
        {
            toRange.ActivateInputField();
        }
    }
}

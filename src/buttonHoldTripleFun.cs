/*
 * Holds the amount bet on one grid cell and keeps its text field, its stored values and the main
 * logic in step. Typed text goes through inputMoney. In familytree mode that fans the value out to
 * a linked group; otherwise assignMoneyFunc validates it, and funtarget.multipleSelect is told the
 * result. Row and column boxes add deltas through assignMoneyFuncOut, which writes the new total
 * into the text and runs inputMoney again. onselect also moves the keyboard grid position to the
 * number in the object's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class buttonHoldTripleFun : MonoBehaviour
{
    public int Money;
    /// <summary>
    /// Staging value checked against the 999 limit before Money and thisVal accept it; it is
    /// restored to thisVal when rejected.
    /// </summary>
    public int middleMoney;
    public int thisVal;
    public thousandmainLogic funtarget;
    public TextMeshProUGUI nameText;
    public string nameInt;
    public string fp;
    public string bp;
    public string sp;

    public TMP_InputField inputField;
    bool parseDone;
    
    /// <summary>
    /// Linked cells for familytree mode; the first element is the one that propagates changes.
    /// </summary>
    public buttonHoldTripleFun[] inputFieldArray;
    

    public void inputMoney()
    {
        int typed = 0;
        buttonHoldTripleFun thisIn=GetComponent<buttonHoldTripleFun>();
        // On a failed parse, TryParse sets typed to 0, so 0 goes to multipleSelect.
        parseDone = int.TryParse(inputField.text, out typed);
       
        if (parseDone)
        {
            // familytree mode copies the value to every active linked cell and reports each one.
            // The return skips the single-cell update at the end.
            if (funtarget.familytree)
            {
                // Only the group's first cell fans out; any other cell in the group returns
                // without changing anything.
                if (inputFieldArray[0] ==thisIn)
                {
                    for (int i = 0; i < inputFieldArray.Length; i++)
                    {
                        if(inputFieldArray[i].gameObject.activeInHierarchy)
                        {
                            inputFieldArray[i].inputField.text = typed.ToString();
                            inputFieldArray[i].middleMoney =typed;
                            inputFieldArray[i].Money = typed;
                            inputFieldArray[i].thisVal = typed;
                            funtarget.multipleSelect(inputFieldArray[i], typed);
                            
                        }
                    }
                }
                return;

            }
            else
            {
                // If assignMoneyFunc rejects the value, thisVal keeps its old amount, and that old
                // amount is what multipleSelect reports below.
                assignMoneyFunc();
            }
            
        }
        else
        {
            if (funtarget.familytree)
            {
                if (inputFieldArray[0] ==thisIn)
                {
                    for (int i = 0; i < inputFieldArray.Length; i++)
                    {
                        if (inputFieldArray[i].gameObject.activeInHierarchy)
                        {
                            inputFieldArray[i].inputField.text = "";
                            inputFieldArray[i].middleMoney = 0;
                            inputFieldArray[i].Money = 0;
                            inputFieldArray[i].thisVal = 0;
                            // typed is 0 here, so every active linked cell is reported as 0.
                            funtarget.multipleSelect(inputFieldArray[i], typed);

                        }

                    }
                }
                return;
                
               
            }
            else
            {
                Money = 0;
                middleMoney = 0;
                thisVal = 0;
                inputField.text = "";
            }

        }


        // Single-cell mode reports what the cell accepted and clears thousandOpti after every
        // entry, whether the entry was valid or not.
        if (!funtarget.familytree)
        {
            funtarget.multipleSelect(thisIn, thisVal);
            funtarget.thousandOpti = false;
        }




    }

    public void onselect()
    {
        // The object's name must be an integer cell index, since int.Parse throws otherwise.
        funtarget.keyboardCon.field =int.Parse( gameObject.name);
        funtarget.keyboardCon.calKun =funtarget.keyboardCon.field ;
        if (funtarget.familytree)
        {
            // In familytree mode the whole linked group is highlighted, not just this cell.
            for (int i = 0; i < inputFieldArray.Length; i++)
            {
                inputFieldArray[i].inputField.image.color = Color.yellow;
            }
        }
        else
        {
            inputField.image.color = Color.yellow;
        }
        
    }
    public void onDeselect()
    {
        if (funtarget.familytree)
        {
            for (int i = 0; i < inputFieldArray.Length; i++)
            {
                inputFieldArray[i].inputField.image.color = Color.white;
            }
        }
        else
        {
            inputField.image.color = Color.white;
        }

    }

    /// <summary>
    /// The row, column and all-rows buttons call this on cells that may be empty: empty or
    /// non-numeric text assigns nothing. The amount must not exceed mainMoney and is capped at 999;
    /// a larger amount restores middleMoney to thisVal.
    /// </summary>
    public void assignMoneyFunc()
    {
        // In familytree mode nothing is assigned.
        if (!funtarget.familytree)
        {
            if (int.TryParse(inputField.text, out int typed) && funtarget.mainMoney >= typed)
            {
                middleMoney = typed;
                // Example: thisVal 50 and typed 1200 with mainMoney 5000: middleMoney goes to 1200
                // and then back to 50, and Money and thisVal stay 50.
                if (middleMoney > 999)
                {
                    middleMoney = thisVal;

                    return;
                }
                else
                {


                    Money = typed;
                    thisVal = typed;
                    inputField.text = thisVal.ToString();
                }

            }
        }


    }
    public void assignMoneyFuncOut(int mon, bool foc)
    {
        // Does nothing while hockeyDont is set.
        if (!funtarget.hockeyDont)
        {
            middleMoney =middleMoney+ mon;
            // Example: thisVal 990 and mon 20 give 1010, so middleMoney reverts to 990 and nothing
            // else changes.
            if (middleMoney > 999)
            {
                middleMoney = thisVal;
                
                return;
            }
            else
            {
               // A delta that leaves middleMoney negative is ignored, and middleMoney goes back to
               // thisVal.
               if (middleMoney>=0)
                {
                    
                        
                        Money =Money+ mon;
                middleMoney = Money;
                        
                        thisVal = thisVal+ mon;
                        
                        // Example: thisVal 30 and mon -30 reach 0, so the text is cleared;
                        // inputMoney then fails to parse it, resets the cell to 0 and reports
                        // that.
                        if (thisVal == 0)
                        {
                            inputField.text = "";
                            inputMoney();
                        }
                        else
                        {
                            Debug.Log(Money);

                            inputField.text = thisVal.ToString();


                            // inputMoney re-parses the new text, so in single-cell mode
                            // assignMoneyFunc checks it against mainMoney again and the main logic
                            // is told the new amount.
                            inputMoney();
                        }



                    

                }
                else
                {
                    middleMoney = thisVal;
                }

            }


        }
    }





}

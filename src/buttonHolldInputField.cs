/*
 * Keeps a typed stake in a TMP input field in step with the bet total on mainLogicATwo. inputMoney
 * parses the text and moves betMoneyTarget by ten times the change from the stored Money, then
 * sets Money, middleMoney and thisVal to the new number. assignMoneyFuncOut lets another control
 * add a signed amount to the field and then reruns inputMoney. onselect and onDeselect tint the
 * field and pass nameInt to the keyboard.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems; //required when Using UI elements.

public class buttonHolldInputField : MonoBehaviour
{
    bool isPressed = false;
    public int Money;
    public int middleMoney;
    public int thisVal;
    public int previousMoney;
    public mainLogicATwo funtarget;

    public keyboardCard ky;
    public int nameInt;
    public TMP_InputField inputField;

    public int lastButtonPress;
    bool parseDone;
    public Color mycolor;
    public buttonHoldATwo3[] inputFieldArray;
    public void inputMoney()
    {
        int difference = 0;

        int typed = 0;
        parseDone = int.TryParse(inputField.text, out typed);

        // The change is kept positive, and its direction comes from comparing Money with typed.
        // Each unit is worth 10 in betMoneyTarget, so Money 3 and typed 5 give difference 2 and
        // add 20.
        if (Money > typed)
        {
            difference = Money - typed;

            

            // A failed parse leaves typed at 0. In that case the whole stake, Money*10, is taken
            // back and the field is emptied.
            if (parseDone)
            {
                funtarget.betMoneyTarget -= difference*10;

                // When advBet has times selected, the shown bet is the target times their count.
                // For example, target 40 with 3 times shows 120.
                if(funtarget.advBet.selectedTimes.Count > 0)
                {
                    funtarget.betText.text = (funtarget.advBet.selectedTimes.Count * funtarget.betMoneyTarget).ToString();
                }
                else
                {
                    funtarget.betText.text = funtarget.betMoneyTarget.ToString();
                }
                Money = typed;
                middleMoney = typed;
                this.thisVal = typed;

            }
            else
            {
                funtarget.betMoneyTarget -= Money*10;
                if (funtarget.advBet.selectedTimes.Count > 0)
                {
                    funtarget.betText.text = (funtarget.advBet.selectedTimes.Count * funtarget.betMoneyTarget).ToString();
                }
                else
                {
                    funtarget.betText.text = funtarget.betMoneyTarget.ToString();
                }
                Money = 0;
                middleMoney = 0;
                this.thisVal = 0;
                inputField.text = "";
            }

        }
        else
        {
            difference = typed - Money;

           

            if (parseDone)
            {
                funtarget.betMoneyTarget += difference*10;
                if (funtarget.advBet.selectedTimes.Count > 0)
                {
                    funtarget.betText.text = (funtarget.advBet.selectedTimes.Count * funtarget.betMoneyTarget).ToString();
                }
                else
                {
                    funtarget.betText.text = funtarget.betMoneyTarget.ToString();
                }
                Money = typed;
                middleMoney = typed;
                this.thisVal = typed;
            }
            else
            {
                // This branch is reached on a failed parse only when Money is 0 or below.
                funtarget.betMoneyTarget -= Money*10;
                if (funtarget.advBet.selectedTimes.Count > 0)
                {
                    funtarget.betText.text = (funtarget.advBet.selectedTimes.Count * funtarget.betMoneyTarget).ToString();
                }
                else
                {
                    funtarget.betText.text = funtarget.betMoneyTarget.ToString();
                }
                Money = 0;
                middleMoney = 0;
                this.thisVal = 0;
                inputField.text = "";
                Debug.Log(Money);
            }
        }
    }

    public void onselect()
    {
        // Copies nameInt into ky.field and then ky.calKun. The field stays yellow until onDeselect
        // restores white.
        ky.field = nameInt ;
        ky.calKun = ky.field;
        inputField.image.color = Color.yellow;
    }

    public void onDeselect()
    {
        inputField.image.color = Color.white;
    }

    public void assignMoneyFunc()
    {
        // Empty or non-numeric text assigns nothing.
        parseDone = int.TryParse(inputField.text, out int typed);

        // Only a number below Money is applied. It is subtracted from middleMoney and Money, added
        // to betMoneyTarget, and becomes thisVal. If middleMoney still exceeds 198, it is reset
        // from thisVal and nothing else changes.
        if (parseDone && Money > typed)
        {
            middleMoney -= typed;
            if (middleMoney > 198)
            {
                middleMoney = thisVal;
            }
            else
            {
                Money -= typed;

                funtarget.betMoneyTarget += typed;
                thisVal = typed;
                inputField.text = thisVal.ToString();
            }
        }
    }
    public void assignMoneyFuncOut(int mon, bool foc)
    {

        // The signed amount is added before checking. A negative total is first reset to thisVal,
        // and a total above 198 is reset to thisVal with nothing else changed. Example: 190 plus
        // 10 gives 200, which is reset.
        middleMoney += mon;
        if (middleMoney < 0)
        {
            middleMoney = thisVal;
        }
        if (middleMoney > 198)
        {
            middleMoney = thisVal;
        }
        else
        {
            if (middleMoney >= 0)
            {

                thisVal += mon;
                // At zero the field is cleared and inputMoney takes the whole stake back.
                if (thisVal == 0)
                {
                    inputField.text = "";
                    inputMoney();
                    return;
                }
                // The field shows the new total, and inputMoney reparses it. For example, Money 4
                // with mon 3 writes 7 and adds 30 to betMoneyTarget.
                inputField.text = middleMoney.ToString();
                inputMoney();
            }
        }
    }

}

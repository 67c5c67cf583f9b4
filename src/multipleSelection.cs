/*
 * Applies one typed amount to a run of ten bet spots. horiZontalRows parses tmpIn and works out
 * the change from the stored money. It passes that signed change to assignMoneyFuncOut on each
 * active entry of thousandml.all from Name to Name+9. If the balance cannot cover the change, the
 * last typed character is removed and the low-balance panel is shown. The select handlers tint the
 * field and point the keyboard at nameBoard.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class multipleSelection : MonoBehaviour
{
    public int money;
    public mainLogicATwo3 thousandml;
    public TMP_InputField tmpIn;    
    public int Name;
    public int nameBoard;
    public keyBoardCtrls ky;
    public void horiZontalRows()
    {
        bool focusCheck = false;
        if(tmpIn.isFocused)
        {
            focusCheck = true;
        }
        

        int currentMoney;
        bool result = int.TryParse(tmpIn.text, out currentMoney);

        
        Debug.Log(currentMoney);
        if (result)
        {
            if (money > currentMoney)
            {
                // currentMoney becomes the signed change. With money 5, typing 3 gives -2 and
                // typing 8 gives +3.
                currentMoney = -(money - currentMoney);

            }
            else
            {
                currentMoney -= money;
            }
            // The balance is checked at 50 per unit of change, so +3 needs at least 150. A
            // negative change passes whenever the balance is not below it.
            if (kickStart.mainMoney >= (currentMoney*50))
            {
                money += currentMoney;
                for (int a = Name; a < Name + 10; a++)
                {
                 

                        if (thousandml.all[a].gameObject.activeInHierarchy)
                        {
                            thousandml.all[a].assignMoneyFuncOut(currentMoney, focusCheck);
                        }
                    




                }
            }
            else
            {

                string str = tmpIn.text;
                str = str.Substring(0, str.Length - 1);
                tmpIn.text = str;
                thousandml.lowBalance.SetActive(true);


            }
        }
        else
        {
            // Empty or unparsable text takes the whole stored amount back from each active spot
            // and resets money to 0.
            for (int i = Name; i < Name+ 10; i++)
            {
                

                    if (thousandml.all[i].gameObject.activeInHierarchy)
                    {

                        thousandml.all[i].assignMoneyFuncOut(-money, focusCheck);
                        

                    }
                
            }
            money = 0;
        }
    }

    public void selectInputfieldHorizontal()
    {
        ky.field = nameBoard ;
        ky.calKun = nameBoard ;

        tmpIn.image.color = Color.yellow;
    }

    public void selectInputfieldHorizontaDeselect()
    {
        tmpIn.image.color = Color.white;
    }
}

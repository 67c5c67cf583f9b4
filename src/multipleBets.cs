/*
 * A row or column entry box that spreads one amount over a run of cells in thousandml.allTarget.
 * Row boxes cover ten consecutive cells starting at Name; column boxes cover Name, Name+10 and so
 * on below 100. money remembers the amount last applied, so each edit pushes only the difference
 * to the cells through assignMoneyFuncOut. The select and deselect methods tint the same cells
 * yellow or white.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class multipleBets : MonoBehaviour
{
    public thousandmainLogic thousandml;
    public TMP_InputField tmpIn;
    /// <summary>
    /// Index of the first cell this box covers.
    /// </summary>
    public int Name;
    public ThousandKeyBoardControls tc;
    public int money;



    public void horiZontalRows()
    {
        bool focusCheck = false;
        // The object's name must be an integer, as int.Parse throws otherwise.
        tc.field = int.Parse(this.gameObject.name);
        tc.calKun = tc.field;

        if (tmpIn.isFocused)
        {
            focusCheck = true;
        }

        if (int.TryParse(tmpIn.text, out int total))
        {
            // Both branches give total minus money. Example: money 10 and text 25 push +15; after
            // that, text 5 pushes -20.
            if(money>total)
            {
                total=-(money - total);
            }
            else
            {
                total = total - money;
            }

            for (int i = Name; i < Name + 10; i++)
            {

                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(total, focusCheck);


                }

            }
            // money follows the box even if some cells rejected the delta for going over 999 or
            // below zero.
            money += total;



            return;
        }

        else
        {

            // Empty or non-numeric text takes the whole previously applied amount back off each
            // active cell.
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(-money, focusCheck);
                }

            }





        }

        money = 0;

    }

    public void verticalRows()
    {
        bool focusCheck = false;
        tc.field = int.Parse(this.gameObject.name);
        tc.calKun = tc.field;
        if (tmpIn.isFocused)
        {
            focusCheck = true;
        }
        if (int.TryParse(tmpIn.text, out int total))
        {
            if (money > total)
            {
                total = -(money - total);
            }
            else
            {
                total = total - money;
            }
            // Column edits set thousandOpti before updating cells.
            thousandml.thousandOpti = true;
            for (int i = Name; i < 100; i = i + 10)
            {

                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(total, focusCheck);
                }

            }
            money += total;



            return;
        }

        else
        {

            for (int i = Name; i < 100; i = i + 10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                {
                    thousandml.allTarget[i].assignMoneyFuncOut(-money, focusCheck);

                }

            }





        }

        money = 0;

    }
    public void selectInputfieldHorizontal()
    {

        for (int i = Name; i < Name + 10; i++)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
            {
                thousandml.allTarget[i].inputField.image.color = Color.yellow;
            }

        }

    }

    public void selectInputfieldVertical()
    {

      Debug.Log("select");
        // Walks one column, e.g. Name 3 gives 3, 13, 23 up to 93.
        for (int i = Name; i < 100; i = i + 10)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
            {
                thousandml.allTarget[i].inputField.image.color = Color.yellow;
            }

        }

    }
    public void selectInputfieldHorizontaDeselect()
    {


        for (int i = Name; i < Name + 10; i++)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
            {
                thousandml.allTarget[i].inputField.image.color = Color.white;
            }

        }
    }
    public void selectInputfieldVerticalDeselect()
    {

        for (int i = Name; i < 100; i = i + 10)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
            {
                thousandml.allTarget[i].inputField.image.color = Color.white;
            }

        }

    }

}

/*
 * Moves keyboard focus around a grid of 120 input fields, indexed 0 to 119, with the arrow keys.
 * It does this only while thousandml.apimain.timer is above 11. field holds the index of the
 * focused cell, and calKun mirrors it as scratch space for the diagonal bounds check.
 * buttonHoldTripleFun.onselect and multipleBets set both when a cell or box is picked, so arrow
 * moves start from there. Single-key moves wrap around the grid; diagonal moves stop at its edges.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ThousandKeyBoardControls : MonoBehaviour
{
    public thousandmainLogic thousandml;
    /// <summary>
    /// Must hold at least 120 fields, since any index from 0 to 119 can be activated.
    /// </summary>
    public TMP_InputField[] inp;
    public int field;
    public int calKun;
    

    public void Update()
    {
        if(thousandml.apimain.timer>11)
        {
        arrowKeys();
        }

    }

    public void arrowKeys()
    {
        // A diagonal needs both keys pressed in the same frame: up-right moves -10, up-left -12,
        // down-left +10 and down-right +12. A move that would leave 0..119 is dropped, and calKun
        // goes back to field.
        if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun = calKun - 10;
            if (calKun < 0)
            {
                calKun = field;
                return;

            }
            else
            {
                field = field - 10;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }




        }
        else if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {

            calKun = calKun - 12;
            if (calKun < 0)
            {
                calKun = field;
                return;

            }
            else
            {
                field = field - 12;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }


        }

        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {

            calKun = calKun + 10;
            if (calKun > 119)
            {
                calKun = field;
                return;

            }
            else
            {
                field = field + 10;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }


        }

    
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {

            calKun = calKun + 12;
            if (calKun > 119)
            {
                calKun = field;
                return;

            }
            else
            {
                field = field + 12;
                calKun = field;
                inp[field].ActivateInputField();
                return;
            }


        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {

            // Right is the last branch of the diagonal chain, so it is skipped when a diagonal
            // fired; 119 wraps to 0.
            field = field + 1;
            if (field > 119)
            {
                field = 0;
            }
            calKun = field;

            inp[field].ActivateInputField();
        }
        // Down, left and up are separate checks, so they can fire in the same frame as right or
        // each other. Down moves 11 forward, and past 119 it keeps only the last digit, e.g. 115 →
        // 126 → 6.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            field = field + 11;
            if (field > 119)
            {
                field = field % 10;
            }
            calKun = field;

            inp[field].ActivateInputField();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // 0 wraps to 119.
            field = field - 1;
            if (field < 0)
            {
                field = 119;
            }
            calKun = field;

            inp[field].ActivateInputField();
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Up moves 11 back and wraps by adding 120, e.g. 5 → -6 → 114.
            field = field - 11;
            if (field < 0)
            {
                field = field + 120;
            }
            calKun = field;

            inp[field].ActivateInputField();
        }

    }



}

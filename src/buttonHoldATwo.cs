/*
 * Turns presses on a betting spot into chip stakes taken from the shared kickStart.mainMoney
 * balance. While the object is selected and the pointer is held, OnUpdateSelected spawns one coin
 * that flies from passer onto the spot. Releasing the pointer calls assignMoneyFunc, which moves
 * one chip of Atwo.chipMoney from the balance onto this spot and into Atwo's bet totals. Each spot
 * is capped at 5000. animOver lets only one coin spawn until a release is accepted.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems; //required when Using UI elements.

public class buttonHoldATwo : MonoBehaviour, IUpdateSelectedHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    bool isPressed = false;
    public float Money;
    public float middleMoney;
    public float thisVal;
    public float previousMoney;
    public mainLogicATwo Atwo;
    public string names;
    public TextMeshProUGUI moneyText;

    public Image image;

    float holdTime;

    public int lastButtonPress;

    public GameObject coinAnim;
    public GameObject passer;

    GameObject newAnim;


    bool animOver;
    bool updateAnim;
    public float speed;
    void Start()
    {
        animOver = true;
    }
    public void OnUpdateSelected(BaseEventData data)
    {


        if (isPressed)
        {

            // A coin spawns only when the balance exceeds two chips, touch is not blocked, one
            // more chip keeps the spot at or under 5000, and no coin is pending.
            if (kickStart.mainMoney > Atwo.chipMoney*2 && Atwo.touchDisable.activeInHierarchy == false && (middleMoney + Atwo.chipMoney) <= 5000 && animOver)
                {
                    newAnim = Instantiate(coinAnim, passer.transform.position, passer.transform.rotation);
                    // Parenting to this spot and setting finalPos makes destroyCoins glide the
                    // coin here and remove it a second later.
                    newAnim.transform.parent = this.transform;
                    newAnim.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    newAnim.GetComponent<destroyCoins>().finalPos = this.transform.position;
                    animOver = false;
                }

                // holdTime counts in 0.2 second steps. Each step only logs kickStart.coinCancel
                // and restarts the count.
                holdTime += Time.deltaTime;
                if (holdTime > 0.2)
                {
                    if (kickStart.mainMoney > 0 && Atwo.touchDisable.activeInHierarchy == false)
                    {
                        Debug.Log(kickStart.coinCancel);
                    }
                    holdTime = 0;
                }



        }


    }

    public void OnPointerDown(PointerEventData data)
    {
        isPressed = true;
    }

    public void OnPointerUp(PointerEventData data)
    {
        isPressed = false;

        // The stake is booked on release rather than while holding, so a press adds at most one
        // chip. coinCancel and holdTime are reset whether or not the release was accepted.
        if (kickStart.mainMoney > 0 && Atwo.touchDisable.activeInHierarchy == false)
        {
            animOver = true;
            assignMoneyFunc();
            // Copied after assignMoneyFunc, so refundTarget picks up the coinCancelTarget that
            // already includes the new chip.
            Atwo.refundTarget = Atwo.coinCancelTarget;

        }
        kickStart.coinCancel = 0;
        holdTime = 0;
    }

    public void refundOpti()
    {
        Atwo.refundTarget = Atwo.coinCancelTarget;
    }
    public void assignMoneyFunc()
    {
        kickStart.refund = 0;

        if (( kickStart.mainMoney >= Atwo.chipMoney) && Atwo.chipMoney != 0)
        {
            middleMoney += Atwo.chipMoney;
            // The chip is added before the check, and an over-cap total is undone from thisVal,
            // the last accepted total. Example: thisVal 4950 and chip 100 give 5050, so
            // middleMoney goes back to 4950 and nothing is charged.
            if (middleMoney > 5000)
            {
                middleMoney = thisVal;
            }
            else
            {
                // An accepted chip leaves the balance and raises Money, thisVal, betMoneyTarget,
                // betDouble and coinCancelTarget by chipMoney. The balance text is redrawn with no
                // decimals.
                Money += Atwo.chipMoney;
                Atwo.lastButtonPress = lastButtonPress;
                kickStart.mainMoney -= (Atwo.chipMoney);



                Atwo.mainMoneyText.text = kickStart.mainMoney.ToString("f0");


                Atwo.betMoneyTarget += Atwo.chipMoney;

                Atwo.betDouble += Atwo.chipMoney;
                Atwo.betText.text = Atwo.betDouble.ToString();
                Atwo.coinCancelTarget += Atwo.chipMoney;
                thisVal += Atwo.chipMoney;
                Debug.Log(kickStart.coinCancel);
                moneyText.text = thisVal.ToString();
                Atwo.moveMade = true;
            }
        }
    }
}

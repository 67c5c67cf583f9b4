using TMPro;
using UnityEngine;

/// <summary>
/// One football number: its stake, shown in its field, counted into mainLogic's bet total.
/// </summary>
public class buttonHoldATwo3 : MonoBehaviour
{
    public int Money;
    public TMP_InputField inputField;
    public mainLogicATwo3 mainLogic;

    /// <summary>
    /// Applies a signed change coming from a row input: the stake, its field and the bet total move
    /// by mon.
    /// </summary>
    public void assignMoneyFuncOut(int mon, bool foc)
    {
        Money += mon;
        inputField.text = Money > 0 ? Money.ToString() : "";
        mainLogic.betMoneyTarget += mon;
        mainLogic.betText.text = mainLogic.betMoneyTarget.ToString();
    }
}

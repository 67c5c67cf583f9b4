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
    /// Applies a signed change coming from a row input: the stake and its field move by mon units,
    /// the bet total and the balance by mon * 5 points (a row's ten numbers cost the 50 points a
    /// unit that multipleSelection checks).
    /// </summary>
    public void assignMoneyFuncOut(int mon, bool foc)
    {
        Money += mon;
        inputField.text = Money > 0 ? Money.ToString() : "";
        mainLogic.betMoneyTarget += mon * 5;
        mainLogic.betText.text = mainLogic.betMoneyTarget.ToString();
        kickStart.mainMoney -= mon * 5;
        mainLogic.mainMoneyText.text = kickStart.mainMoney.ToString("f0");
    }
}

// The card game A2 screen (scene "card") and its effects, through the start's builder and the runner
// with the server stand-in.
using System;
using System.Linq;
using GameServer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the "card" scene by driving a Session with runner commands and then reading the live
/// scene back: texts and sprites by GameObject path through the Text and Sprite helpers, or
/// component fields directly. Expected values come from the server-side Draws, DrawResults and
/// Ledger helpers, so each assertion follows the current clock instead of fixed times. Each test
/// opens and disposes its own Session, and Run returns only what that call printed, so a screen
/// dump reflects just the commands passed with it.
/// </summary>
public class CardTests
{
    /// <summary>
    /// Find returns null for a missing or inactive object, so a wrong path fails here with a
    /// NullReferenceException rather than an assertion message.
    /// </summary>
    static string Text(string path) => GameObject.Find(path).GetComponent<TMP_Text>().text;
    static string Sprite(string path) => GameObject.Find(path).GetComponent<Image>().sprite.name;

    [Fact]
    public void HoldingACardSpawnsACoinAndReleaseStakesTheChipUpTo5000()
    {
        using (var s = new Session("card"))
        {
            // The coin clone shows up in this screen dump right after the hold, and the next
            // assertion checks it is gone after one second.
            Assert.Contains("card/cards/JH/coin(Clone): sprite=coin", s.Run("click card/cards/JH", "screen"));
            Assert.DoesNotContain("coin(Clone)", s.Run("wait 1", "screen"));
            // One click moves 1000 from the balance to the stake: 10000 becomes 9000 and 1000.
            Assert.Equal(("9000", "1000"), (Text("card/balance"), Text("card/bet")));
            // Five more clicks would make 6000, but the stake stops at 5000, so the balance stays
            // at 10000 − 5000 = 5000.
            s.Run(Enumerable.Repeat("click card/cards/JH", 5).ToArray());
            Assert.Equal(("5000", "5000", "5000"), (Text("card/balance"), Text("card/bet"), Text("card/cards/JH/money")));
        }
    }

    [Fact]
    public void TypedStakeAddsTenAUnitAndAnEmptyFieldTakesItBack()
    {
        using (var s = new Session("card"))
        {
            // Three units at ten a unit give a bet of 30.
            s.Run("type card/fields/QS 3");
            Assert.Equal("30", Text("card/bet"));
            s.Run("type card/fields/QS \"\"");
            Assert.Equal("0", Text("card/bet"));
            // A change that brings the stake to zero takes it back; an empty field assigns nothing.
            s.Run("type card/fields/QS 5");
            // The method is called directly with a change of −5 against the 5 typed above, so 5 −
            // 5 = 0.
            GameObject.Find("card/fields/QS").GetComponent<buttonHolldInputField>().assignMoneyFuncOut(-5, false);
            Assert.Equal("0", Text("card/bet"));
            // The command form calls the method with no change value, and the test only checks
            // that no exception text is printed.
            Assert.DoesNotContain("Exception", s.Run("call card/fields/QS buttonHolldInputField.assignMoneyFunc"));
        }
    }

    [Fact]
    public void AdvancePanelListsTheComingDrawsAndSelectsThem()
    {
        using (var s = new Session("card"))
        {
            DateTime next = Draws.Next();
            // This is the count the panel's "Remaining Draw" total must show: draws on the next
            // draw's date, at or after it, whose hour is past 9.
            int coming = Draws.OfDate(next).Count(d => d >= next && d.Hour > 9);
            // With 30 a draw and a count of 2, the bet shows 2 × 30 = 60.
            s.Run("type card/fields/QS 3", "click card/advanceButton", "type card/advance/numbers 2");
            Assert.Equal("60", Text("card/bet"));
            s.Run("click card/advance/close");
            Assert.Equal("60", Text("card/bet"));
            // Clear All shows the stake of one draw.
            s.Run("click card/advanceButton", "click card/advance/clear");
            Assert.Equal("30", Text("card/bet"));
            s.Run("type card/advance/numbers 2", "click card/advance/close");
            var adv = GameObject.Find("card").GetComponent<mainLogicATwo>().advBet;
            Assert.Equal("Remaining Draw : " + coming, adv.totalText.text);
            // The row shows the time formatted "hh:mm", while selectedTimes holds the culture's
            // short-time ("t") strings.
            Assert.Equal(next.ToString("hh:mm"), adv.timeToogles[0].time.text);
            Assert.Equal(new[] { next.ToString("t"), next.AddMinutes(15).ToString("t") }, adv.selectedTimes);
            // With the count field hidden, Select All picks every shown draw, pressed once or twice.
            s.Run("click card/advanceButton");
            // The count field is hidden before Select All so that this press takes the path
            // without it.
            GameObject.Find("card/advance/numbers").SetActive(false);
            s.Run("click card/advance/all", "click card/advance/all");
            // The second press does not unpick anything: every shown draw stays picked, and the
            // bet is 30 a draw.
            Assert.Equal((coming, (30 * coming).ToString()), (adv.selectedTimes.Count, Text("card/bet")));
        }
    }

    [Fact]
    public void ResultsFillTheSlotsAndAScanShowsTheTicketsStatus()
    {
        using (var s = new Session("card"))
        {
            DateTime latest = Draws.Latest().Value, next = Draws.Next();
            // "15C999" does not match any saved ticket, so the scan shows the invalid status pair.
            s.Run("click card/resultsButton", "type card/scan 15C999");
            Assert.Equal(("card_" + CardScene.Cards[DrawResults.Card(latest)], Draws.TimeText(latest)), (Sprite("card/results/0"), Text("card/results/0/time")));
            Assert.Equal(("status_invalid", "text_invalid"), (Sprite("card/scanResult/status"), Sprite("card/scanResult/statusText")));

            int card = DrawResults.Card(next);
            // The ticket stakes 10 on the card that DrawResults gives for the next draw, so it
            // must win once that draw is declared.
            var ticket = new Ticket { Number = Ledger.NewTicketNumber(), Game = Card.Game, Retailer = "1001", Draw = next, TotalQty = 10, TotalPoints = 10 };
            ticket.Bets.Add(new Bet { Number = card.ToString(), Qty = 10 });
            Assert.True(Ledger.TrySave(ticket, out _));
            s.Run("type card/scan 15C" + ticket.Number);
            Assert.Equal("status_notDeclared", Sprite("card/scanResult/status"));
            // The draw has not been declared yet, so the clock is moved forward by 15 to reach it
            // before the same ticket is scanned again.
            Clock.Advance(15);
            s.Run("type card/scan 15C" + ticket.Number);
            // The win is 10 qty × 10 = 100 points.
            Assert.Equal(("card_" + CardScene.Cards[card], "text_win", "Win Points : 100"),
                (Sprite("card/scanResult/status"), Sprite("card/scanResult/statusText"), Text("card/scanResult/ticketInfo/points")));
            // A third scan of the same ticket reports it as claimed instead of paying it again.
            s.Run("type card/scan 15C" + ticket.Number);
            Assert.Equal(("status_claimed", "100 points claimed"), (Sprite("card/scanResult/status"), Text("card/scanResult/ticketInfo/points")));
            // The balance is 10000 − 10 staked + 100 won = 10090.
            Assert.Equal(10090m, Ledger.Balance("1001"));
        }
    }

    [Fact]
    public void WheelTurnsAndTheSpinEndSnapsTheSphereWithoutErrors()
    {
        using (var s = new Session("card"))
        {
            // animStop is invoked after one second of spinning, and the output is checked for
            // exception text.
            string output = s.Run("wait 1", "call card/sphere sphereAnimScript3.animStop");
            Assert.DoesNotContain("Exception", output);
            Assert.NotEqual(0f, GameObject.Find("card/wheel").transform.localRotation.z);
            Assert.NotEqual(Color.white, GameObject.Find("card/results/0").GetComponent<Image>().color);
            // The rotation is compared on its x component only, to 4 decimal places.
            Assert.Equal(Quaternion.Euler(58.416f, -0.442f, 0f).x, GameObject.Find("card/sphere").transform.localRotation.x, 4);
        }
    }
}

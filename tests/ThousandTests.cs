// The thousand, Titos and hockey screens (and rowTripleFun on tripleFun), run
// through the start's builders and the runner with the server stand-in.
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Runs the thousand-style grid screens (thousand, hockey, Titos, tripleFun) through runner
/// commands and checks the screen dumps. Line builds the "path: state" text one screen entry
/// prints. The grid's fields are numbered with the column headers first: column c's header is field
/// c, row r's header is field 10 + 11r, and cell rc is field 11 + 11r + c, so cell 05 is 16 and
/// cell 61 is 78. Tests cover stakes, sets and series, play modes, folds, key navigation, motor
/// mode and advance draws.
/// </summary>
public class ThousandTests
{
    static string Line(string path, string shown) => path + ": " + shown;

    [Fact]
    public void ScreensOpenOnBalanceResultsNextDrawAndCountdown()
    {
        // Thousand and hockey share the header layout, and each gets its own Session.
        foreach (string scene in new[] { "thousand", "hockey" })
        {
            using (var s = new Session(scene))
            {
                string screen = s.Run("wait 1", "screen");
                DateTime[] last = Draws.Recent(5).ToArray();
                // For hockey, the result is followed by " 2X" when that draw's win type is 2X. For
                // thousand, each of the five recent draws gives " 00" plus its first result as two
                // digits, sorted ordinally and joined: 7 and 12 give " 0007 0012".
                string result0 = scene == "hockey"
                    ? DrawResults.Hockey(last[0]) + (DrawResults.HockeyWinType(last[0]) == "2X" ? " 2X" : "")
                    : string.Concat(last.Select(d => " 00" + DrawResults.Thousand(d)[0].ToString("D2")).OrderBy(e => e, StringComparer.Ordinal));
                Assert.Contains(Line("hud/balance", "text=\"10000\""), screen);
                Assert.Contains(Line("results/0", "text=\"" + result0 + "\""), screen);
                // The next draw shown is the latest draw plus 15 minutes, formatted "h:mm".
                Assert.Contains(Line("hud/nextDraw", "text=\"" + last[0].AddMinutes(15).ToString("h:mm") + "\""), screen);
                Assert.Matches("hud/countdown: text=\"\\d\\d:\\d\\d\"", screen);
            }
        }
        // Titos shows the banner that sign-in (logIm) fetched.
        using (var s = new Session("titos"))
        {
            string screen = s.Run("wait 1", "screen");
            // Titos shows its first result as two digits.
            Assert.Contains(Line("results/0", "text=\"" + DrawResults.Titos(Draws.Recent(1)[0])[0].ToString("D2") + "\""), screen);
            Assert.Contains(Line("hud/banner", "sprite=(unnamed)"), screen);
            Assert.Contains("hud/bannerText: text=\"Welcome back!", screen);
        }
    }

    [Fact]
    public void StakesOnCellsHeadersFamilyAndClear()
    {
        using (var s = new Session("thousand"))
        {
            // Cell 05 is field 16, row 0's header field 10, column 3's header field 3.
            string screen = s.Run("wait 0.2", "type grid/16 5", "type grid/10 3", "type grid/3 2", "screen");
            // Cell 05 holds its own 5 plus row 0's 3, making 8. The bet is 10 × 3 for row 0, plus
            // 5 on cell 05, plus 10 × 2 for column 3 (cell 03 included), which is 55. The points
            // are twice that, 110.
            Assert.Contains(Line("grid/16", "input=\"8\" interactable=true"), screen);
            Assert.Contains(Line("hud/bet", "text=\"55\""), screen);
            Assert.Contains(Line("hud/points", "text=\"110\""), screen);
            // Over 999: the cell refuses it, and the bet stays.
            Assert.Contains(Line("hud/bet", "text=\"55\""), s.Run("type grid/16 1500", "screen"));
            // Row 0's header back to 0: its cells lose the 3, and those left at zero leave the bet too.
            Assert.Contains(Line("hud/bet", "text=\"25\""), s.Run("type grid/10 0", "screen"));
            // Even shows 00, 02, ... and hides 01; Odd the other way round.
            screen = s.Run("click actions/even", "screen");
            // Field 11 is cell 00 and field 12 is cell 01.
            Assert.True(screen.Contains(Line("grid/11", "input=")) && !screen.Contains(Line("grid/12", "input=")));
            screen = s.Run("click actions/odd", "screen");
            Assert.True(!screen.Contains(Line("grid/11", "input=")) && screen.Contains(Line("grid/12", "input=")));
            // Family mode: a stake on 11 goes on 16, 61 and 66 too (fields 23, 28, 78, 83); emptying takes all four back.
            screen = s.Run("click actions/all", "key F7", "click actions/family", "type grid/23 4", "screen");
            // The four copies are cells 11, 16, 61 and 66, at fields 23, 28, 78 and 83.
            Assert.True(new[] { 23, 28, 78, 83 }.All(f => screen.Contains(Line("grid/" + f, "input=\"4\" interactable=true"))));
            // Column 0's header is shut while family mode is on.
            Assert.Contains(Line("grid/0", "input=\"\" interactable=false"), screen);
            // The bet is 4 × 4 = 16.
            Assert.Contains(Line("hud/bet", "text=\"16\""), screen);
            Assert.Contains(Line("hud/bet", "text=\"0\""), s.Run("type grid/23 ", "screen"));
            s.Run("type grid/23 4");
            screen = s.Run("click actions/clear", "screen");
            Assert.Contains(Line("hud/bet", "text=\"0\""), screen);
            // Clear empties the cells but leaves them editable.
            Assert.Contains(Line("grid/23", "input=\"\" interactable=true"), screen);
        }
    }

    [Fact]
    public void SeriesAndSets()
    {
        using (var s = new Session("thousand"))
        {
            // Turning set 3 on copies the 5 on 05 into set 3, so the bet doubles to 10.
            string screen = s.Run("wait 0.2", "type grid/16 5", "click sets/on/3", "screen");
            Assert.Contains(Line("hud/bet", "text=\"10\""), screen);
            screen = s.Run("click sets/name/3", "click series/name/4", "screen");
            // The label puts the series digit, then the set digit, then the cell: series 4, set 3,
            // cell 05.
            Assert.Contains(Line("grid/16/name", "text=\"4305\""), screen);
            Assert.Contains(Line("grid/16", "input=\"\" interactable=true"), screen);
            // With series 4 shown, the first result slot lists five results of the form "40dd".
            Assert.Matches("results/0: text=\"( 40\\d\\d){5}\"", screen);
            screen = s.Run("click series/name/0", "click sets/clear/3", "screen");
            Assert.Contains(Line("grid/16/name", "text=\"0305\""), screen);
            // Only the original 5 on 0005 is left after set 3 is cleared.
            Assert.Contains(Line("hud/bet", "text=\"5\""), screen);
            // Clearing set 3 takes out set 3's bets (0305 here), not those of series 3 (3005).
            Assert.Contains(Line("grid/16", "input=\"\" interactable=true"), screen);
            screen = s.Run("key F7", "click sets/name/0", "type grid/16 5", "click series/on/3", "click sets/clear/3", "screen");
            Assert.Contains(Line("grid/16/name", "text=\"3005\""), screen);
            Assert.Contains(Line("grid/16", "input=\"5\" interactable=true"), screen);
            // All series on, then off: the shown series (9) stays selected, so a stake goes on 9005, not on 0005.
            screen = s.Run("key F7", "click series/all", "click series/all", "type grid/16 5", "click series/name/0", "screen");
            Assert.Contains(Line("grid/16/name", "text=\"0005\""), screen);
            Assert.Contains(Line("grid/16", "input=\"\" interactable=true"), screen);
        }
        using (var s = new Session("titos"))
        {
            // Titos' second half on and off again leaves set A's stake, and a print takes it (5 x 2 points).
            string screen = s.Run("wait 0.2", "type grid/16 5", "click sets/secondHalf/10", "click sets/secondHalf/10", "click actions/print", "wait 0.5", "screen");
            // 10000 − 5 × 2 = 9990.
            Assert.Contains(Line("hud/balance", "text=\"9990\""), screen);
        }
    }

    [Fact]
    public void PlayModesAndFolds()
    {
        using (var s = new Session("hockey"))
        {
            // Hockey opens in box play; front pair keys the cells by their "NN*".
            string screen = s.Run("wait 0.2", "type grid/16 5", "click modes/fp", "type grid/16 3", "screen");
            Assert.Contains(Line("grid/16/name", "text=\"05*\""), screen);
            // The box stake of 5 plus the front-pair stake of 3 gives a bet of 8, and the points
            // are 8 × 10 = 80.
            Assert.Contains(Line("hud/bet", "text=\"8\""), screen);
            Assert.Contains(Line("hud/points", "text=\"80\""), screen);
            screen = s.Run("click modes/box", "screen");
            Assert.Contains(Line("grid/16", "input=\"5\" interactable=true"), screen);
            // The box stake reappears, and the box button is disabled while box play is the active
            // mode.
            Assert.Contains(Line("modes/box", "interactable=false"), screen);
        }
        using (var s = new Session("thousand"))
        {
            string screen = s.Run("wait 0.2", "key F3", "screen");
            Assert.Contains(Line("multiply/0", "text=\"*2\""), screen);
            Assert.DoesNotContain("folds/multipliers", screen);
            // F3 shows the "*2" multiplier without the folds panel, and F2 shows its x2 toggle,
            // off and clickable.
            Assert.Contains(Line("folds/multipliers/x2", "isOn=false interactable=true"), s.Run("key F2", "screen"));
            // Three-fold: 5 on 05, copied to set 3, raised to 8 and set 3 checked again: set 3's row grows to 8.
            screen = s.Run("key F3", "type grid/16 5", "click sets/on/3", "type grid/16 8", "click sets/on/3", "screen");
            Assert.Contains(Line("rowTotals/3", "text=\"8\""), screen);
            Assert.Contains(Line("rowTotals/0", "text=\"16\""), screen);
        }
    }

    [Fact]
    public void ArrowsAndPageKeys()
    {
        using (var s = new Session("thousand"))
        {
            // From field 16, Right goes to 17, Down adds one row of 11 fields to reach 28, and
            // Right goes to 29.
            s.Run("wait 0.2", "click grid/16", "key RightArrow", "key DownArrow RightArrow");
            Assert.Equal("29", EventSystem.current.currentSelectedGameObject.name);
            s.Run("key UpArrow");
            // Up subtracts one row of 11 fields: 29 − 11 = 18.
            Assert.Equal("18", EventSystem.current.currentSelectedGameObject.name);
        }
        using (var s = new Session("titos"))
        {
            string screen = s.Run("wait 0.2", "click sets/name/3", "key PageDown", "screen");
            // After PageDown, the cell labels carry the E prefix.
            Assert.Contains(Line("grid/16/name", "text=\"E05\""), screen);
        }
    }

    [Fact]
    public void MotorMode()
    {
        using (var s = new Session("hockey"))
        {
            string screen = s.Run("wait 0.2", "click modes/motor", "click motor/digits/1", "click motor/digits/2", "click motor/digits/3",
                "click motor/filters/distinct", "click motor/groups/straight", "screen");
            // Digits 1, 2 and 3 with distinct and straight give their six orderings.
            Assert.Contains(Line("motor/codes/0", "text=\"123,132,213,231,312,321,\""), screen);
            // Six codes at 10 each make 60.
            Assert.Contains(Line("motor/totals/0", "text=\"6x10=60\""), screen);
            screen = s.Run("click motor/stakes/220", "click motor/range", "type motor/rangePanel/from 120", "type motor/rangePanel/to 122",
                "choose motor/rangePanel/group 2", "type motor/rangePanel/number 456", "screen");
            Assert.Equal(4, screen.Split('\n').Count(l => l.StartsWith("motor/rangePanel/tiles/tile(Clone)/text")));
            Assert.Contains("text=\"45\\nFP\\n20\"", screen);
            // Each tile carries 20, so the four tiles make 80.
            Assert.Contains(Line("hud/points", "text=\"80\""), screen);
            // Clear empties the panel: a number added after it stands alone.
            Assert.Contains(Line("hud/points", "text=\"20\""), s.Run("click motor/rangePanel/clear", "type motor/rangePanel/number 457", "screen"));
            Assert.Contains(Line("hud/points", "text=\"0\""), s.Run("click motor/rangePanel/close", "click motor/normal", "screen"));
        }
    }

    [Fact]
    public void AdvanceDraws()
    {
        using (var s = new Session("thousand"))
        {
            DateTime next = Draws.Next();
            // This counts draws every 15 minutes from next through 21:45 inclusive: a next draw at
            // 13:15 gives 510 / 15 + 1 = 35.
            int remaining = (int)((next.Date.AddHours(21.75) - next).TotalMinutes / 15) + 1;
            string screen = s.Run("wait 0.2", "type grid/16 5", "key F5", "type advance/count 3", "screen");
            Assert.Contains(Line("advance/rows/0/time", "text=\"" + next.ToString("hh:mm") + "\""), screen);
            Assert.Contains(Line("advance/total", "text=\"Remaining Draw : " + remaining + "\""), screen);
            // A count of 3 ticks the first three rows, so row 2 is on.
            Assert.Contains(Line("advance/rows/2", "isOn=true interactable=true"), screen);
            // Clear All shows the stake of one draw.
            Assert.Contains(Line("hud/bet", "text=\"5\""), s.Run("click advance/clearAll", "screen"));
            screen = s.Run("type advance/count 3", "click advance/close", "screen");
            // Three draws at 5 make a bet of 15, and the points are 30.
            Assert.Contains(Line("hud/bet", "text=\"15\""), screen);
            Assert.Contains(Line("hud/points", "text=\"30\""), screen);
        }
        // Titos picks draws from the main screen: Select All twice, then a number, keeps picking.
        using (var s = new Session("titos"))
        {
            s.Run("wait 0.2", "type grid/12 3", "type advanceDraws 2");
            advanceBet advance = GameObject.Find("api").GetComponent<apiMain>().advancebet;
            advance.selectAll();
            int all = advance.selectedTimes.Count;
            advance.selectAll();
            Assert.True(all > 2);
            // The second Select All leaves the count where the first put it.
            Assert.Equal(all, advance.selectedTimes.Count);
            s.Run("type advanceDraws 2");
            // Typing 2 afterwards cuts the pick back to two draws.
            Assert.Equal(2, advance.selectedTimes.Count);
        }
    }

    [Fact]
    public void TripleFun_RowTripleFunPrefixesTheCellLabels()
    {
        using (var s = new Session("tripleFun"))
        {
            string screen = s.Run("wait 0.2", "type grid/16 5", "key F7", "click sets/name/3", "wait 0.2", "screen");
            Assert.Contains(Line("hud/bet", "text=\"0\""), screen);
            // Cell 00 sits at field 11 and cell 99 at 11 + 99 + 9 = 119, so the labels run from
            // A300 to A399.
            Assert.Contains(Line("grid/11/name", "text=\"A300\""), screen);
            Assert.Contains(Line("grid/119/name", "text=\"A399\""), screen);
            Assert.DoesNotContain("Exception", screen);
        }
    }
}

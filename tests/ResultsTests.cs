// The results app (resultApk) through the start's "results" scene and the runner.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the results scene from today's declared draws through each game's list, a change of date
/// and exit, and checks that a failed fetch raises the network error. Count tallies path
/// occurrences in a screen dump so row counts can be compared with Draws.Declared.
/// </summary>
public class ResultsTests
{
    /// <summary>
    /// The text is escaped so that "(Clone)" is matched literally, not read as a regex group.
    /// </summary>
    static int Count(string shown, string what) => Regex.Matches(shown, Regex.Escape(what)).Count;

    [Fact]
    public void OpensOnTodaysTitosInTwoColumnsShowsEachGameRefetchesOnDateChangeAndExits()
    {
        using (var s = new Session("results"))
        {
            // The order is reversed so that draws[0] is the newest, which is the order the screen
            // lists them in.
            DateTime[] draws = Draws.Declared(DateTime.Today).Reverse().ToArray();
            DateTime last = draws[0];
            string shown = s.Run("wait 1", "screen");
            Assert.DoesNotContain("touchDisable", shown);
            // Rows alternate between columns starting on the left: 7 draws give 4 rows on the left
            // and 3 on the right.
            Assert.Equal((draws.Length + 1) / 2, Count(shown, "titos/left/titosRow(Clone)/time"));
            Assert.Equal(draws.Length / 2, Count(shown, "titos/right/titosRow(Clone)/time"));
            // The time has two leading spaces, and each number is written as two digits followed
            // by a space.
            Assert.Contains("titos/left/titosRow(Clone)/time: text=\"  " + Draws.TimeText(last) + "\"\n"
                + "titos/left/titosRow(Clone)/numbers: text=\"" + string.Concat(DrawResults.Titos(last).Select(n => n.ToString("D2") + " ")) + "\"", shown);
            Assert.Contains("titos/right/titosRow(Clone)/time: text=\"  " + Draws.TimeText(draws[1]) + "\"", shown);

            // Switching to hockey replaces the Titos rows with one hockey row per draw.
            shown = s.Run("click titos/games/1", "wait 0.5", "screen");
            Assert.Equal(draws.Length, Count(shown, "hockeyRow(Clone)"));
            Assert.Contains("hockey/rows/hockeyRow(Clone)/text: text=\"" + Draws.TimeText(last) + "      " + DrawResults.Hockey(last) + "\"", shown);
            Assert.DoesNotContain("titosRow", shown);
            shown = s.Run("click portrait/games/2", "wait 0.5", "screen");
            Assert.Equal(draws.Length, Count(shown, "footballRow(Clone)"));
            Assert.Contains("football/rows/footballRow(Clone)/text: text=\"" + Draws.TimeText(last) + "        " + DrawResults.Football(last).ToString("D2") + "\"", shown);
            shown = s.Run("click portrait/games/3", "wait 0.5", "screen");
            Assert.Equal(draws.Length, Count(shown, "cardRow(Clone)/time"));
            Assert.Contains("card/rows/cardRow(Clone)/time: text=\"" + Draws.TimeText(last) + "\"\n"
                + "card/rows/cardRow(Clone)/card: sprite=card" + DrawResults.Card(last) + "\n", shown);

            // Another day of this month: the 1st (all 52 draws), or the 2nd (none yet) on the 1st.
            DateTime other = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day > 1 ? 1 : 2);
            // The day dropdown is zero-based, so a value of Day − 1 selects that day.
            shown = s.Run("choose portrait/day " + (other.Day - 1), "wait 0.5", "screen");
            Assert.Equal(Draws.Declared(other).Count, Count(shown, "cardRow(Clone)/time"));
            // The hidden Titos day dropdown is kept at the same value.
            Assert.Contains("titos/day: (inactive) value=" + (other.Day - 1) + " ", s.Run("show titos/day"));

            // The day options follow the month: January of last year has a 31st with its draws;
            // April has 30 days, so the pick moves to the 30th.
            var days = GameObject.Find("portrait/day").GetComponent<TMPro.TMP_Dropdown>();
            int year = DateTime.Today.Year - 1;
            // Year option 1 is last year, month 0 is January, and day index 30 is the 31st.
            shown = s.Run("choose portrait/year 1", "choose portrait/month 0", "choose portrait/day 30", "wait 0.5", "screen");
            Assert.Equal((31, Draws.Declared(new DateTime(year, 1, 31)).Count), (days.options.Count, Count(shown, "cardRow(Clone)/time")));
            shown = s.Run("choose portrait/month 3", "wait 0.5", "screen");
            // April has 30 options, so the pick is clamped to index 29, the 30th.
            Assert.Equal((30, 29, Draws.Declared(new DateTime(year, 4, 30)).Count), (days.options.Count, days.value, Count(shown, "cardRow(Clone)/time")));

            s.Run("click exit");
            // After exit, the runner refuses further commands.
            Assert.False(Runner.Execute("screen"));
        }
    }

    [Fact]
    public void AFailedCardFetchGoesBackToSignInWithTheError()
    {
        using (var s = new Session("results"))
        {
            // The card result route is mapped to answer 500 so that the fetch fails.
            Routes.Map("GET", ResultsApp.G5, "/Home/Fun_GET_sp_searchresult_datewise", r => StubAnswer.Text(500, "Server error"));
            try
            {
                Assert.Contains("networkError: text=\"Slow Connection Detected\"", s.Run("wait 1", "click titos/games/3", "wait 0.5", "screen"));
            }
            finally
            {
                // The default routes and the static error reference are restored so later tests do
                // not inherit this failure.
                ResultsApp.Map();
                loginID.networkError = null;
            }
        }
    }
}

// Football screen, run through the start's "football" builder and the runner.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using UnityEngine;
using Xunit;

public class FootballTests
{
    static mainLogicATwo3 Logic() => GameObject.Find("football").GetComponent<mainLogicATwo3>();

    static int[] RowStakes(int row) => Logic().all.Skip(row * 10).Take(10).Select(c => c.Money).ToArray();

    // A row stake goes on each of its ten numbers at 5 points a unit, from the balance;
    // retyping moves them by the difference; clearing gives it back; a stake the balance can't
    // cover is refused with the popup.
    [Fact]
    public void RowStakeMovesItsTenNumbersAndRefusesOnLowBalance()
    {
        using (var s = new Session("football"))
        {
            s.Run("wait 1", "type football/rows/4 2");
            Assert.All(RowStakes(4), m => Assert.Equal(2, m));
            Assert.Contains("football/bet: text=\"100\"", s.Run("screen"));
            s.Run("type football/rows/4 5");
            Assert.All(RowStakes(4), m => Assert.Equal(5, m));
            Assert.Contains("football/numbers/47: input=\"5\"", s.Run("screen"));
            Assert.Equal("9750", Logic().mainMoneyText.text);
            // 150 x 50 is more than the 2250 left after row 0's 7500.
            string screen = s.Run("type football/rows/0 150", "type football/rows/1 150", "screen");
            Assert.Contains("football/lowBalance/Text: text=\"Low Balance\"", screen);
            Assert.Contains("football/rows/1: input=\"15\"", screen);
            Assert.Contains("football/balance: text=\"2250\"", screen);
            Assert.All(RowStakes(1), m => Assert.Equal(0, m));
            s.Run("type football/rows/4 ", "type football/rows/0 ");
            Assert.All(RowStakes(4), m => Assert.Equal(0, m));
            Assert.Equal(("0", "10000"), (Logic().betText.text, Logic().mainMoneyText.text));
        }
    }

    // The panel lists the draws from 15 minutes after the current one to 21:45; a print
    // then makes one ticket per draw picked.
    [Fact]
    public void AdvancePanelListsTheComingDraws()
    {
        using (var s = new Session("football"))
        {
            s.Run("wait 1");
            DateTime first = GameServer.Draws.Next().AddMinutes(15);
            int remaining = (int)((first.Date.AddHours(21.75) - first).TotalMinutes / 15) + 1;
            string screen = s.Run("click football/advance", "screen");
            Assert.Contains("football/advancePanel/draws/0/time: text=\"" + first.ToString("hh:mm") + "\"", screen);
            Assert.Contains("football/advancePanel/total: text=\"Remaining Draw : " + remaining + "\"", screen);
            s.Run("type football/rows/0 1", "type football/advancePanel/count 2");
            Assert.Equal("100", Logic().betText.text);
            // Clear All shows the stake of one draw.
            s.Run("click football/advancePanel/clear");
            Assert.Equal("50", Logic().betText.text);
            s.Run("type football/advancePanel/count 2", "click football/advancePanel/close");
            Assert.Equal(new[] { first.ToString("t"), first.AddMinutes(15).ToString("t") }, Logic().advBet.selectedTimes);
            s.Run("click football/print", "wait 1");
            string[] files = Directory.GetFiles(Path.Combine(s.DataPath, "printHistory", "footBall")).Select(Path.GetFileName).ToArray();
            Assert.Equal(new[] { first, first.AddMinutes(15) }.Select(d => "(" + d.ToString("t").Replace(":", "_") + "(50(.pdf"),
                files.Select(f => f.Substring(f.IndexOf('('))).OrderBy(f => f));
            // The last ticket clears the picked draws.
            Assert.Empty(Logic().advBet.selectedTimes);
            // With the count field hidden, Select All picks every shown draw, pressed once or twice.
            s.Run("click football/advance");
            GameObject.Find("football/advancePanel/count").SetActive(false);
            s.Run("click football/advancePanel/all", "click football/advancePanel/all");
            Assert.Equal(remaining, Logic().advBet.selectedTimes.Count);
        }
    }

    // Printing writes the ticket's PDF (number(draw time(points(.pdf) listing the staked
    // numbers and points, and the reprint panel lists it.
    [Fact]
    public void PrintWritesTheTicketPdfAndReprintListsIt()
    {
        using (var s = new Session("football"))
        {
            s.Run("wait 1", "type football/rows/3 2", "click football/print", "wait 1");
            string ticket = Logic().ticketNumprint;
            DateTime draw = GameServer.Draws.Next();
            string file = Path.Combine(s.DataPath, "printHistory", "footBall", ticket + "(" + draw.ToString("t").Replace(":", "_") + "(100(.pdf");
            Assert.True(File.Exists(file), file);
            // This iText port has no text extractor: the page's shown strings are read from its content.
            var reader = new PdfReader(file);
            string[] lines = Regex.Matches(Encoding.Latin1.GetString(reader.GetPageContent(1)), @"\((.*?)\)Tj")
                .Select(m => m.Groups[1].Value.Trim()).ToArray();
            reader.Close();
            Assert.Contains("Ticket Number  : 15F" + ticket, lines);
            Assert.Contains("Points  : 100", lines);
            Assert.Equal(Enumerable.Range(30, 10).Select(n => n + "     2"), lines.Where(l => l.EndsWith("     2")));
            // Then the board is clear; the balance stays lowered.
            Assert.All(RowStakes(3), m => Assert.Equal(0, m));
            Assert.Equal(("0", "", "9900"), (Logic().betText.text, GameObject.Find("football/rows/3").GetComponent<TMPro.TMP_InputField>().text, Logic().mainMoneyText.text));
            Assert.Contains("football/reprintPanel/0/Text: text=\"" + ticket + " ", s.Run("click football/reprint", "screen"));
        }
    }
}

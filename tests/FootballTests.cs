// Football screen (jobs 22 to 24), run through the start's "football" builder and the runner.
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

    // Job 22: a row stake goes on each of its ten numbers; retyping moves them by the difference;
    // clearing takes them back; a stake the balance can't cover is refused with the popup.
    [Fact]
    public void RowStakeMovesItsTenNumbersAndRefusesOnLowBalance()
    {
        using (var s = new Session("football"))
        {
            s.Run("wait 1", "type football/rows/4 2");
            Assert.All(RowStakes(4), m => Assert.Equal(2, m));
            Assert.Contains("football/bet: text=\"20\"", s.Run("screen"));
            s.Run("type football/rows/4 5");
            Assert.All(RowStakes(4), m => Assert.Equal(5, m));
            Assert.Contains("football/numbers/47: input=\"5\"", s.Run("screen"));
            s.Run("type football/rows/4 ");
            Assert.All(RowStakes(4), m => Assert.Equal(0, m));
            Assert.Equal("0", Logic().betText.text);
            // 250 x 50 is more than the 10000 balance.
            string screen = s.Run("type football/rows/1 250", "screen");
            Assert.Contains("football/lowBalance/Text: text=\"Low Balance\"", screen);
            Assert.Contains("football/rows/1: input=\"25\"", screen);
            Assert.All(RowStakes(1), m => Assert.Equal(0, m));
        }
    }

    // Job 23: the panel lists the draws from 15 minutes after the current one to 21:45; a print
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
            // Clear All shows the stake of one draw.
            s.Run("type football/rows/0 1", "type football/advancePanel/count 2", "click football/advancePanel/clear");
            Assert.Equal("10", Logic().betText.text);
            s.Run("type football/advancePanel/count 2", "click football/advancePanel/close");
            Assert.Equal(new[] { first.ToString("t"), first.AddMinutes(15).ToString("t") }, Logic().advBet.selectedTimes);
            s.Run("click football/print", "wait 1");
            string[] files = Directory.GetFiles(Path.Combine(s.DataPath, "printHistory", "footBall")).Select(Path.GetFileName).ToArray();
            Assert.Equal(new[] { first, first.AddMinutes(15) }.Select(d => "(" + d.ToString("t").Replace(":", "_") + "(10(.pdf"),
                files.Select(f => f.Substring(f.IndexOf('('))).OrderBy(f => f));
        }
    }

    // Job 24: printing writes the ticket's PDF (number(draw time(points(.pdf) listing the staked
    // numbers and points, and the reprint panel lists it.
    [Fact]
    public void PrintWritesTheTicketPdfAndReprintListsIt()
    {
        using (var s = new Session("football"))
        {
            s.Run("wait 1", "type football/rows/3 2", "click football/print", "wait 1");
            string ticket = Logic().ticketNumprint;
            DateTime draw = GameServer.Draws.Next();
            string file = Path.Combine(s.DataPath, "printHistory", "footBall", ticket + "(" + draw.ToString("t").Replace(":", "_") + "(20(.pdf");
            Assert.True(File.Exists(file), file);
            // This iText port has no text extractor: the page's shown strings are read from its content.
            var reader = new PdfReader(file);
            string[] lines = Regex.Matches(Encoding.Latin1.GetString(reader.GetPageContent(1)), @"\((.*?)\)Tj")
                .Select(m => m.Groups[1].Value.Trim()).ToArray();
            reader.Close();
            Assert.Contains("Ticket Number  : 15F" + ticket, lines);
            Assert.Contains("Points  : 20", lines);
            Assert.Equal(Enumerable.Range(30, 10).Select(n => n + "     2"), lines.Where(l => l.EndsWith("     2")));
            Assert.Contains("football/reprintPanel/0/Text: text=\"" + ticket + " ", s.Run("click football/reprint", "screen"));
        }
    }
}

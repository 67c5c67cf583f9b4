// The thousand, Titos and hockey screens: tickets (save and print, delete, scan and
// claim, reprint, text receipt), the results report, moving between screens and the draw's end, run
// through the start's builders and the runner with the server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GameServer;
using iTextSharp.text.pdf;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ThousandTicketTests
{
    /// <summary>
    /// Builds one line in the same "path: shown" form that the screen dump uses, so tests can match
    /// a whole line with Contains.
    /// </summary>
    static string Line(string path, string shown) => path + ": " + shown;

    static apiMain Api => GameObject.Find("api").GetComponent<apiMain>();

    static string Text(string path) => GameObject.Find(path).GetComponent<TMPro.TextMeshProUGUI>().text;

    /// <summary>
    /// GameObject.Find returns only active objects, so false means the object is hidden or absent.
    /// </summary>
    static bool Active(string path) => GameObject.Find(path) != null;

    /// <summary>The grid field of cell n (ThousandScene: 11 fields a row, the row header first).</summary>
    static string Cell(int n) => "grid/" + (11 + n + n / 10);

    /// <summary>
    /// Sorted file names of the saved tickets in printHistory/&lt;game&gt;. Directory.GetFiles
    /// throws if that folder does not exist yet.
    /// </summary>
    static string[] Tickets(Session s, string game) =>
        Directory.GetFiles(Path.Combine(s.DataPath, "printHistory", game)).Select(Path.GetFileName).OrderBy(f => f).ToArray();

    /// <summary>The strings a PDF's first page draws (the package has PdfReader but no text extractor).</summary>
    static string PdfText(string path)
    {
        // Walks the content stream of page 1 one operator at a time. Parse refills operands and
        // returns an empty list at the end of the stream, which stops the loop.
        var parser = new PdfContentParser(new PrTokeniser(new PdfReader(path).GetPageContent(1)));
        var operands = new List<PdfObject>();
        var text = new StringBuilder();
        while (parser.Parse(operands).Count > 0)
        {
            // Only string operands are kept, one per line, so asserts look for substrings of a
            // single drawn string.
            foreach (PdfString s in operands.OfType<PdfString>())
            {
                text.Append(s.ToUnicodeString()).Append('\n');
            }
        }
        return text.ToString();
    }

    [Fact]
    public void PrintSavesTicketPdfAlsoOverAdvanceDrawsAndRefusesOnLowBalance()
    {
        using (var s = new Session("titos"))
        {
            DateTime draw = Draws.Next();
            // The first wait lets the scene start. A stake of 3 on grid/12 prints a 6-point ticket
            // for the next draw.
            string screen = s.Run("wait 0.2", "type grid/12 3", "click actions/print", "wait 0.5", "screen");
            string ticket = Text("hud/lastTicket");
            // The file name joins the ticket number, the draw time as HH_mm and the points, with
            // "(" between each part.
            string file = ticket + "(" + draw.ToString("HH_mm") + "(6(.pdf";
            Assert.Equal(new[] { file }, Tickets(s, "future"));
            string pdf = PdfText(Path.Combine(s.DataPath, "printHistory", "future", file));
            Assert.Contains("Ticket Number  : 15T" + ticket, pdf);
            Assert.Contains("A01      3", pdf);
            Assert.Contains("Points  : 6", pdf);
            // The balance starts at 10000 and the ticket costs its 6 points: 10000 - 6 = 9994.
            Assert.Contains(Line("hud/balance", "text=\"9994\""), screen);
            Assert.Equal(draw, Ledger.Find(ticket).Draw);

            // Over the next two draws: one ticket for each.
            s.Run("type grid/13 4", "type advanceDraws 2", "click actions/print", "wait 0.5");
            string[] files = Tickets(s, "future");
            Assert.Equal(3, files.Length);
            // Besides the first ticket there is one per advance draw; the one for draw+15 carries
            // 8 points (stake 4 gives 8).
            Assert.Contains(files, f => f.Contains("(" + draw.AddMinutes(15).ToString("HH_mm") + "(8("));
            // Two advance tickets at 8 points each: 9994 - 16 = 9978.
            Assert.Equal("9978", Text("hud/balance"));

            // 6 × 999 × 2 points are more than the balance: refused, the stakes cleared.
            screen = s.Run(new[] { 11, 12, 13, 14, 15, 16 }.Select(f => "type grid/" + f + " 999").Append("click actions/print").Append("screen").ToArray());
            Assert.Contains(Line("noBalance/text", "text=\"Not enough balance\""), screen);
            Assert.Contains(Line("hud/bet", "text=\"0\""), screen);
            Assert.Equal(3, Tickets(s, "future").Length);
            // The message goes away by itself within 4 seconds.
            Assert.DoesNotContain("noBalance", s.Run("wait 4", "screen"));
            Assert.StartsWith("https://", loginID.url);

            // The server refuses the first of the two tickets (its balance short for a moment): the
            // second still plays its own draw. Set J (index 9) is sent as row 09.
            decimal held = Ledger.Balance("1001");
            Ledger.Credit("1001", -held);
            s.Run("click sets/name/9", "type grid/12 1", "type advanceDraws 2", "click actions/print");
            // Steps at most 20 frames until the screen reports the refusal. Only then is the
            // balance restored, so the second request succeeds.
            for (int f = 0; f < 20 && Text("hud/lastTicket") != "Ticket Not Saved"; f++)
            {
                Runner.Frame();
            }
            Ledger.Credit("1001", held);
            s.Run("wait 0.5");
            Ticket last = Ledger.Find(Text("hud/lastTicket"));
            Assert.Equal(draw.AddMinutes(15), last.Draw);
            // Set 09 with cell 01 (grid/12) gives the bet number "0901".
            Assert.Equal("0901", last.Bets.Single().Number);
        }
    }

    [Fact]
    public void DeleteCancelsTheLastTicketOrTheAdvanceTicketsWithRefund()
    {
        using (var s = new Session("thousand"))
        {
            // Deleting right after printing refunds the 6 points and turns delete off.
            string screen = s.Run("wait 0.2", "type grid/12 3", "click actions/print", "wait 0.5", "click actions/delete", "wait 0.5", "screen");
            Assert.Contains(Line("ticketDeleted/text", "text=\"Ticket deleted\""), screen);
            Assert.Contains(Line("hud/balance", "text=\"10000\""), screen);
            Assert.Contains(Line("actions/delete", "interactable=false"), screen);
            string first = Tickets(s, "thousand").Single();
            // Delete renames the saved PDF rather than removing it.
            Assert.EndsWith("(6(  deleted.pdf", first);
            // The printed number carries the barcode's prefix, the one this screen scans.
            Assert.Contains("Ticket Number  : 15H" + first.Substring(0, first.IndexOf('(')), PdfText(Path.Combine(s.DataPath, "printHistory", "thousand", first)));

            // The advance panel sets a count of 2, so print makes two tickets and delete cancels
            // both.
            s.Run("type grid/13 4", "click actions/advance", "type advance/count 2", "click advance/close", "click actions/print", "wait 0.5", "click actions/delete", "wait 0.5");
            // Each advance ticket is named by its own points.
            Assert.Equal(2, Tickets(s, "thousand").Count(f => f.EndsWith("(8(  deleted.pdf")));
            Assert.Equal("10000", Text("hud/balance"));
            Assert.True(Ledger.Tickets("Thousand").All(t => t.Cancelled));

            // A network error while cancelling ends the delete and frees the screen; nothing is renamed.
            s.Run("type grid/14 2", "click actions/advance", "type advance/count 2", "click advance/close", "click actions/print", "wait 0.5");
            // The server address is saved and put back, so later steps and tests reach the server
            // again.
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
            s.Run("click actions/delete", "wait 0.5");
            Environment.SetEnvironmentVariable("GAME_SERVER", server);
            Assert.False(Active("touchDisable"));
            Assert.Equal(2, Ledger.Tickets("Thousand").Count(t => !t.Cancelled));
            // These are the first ticket and the two earlier advance tickets. The pair printed
            // last keeps its original names.
            Assert.Equal(3, Tickets(s, "thousand").Count(f => f.EndsWith("deleted.pdf")));
        }
    }

    [Fact]
    public void ScanShowsNotDeclaredThenTheWinWhichIsClaimedOnce()
    {
        using (var s = new Session("titos"))
        {
            // Stakes the first number drawn for the next draw. For n = 23, Cell gives grid/(11 +
            // 23 + 2) = grid/36.
            int n = DrawResults.Titos(Draws.Next())[0];
            s.Run("wait 0.2", "type " + Cell(n) + " 1", "click actions/print", "wait 0.5");
            string scan = "type scan/ticket 15T" + Text("hud/lastTicket");
            string screen = s.Run(scan, "wait 0.5", "screen");
            Assert.Contains(Line("scanResult/image", "sprite=notDeclared"), screen);

            // Moves the clock one draw ahead so the draw is past when the ticket is scanned again.
            Clock.Advance(15);
            screen = s.Run("click scan/go", "wait 0.5", "screen");
            Assert.Contains(Line("scanResult/info/points", "text=\"Win Points : 180\""), screen);
            Assert.Contains(Line("scanResult/info/numbers", "text=\"A" + n.ToString("D2") + " \""), screen);
            Assert.Contains(Line("scanResult/status", "sprite=winText"), screen);
            screen = s.Run("click scanResult/claim", "wait 0.5", "screen");
            // The ticket cost 2 points and won 180: 10000 - 2 + 180 = 10178.
            Assert.Contains(Line("hud/balance", "text=\"10178\""), screen);
            // After a claim the scan field is cleared and can be used again.
            Assert.Contains(Line("scan/ticket", "input=\"\" interactable=true"), screen);

            // The panel's end event hides it; scanning again finds the ticket claimed.
            s.Run("call api apiMain.gifDone");
            Assert.False(Active("scanResult"));
            screen = s.Run(scan, "wait 0.5", "screen");
            Assert.Contains(Line("scanResult/image", "sprite=alreadyClaimed"), screen);
        }
    }

    [Fact]
    public void ResultsReportByDateTimeAndDraw()
    {
        using (var s = new Session("thousand"))
        {
            // quarterPastNine is the latest draw's date plus 9.25 hours, that is 9:15.
            DateTime latest = Draws.Latest().Value, quarterPastNine = latest.Date.AddHours(9.25);
            string screen = s.Run("wait 0.2", "click actions/results", "wait 0.5", "screen");
            Assert.Contains(Line("resultsPanel/date", "text=\"" + latest.ToString("yyyy - MM - dd") + "\""), screen);
            // Each main row shows its two-digit row number followed by that row's drawn number.
            Assert.Contains(Line("resultsPanel/main/0", "text=\" 00" + DrawResults.Thousand(latest)[0].ToString("D2") + "\""), screen);
            Assert.Contains(Line("resultsPanel/main/37", "text=\" 37" + DrawResults.Thousand(latest)[37].ToString("D2") + "\""), screen);

            // Time option 1 selects the 9:15 draw of that date.
            screen = s.Run("choose resultsPanel/times 1", "screen");
            Assert.Contains(Line("resultsPanel/main/0", "text=\" 00" + DrawResults.Thousand(quarterPastNine)[0].ToString("D2") + "\""), screen);
            // 9:45 PM is not drawn yet: nothing to show.
            screen = s.Run("choose resultsPanel/times 51", "screen");
            // An undrawn time must leave the rows empty, with no exception text in the dump.
            Assert.DoesNotContain("KeyNotFoundException", screen);
            Assert.Contains(Line("resultsPanel/main/0", "text=\"\""), screen);

            // The draws of the day, every other one: the newest first, each set's numbers in its row.
            screen = s.Run("click resultsPanel/byDraw/0", "wait 0.5", "screen");
            Assert.Contains("resultsPanel/draws/rows/resultRow(Clone)/0: text=\"  " + Draws.TimeText(latest) + " \"", screen);
            Assert.Contains("resultsPanel/draws/rows/resultRow(Clone)/1: text=\"00" + DrawResults.Thousand(latest)[0].ToString("D2") + "10", screen);
            // Rows are one for every other draw up to the latest: 5 draws so far give (5 + 1) / 2
            // = 3 rows.
            Assert.Equal((Draws.OfDate(latest).Count(d => d <= latest) + 1) / 2, GameObject.Find("resultsPanel/draws/rows").transform.childCount);

            s.Run("click resultsPanel/current", "click resultsPanel/exit");
            Assert.False(Active("resultsPanel"));
        }
    }

    [Fact]
    public void ReprintListsTheReceiptsAndViewsOne()
    {
        using (var s = new Session("hockey"))
        {
            s.Run("wait 0.2", "type grid/12 3", "click actions/print", "wait 0.5", "click actions/reprint");
            string ticket = Text("hud/lastTicket");
            // The list label starts with the ticket number, the draw time and the points (a stake
            // of 3 gives 30 here), separated by runs of spaces.
            Assert.StartsWith(ticket + "                " + Draws.Next().ToString("HH:mm") + "                30", Text("reprint/rows/0/label"));
            string shown = s.Run("click reprint/rows/0", "click reprint/view", "click reprint/print", "screen");
            // Viewing opens the saved PDF of that ticket through OpenURL.
            Assert.Contains("OpenURL " + Path.Combine(s.DataPath, "printHistory", "hockey", ticket + "(" + Draws.Next().ToString("HH_mm") + "(30(.pdf"), shown);
            // The OS print verb fails here (logged); delete is off once a reprint is tried.
            Assert.Contains(Line("actions/delete", "interactable=false"), shown);
            s.Run("click reprint/close");
            // Closing the reprint panel removes its list.
            Assert.False(Active("reprint/rows"));
        }
    }

    [Fact]
    public void TextReceiptIsWrittenUnderPersistentDataPath()
    {
        using (var s = new Session("titos"))
        {
            // Writes the text receipt of the current stakes under the given ticket number without
            // printing.
            s.Run("wait 0.2", "type grid/12 3", "call print printThousand.generateTextFile 1234567890");
            string receipt = File.ReadAllText(Path.Combine(s.DataPath, "persistent", "print.rtf"));
            Assert.Contains("1234567890,\n", receipt);
            Assert.Contains("      A01   3\n", receipt);
            Assert.Contains("Points  : 6\n", receipt);
        }
    }

    [Fact]
    public void MovingBetweenScreens()
    {
        using (var s = new Session("titos"))
        {
            // The chosen chip turns itself off, and the other chips stay enabled.
            string screen = s.Run("wait 0.2", "click chips/2", "screen");
            Assert.Contains(Line("chips/2", "interactable=false"), screen);
            Assert.Contains(Line("chips/0", "interactable=true"), screen);
            // Hockey loads build index 3. Exit goes to 2, reports to 1 and exit again to 0.
            s.Run("click games/hockey", "wait 0.2");
            Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
            s.Run("click actions/exit", "wait 0.2");
            Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
            s.Run("click actions/reports", "wait 0.2");
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            s.Run("click actions/exit", "wait 0.2");
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void DrawEndClosesBettingThenShowsNewResultsAndKicks()
    {
        using (var s = new Session("hockey"))
        {
            s.Run("wait 0.2");
            DateTime draw = Draws.Next();
            // Api.timer holds the seconds left before betting closes.
            double left = Api.timer;
            Clock.Advance(15);
            // Waits until about 5 seconds remain, but at least 0.1 s, when betting must already be
            // closed.
            s.Run("wait " + Math.Max(0.1, left - 5).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.True(Active("betTimeOver") && Active("touchDisable"));

            // At zero the screen waits 20 s, then fetches the draw: new results, the kick on camTwo.
            string screen = s.Run("wait 26", "screen");
            // The result text gets " 2X" added only when that draw's win type is 2X.
            string result = DrawResults.Hockey(draw) + (DrawResults.HockeyWinType(draw) == "2X" ? " 2X" : "");
            Assert.Contains(Line("results/0", "text=\"" + result + "\""), screen);
            Assert.Contains(Line("hud/nextDraw", "text=\"" + draw.AddMinutes(15).ToString("h:mm") + "\""), screen);
            // No bets were placed, so the balance stays 10000.
            Assert.Contains(Line("hud/balance", "text=\"10000\""), screen);
            Assert.Equal("kick", GameObject.Find("kick/player").GetComponent<Animator>().state);
            Assert.True(Active("camTwo") && !Active("camOne") && !Active("touchDisable"));
            s.Run("wait 3");
            // After 3 s the view goes back from camTwo to camOne.
            Assert.True(Active("camOne") && !Active("camTwo"));
        }
    }
}

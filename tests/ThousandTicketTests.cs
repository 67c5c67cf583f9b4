// Jobs 8 to 15 of the thousand, Titos and hockey screens: tickets (save and print, delete, scan and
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
    static string Line(string path, string shown) => path + ": " + shown;

    static apiMain Api => GameObject.Find("api").GetComponent<apiMain>();

    static string Text(string path) => GameObject.Find(path).GetComponent<TMPro.TextMeshProUGUI>().text;

    static bool Active(string path) => GameObject.Find(path) != null;

    /// <summary>The grid field of cell n (ThousandScene: 11 fields a row, the row header first).</summary>
    static string Cell(int n) => "grid/" + (11 + n + n / 10);

    static string[] Tickets(Session s, string game) =>
        Directory.GetFiles(Path.Combine(s.DataPath, "printHistory", game)).Select(Path.GetFileName).OrderBy(f => f).ToArray();

    /// <summary>The strings a PDF's first page draws (the package has PdfReader but no text extractor).</summary>
    static string PdfText(string path)
    {
        var parser = new PdfContentParser(new PrTokeniser(new PdfReader(path).GetPageContent(1)));
        var operands = new List<PdfObject>();
        var text = new StringBuilder();
        while (parser.Parse(operands).Count > 0)
        {
            foreach (PdfString s in operands.OfType<PdfString>())
            {
                text.Append(s.ToUnicodeString()).Append('\n');
            }
        }
        return text.ToString();
    }

    [Fact]
    public void Job08_PrintSavesTicketPdfAlsoOverAdvanceDrawsAndRefusesOnLowBalance()
    {
        using (var s = new Session("titos"))
        {
            DateTime draw = Draws.Next();
            string screen = s.Run("wait 0.2", "type grid/12 3", "click actions/print", "wait 0.5", "screen");
            string ticket = Text("hud/lastTicket");
            string file = ticket + "(" + draw.ToString("HH_mm") + "(6(.pdf";
            Assert.Equal(new[] { file }, Tickets(s, "future"));
            string pdf = PdfText(Path.Combine(s.DataPath, "printHistory", "future", file));
            Assert.Contains("Ticket Number  : 15T" + ticket, pdf);
            Assert.Contains("A01      3", pdf);
            Assert.Contains("Points  : 6", pdf);
            Assert.Contains(Line("hud/balance", "text=\"9994\""), screen);
            Assert.Equal(draw, Ledger.Find(ticket).Draw);

            // Over the next two draws: one ticket for each.
            s.Run("type grid/13 4", "type advanceDraws 2", "click actions/print", "wait 0.5");
            string[] files = Tickets(s, "future");
            Assert.Equal(3, files.Length);
            Assert.Contains(files, f => f.Contains("(" + draw.AddMinutes(15).ToString("HH_mm") + "(8("));
            Assert.Equal("9978", Text("hud/balance"));

            // 6 × 999 × 2 points are more than the balance: refused, the stakes cleared.
            screen = s.Run(new[] { 11, 12, 13, 14, 15, 16 }.Select(f => "type grid/" + f + " 999").Append("click actions/print").Append("screen").ToArray());
            Assert.Contains(Line("noBalance/text", "text=\"Not enough balance\""), screen);
            Assert.Contains(Line("hud/bet", "text=\"0\""), screen);
            Assert.Equal(3, Tickets(s, "future").Length);
        }
    }
}

// The horse race and the horse ticket, through the start's builders and the runner.
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GameServer;
using iTextSharp.text.pdf;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers two scenes: "race", where the horses start after a delay and reorder as they run, and
/// "horse", where staking and printing write a ticket PDF. PdfText reads the printed page back, and
/// Order snapshots the running order so that later assertions can tell the race has moved.
/// </summary>
public class HorseTests
{
    // The text the page shows: its content stream's Tj strings, a line each (the port has no text extractor).
    static string PdfText(string file) => string.Join("\n", Regex.Matches(
        Encoding.Latin1.GetString(new PdfReader(file).GetPageContent(1)), @"\((.*?)\)\s*Tj").Select(m => m.Groups[1].Value));

    /// <summary>
    /// The names follow the order of horsespeed, so a change here means the race has reordered the
    /// horses.
    /// </summary>
    static string Order(raceMain race) => string.Join(",", race.horsespeed.Select(h => h.name));

    [Fact]
    public void RaceStartsAfterOneSecondTogglesDroneAndShowsLastWinner()
    {
        using (var s = new Session("race"))
        {
            raceMain race = GameObject.Find("race").GetComponent<raceMain>();
            string before = Order(race);
            // At 0.7 s no horse has started, and by 1 s all have, each with a speed between 4.5
            // and 5.2.
            s.Run("wait 0.7");
            Assert.All(race.horsespeed, h => Assert.False(h.startRace));
            s.Run("wait 0.3");
            Assert.All(race.horsespeed, h => Assert.True(h.startRace && h.speed >= 4.5f && h.speed <= 5.2f));
            Assert.True(GameObject.Find("race/openDoors") && !GameObject.Find("race/closedDoors"));
            s.Run("wait 3");
            // After three more seconds the running order must differ from the order at start.
            Assert.NotEqual(before, Order(race));

            // Each C press toggles between the drone camera and the main camera.
            s.Run("key C");
            Assert.True(GameObject.Find("race/droneCamera") && !race.cam.enabled);
            Assert.Equal("droneview", race.camShake.state);
            s.Run("key C");
            Assert.True(!GameObject.Find("race/droneCamera") && race.cam.enabled);

            string screen = s.Run("call race raceMain.imageResult", "screen");
            // The space after the number ends the sprite name, so "horse1" cannot match "horse10".
            Assert.Contains("race/final/image: sprite=horse" + Horse.Winner(Draws.Recent(1)[0]) + " ", screen);
        }
    }

    [Fact]
    public void PrintWritesTicketPdfOfTwoHorsesAndReprintListsIt()
    {
        using (var s = new Session("horse"))
        {
            // One click on horse 0 stakes 10 and two on horse 3 stake 20, for a total of 30
            // points.
            s.Run("wait 0.5", "click horse/horses/0", "click horse/horses/3", "click horse/horses/3", "click horse/Print", "wait 0.5");
            string file = Directory.GetFiles(Path.Combine(s.DataPath, "printHistory", "horse"), "*.pdf").Single();
            string ticket = GameObject.Find("horse/mainLogic").GetComponent<mainLogicATwo2>().ticketNumprint;
            // The file is named ticket number, then "(", the draw time as "h_mm", then "(", the
            // points, then "(.pdf".
            Assert.Equal(ticket + "(" + Draws.Next().ToString("h_mm") + "(30(.pdf", Path.GetFileName(file));
            string text = PdfText(file);
            Assert.Matches(@"Thunder\s+10", text);
            Assert.Matches(@"Storm\s+20", text);
            Assert.DoesNotContain("Blaze", text);
            Assert.Matches(@"Points\s+:\s+30", text);

            // The print clears the board, the balance stays lowered, and a second Print writes nothing.
            string screen = s.Run("click horse/Print", "wait 0.5", "screen");
            Assert.Contains("horse/horses/3/money: text=\"\"", screen);
            Assert.Contains("horse/bet: text=\"0\"", screen);
            Assert.Contains("horse/balance: text=\"9970\"", screen);
            // Exactly one PDF exists, which shows the second Print on an empty board wrote
            // nothing.
            Assert.Single(Directory.GetFiles(Path.Combine(s.DataPath, "printHistory", "horse"), "*.pdf"));

            screen = s.Run("click horse/ReprintList", "screen");
            Assert.Contains("horse/reprintPanel/row0/name: text=\"" + ticket + " ", screen);
        }
    }
}

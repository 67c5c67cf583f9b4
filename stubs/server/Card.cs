// Stand-in for the game's servers: the card game A2 (mainLogicATwo, infoAB) at card.lottery.example,
// paths under /Home/. The screen's code saves no tickets; its tickets are the ledger's with Game
// "Card" (bets: card index 0 to 11 and the points on it), saved by whatever sells them (a test
// saves one through Ledger.TrySave).
using System.Linq;

namespace GameServer
{
    public static class Card
    {
        public const string Host = "card.lottery.example";
        public const string Game = "Card";

        /// <summary>Points won per point staked on the winning card.</summary>
        public const int Payout = 10;

        public static void Map()
        {
            Ledger.MapAccount(Host);
            // [{"result":"7","drawtime":"1:15 PM","drawtimeFULL":"2026-12-14 13:15:00",...}, ...]
            Routes.Get(Host, "/Home/Fun_sp_lastresult", r => Draws.LastFiveJson(d => DrawResults.Card(d).ToString()));
            Routes.Get(Host, "/Home/Get_TICKETDETAILS", r => Scan(r["TICKETNUMBER"], r["username"]));
        }

        /// <summary>Points a ticket wins: the points on its draw's card times Payout.</summary>
        public static decimal Win(Ticket t)
        {
            string card = DrawResults.Card(t.Draw).ToString();
            return t.Bets.Where(b => b.Number == card).Sum(b => b.Qty) * Payout;
        }

        /// <summary>
        /// Get_TICKETDETAILS?username=&amp;TICKETNUMBER=: {"Get_TICKETDETAILS_Result":[{"WINAMOUNT":100,
        /// "STATUS":"Win","NARRATION":"YOU WIN,7"}]}. A declared win is paid to the balance on its
        /// first scan (the screen has no claim call); a later scan answers ALREADY CLAIMED.
        /// </summary>
        static string Scan(string number, string retailer)
        {
            TicketState state = Ledger.Check(Game, number, retailer, out Ticket t);
            decimal win = 0;
            string narration;
            switch (state)
            {
                case TicketState.Invalid: narration = "INVALID TICKET"; break;
                case TicketState.InvalidCounter: narration = "INVALID COUNTER"; break;
                case TicketState.Cancelled: narration = "TICKET ALREADY DELETED"; break;
                case TicketState.Claimed: narration = "ALREADY CLAIMED," + t.ClaimedPoints.ToString("0") + " points claimed"; break;
                case TicketState.NotDeclared: narration = "RESULT NOT DECLARED"; break;
                default:
                    win = Win(t);
                    narration = win > 0 && Ledger.TryClaim(t, win, out _) ? "YOU WIN," + DrawResults.Card(t.Draw) : "YOU LOSE";
                    break;
            }
            string status = narration.StartsWith("YOU WIN") ? "Win" : narration == "YOU LOSE" ? "Lose" : state.ToString();
            return Json.Of(new { Get_TICKETDETAILS_Result = new[] { new { WINAMOUNT = win, STATUS = status, NARRATION = narration } } });
        }
    }
}

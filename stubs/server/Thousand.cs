// Stand-in for the game's servers: the terminal games that apiMain talks to, by host:
// thousand (scene 1) at api0, Titos (scene 2) at api1, hockey (scene 3) at api2, paths under /Home/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public static class Thousand
    {
        public const string ThousandHost = "api0.lottery.example";
        public const string TitosHost = "api1.lottery.example";
        public const string HockeyHost = "api2.lottery.example";

        /// <summary>Points won per point staked on a 2-digit number (thousand, Titos).</summary>
        public const int PairPayout = 90;

        public static void Map()
        {
            MapGame(ThousandHost, "Thousand");
            MapGame(TitosHost, "Titos");
            MapGame(HockeyHost, "Hockey");
        }

        static void MapGame(string host, string game)
        {
            Ledger.MapAccount(host);
            Routes.Get(host, "/Home/Fun_sp_lastresult", r => Draws.LastFiveJson(d => Result(game, d), d => WinType(game, d), d => Message(game, d)));
            Routes.Post(host, "/Home/SaveTicket_advance10", r => Save(game, r));
            Routes.Get(host, "/Home/fun_get_ticketdetails", r => Scan(game, r["ticketnumber"], r["retailerid"]));
            Routes.Get(host, "/Home/Fun_sp_get_ticket_win_details", r => WinDetails(game, r["ticketnumber"]));
            Routes.Get(host, "/Home/Fun_sp_update_ticket_desktop", r => Claim(game, r["winval"], r["retailerid"]));
            Routes.Get(host, "/Home/Fun_delete_last_ticket", r => Delete(game, r["drawid"], r["retailerid"]));
            Routes.Get(host, "/Home/Fun_GET_sp_searchresult_datewise",
                r => Json.Of(Draws.DatewiseRows(r["DRAWDATE1"], d => DatewiseResult(game, d), d => WinType(game, d))));
        }

        /// <summary>
        /// A draw's result as Fun_sp_lastresult gives it.
        /// Thousand: " ," then 100 entries " " + series + set + number, e.g. " , 0047, 0183, ... 9962"
        /// (str[1] series, str[2] set; the first 3 characters are dropped where the code drops them).
        /// Titos: "," then one entry per row, 3-digit row + 2-digit number: ",00047,00183,...".
        /// Hockey: the 3-digit number, "472".
        /// </summary>
        public static string Result(string game, DateTime draw)
        {
            switch (game)
            {
                case "Thousand":
                    int[] n = DrawResults.Thousand(draw);
                    return " ," + string.Join(",", Enumerable.Range(0, 100).Select(i => " " + (i / 10) + (i % 10) + n[i].ToString("D2")));
                case "Titos":
                    return "," + string.Join(",", DrawResults.Titos(draw).Select((v, row) => row.ToString("D3") + v.ToString("D2")));
                default:
                    return DrawResults.Hockey(draw);
            }
        }

        /// <summary>As Result, but hockey's is "15H" + number: the code shows result.Substring(3).</summary>
        public static string DatewiseResult(string game, DateTime draw) =>
            game == "Hockey" ? "15H" + DrawResults.Hockey(draw) : Result(game, draw);

        public static string WinType(string game, DateTime draw) => game == "Hockey" ? DrawResults.HockeyWinType(draw) : "1X";

        static string Message(string game, DateTime draw) =>
            game + " draw of " + Draws.TimeText(draw) + " declared. Next draw at " + Draws.TimeText(Draws.Next(draw)) + ".";

        /// <summary>
        /// SaveTicket_advance10: saves the posted ticket for today's draw at drawtime (HH:mm) and takes
        /// totalpoints: {"Balance":9980,"Status":"True"}; {"Balance":..,"Status":"False"} when the
        /// balance is short, drawtime is not a draw time or the number is already saved.
        /// </summary>
        static string Save(string game, StubRequest r)
        {
            string retailer = r["retailerid"];
            DateTime? draw = Draws.At(Clock.Now, r["drawtime"]);
            var ticket = new Ticket
            {
                Number = (r["ticketnumber"] ?? "").Trim(),
                Game = game,
                Retailer = retailer,
                Draw = draw ?? default(DateTime),
                TotalQty = Number(r["totalqty"]),
                TotalPoints = Number(r["totalpoints"])
            };
            string[] numbers = List(r["number"] ?? r["numbers1"]), qtys = List(r["qty"]), types = List(r["setnames"] ?? r["point"]);
            for (int i = 0; i < numbers.Length; i++)
            {
                ticket.Bets.Add(new Bet
                {
                    Number = numbers[i],
                    Qty = i < qtys.Length ? Number(qtys[i]) : 0,
                    Type = i < types.Length ? types[i] : "A"
                });
            }
            decimal balance = Ledger.Balance(retailer);
            bool saved = draw != null && ticket.Bets.Count > 0 && Ledger.TrySave(ticket, out balance);
            return Json.Of(new { Balance = balance, Status = saved ? "True" : "False" });
        }

        /// <summary>One winning bet: the number as the scan shows it, its type and the points won.</summary>
        public sealed class Win
        {
            public Bet Bet;
            public string Number;
            public string Type;
            public int Points;
        }

        /// <summary>
        /// The winning bets of a ticket against its draw's result.
        /// Thousand: key "SSNN" (series, set, number) wins when the draw's number for that series
        /// and set is NN; shown "A" + series (3 digits) + set + NN.
        /// Titos: row (2 digits) + NN wins when row's number is NN;
        /// shown "A" + row (3 digits) + NN. Both pay qty × (totalpoints / totalqty) × 90.
        /// Hockey (qty is points): STRAIGHT the number ×900, BOX any order ×900/orderings of the
        /// result (150, 300 or 900), FP first two, BP last two, SP first and last digit ×90;
        /// all doubled on a "2X" draw.
        /// </summary>
        public static List<Win> Wins(Ticket t)
        {
            var wins = new List<Win>();
            decimal perQty = t.TotalQty > 0 ? t.TotalPoints / t.TotalQty : 1;
            foreach (Bet b in t.Bets)
            {
                string s = b.Number ?? "";
                if (s.Length < 2 || !s.All(char.IsDigit))
                {
                    continue;
                }
                string shown = null;
                decimal points = 0;
                if (t.Game == "Thousand" && s.Length == 4)
                {
                    int series = s[0] - '0';
                    if (DrawResults.Thousand(t.Draw)[series * 10 + (s[1] - '0')] == int.Parse(s.Substring(2)))
                    {
                        shown = "A" + series.ToString("D3") + s.Substring(1);
                        points = b.Qty * perQty * PairPayout;
                    }
                }
                else if (t.Game == "Titos" && s.Length >= 3)
                {
                    int row = int.Parse(s.Substring(0, s.Length - 2));
                    int[] rows = DrawResults.Titos(t.Draw);
                    if (row < rows.Length && rows[row] == int.Parse(s.Substring(s.Length - 2)))
                    {
                        shown = "A" + row.ToString("D3") + s.Substring(s.Length - 2);
                        points = b.Qty * perQty * PairPayout;
                    }
                }
                else if (t.Game == "Hockey")
                {
                    points = b.Qty * HockeyPayout(b.Type, s, DrawResults.Hockey(t.Draw)) * (DrawResults.HockeyWinType(t.Draw) == "2X" ? 2 : 1);
                    shown = s;
                }
                if (points > 0)
                {
                    wins.Add(new Win { Bet = b, Number = shown, Type = b.Type, Points = (int)Math.Round(points) });
                }
            }
            return wins;
        }

        static decimal HockeyPayout(string type, string n, string r)
        {
            switch ((type ?? "").ToUpperInvariant())
            {
                case "STRAIGHT":
                    return n == r ? 900 : 0;
                case "BOX":
                    return n.Length == 3 && string.Concat(n.OrderBy(c => c)) == string.Concat(r.OrderBy(c => c))
                        ? 900m / new[] { 1, 1, 3, 6 }[r.Distinct().Count()] : 0;
                case "FP":
                    return n == r.Substring(0, 2) ? 90 : 0;
                case "BP":
                    return n == r.Substring(1) ? 90 : 0;
                case "SP":
                    return n == r.Substring(0, 1) + r.Substring(2) ? 90 : 0;
                default:
                    return 0;
            }
        }

        /// <summary>The Message a scan answers for a ticket state (Declared: "No Winning.").</summary>
        public static string ScanMessage(TicketState state)
        {
            switch (state)
            {
                case TicketState.Invalid: return "Invalid Ticket.";
                case TicketState.InvalidCounter: return "Invalid Counter.";
                case TicketState.Cancelled: return "Ticket is Cancelled.";
                case TicketState.Claimed: return "Ticket already claimed";
                case TicketState.NotDeclared: return "Result not declared yet.";
                default: return "No Winning.";
            }
        }

        /// <summary>
        /// fun_get_ticketdetails: a win answers one row per winning bet, without a Message key,
        /// [{"number":"A00547","winningpoints":180,"NARRATION":"YOU WIN"}]; anything else one row
        /// [{"Message":"No Winning.","winningpoints":0,"NARRATION":"No Winning."}].
        /// </summary>
        static string Scan(string game, string number, string retailer)
        {
            TicketState state = Ledger.Check(game, number, retailer, out Ticket ticket);
            if (state == TicketState.Declared)
            {
                List<Win> wins = Wins(ticket);
                if (wins.Count > 0)
                {
                    return Json.Of(wins.Select(w => new { number = w.Number, winningpoints = w.Points, NARRATION = "YOU WIN" }).ToArray());
                }
            }
            string message = ScanMessage(state);
            return Json.Of(new[] { new { Message = message, winningpoints = 0, NARRATION = message } });
        }

        /// <summary>
        /// Fun_sp_get_ticket_win_details (hockey): the winning bets of a declared ticket,
        /// [{"ntype":"STRAIGHT","number":"472","winningpoints":9000,"WINTYPE":"1X","NARRATION":"YOU WIN"}];
        /// [] when nothing won.
        /// </summary>
        static string WinDetails(string game, string number)
        {
            Ticket t = Ledger.Find(number);
            if (t == null || t.Game != game || t.Cancelled || !Draws.IsDeclared(t.Draw))
            {
                return "[]";
            }
            string winType = WinType(game, t.Draw);
            return Json.Of(Wins(t).Select(w => new { ntype = w.Type, number = w.Number, winningpoints = w.Points, WINTYPE = winType, NARRATION = "YOU WIN" }).ToArray());
        }

        /// <summary>
        /// Fun_sp_update_ticket_desktop?winval=TICKET&amp;retailerid=: claims a declared win, adding it
        /// to the balance: [{"Status":"True","Balance":10160}]; else Status "False" with the balance.
        /// </summary>
        static string Claim(string game, string number, string retailer)
        {
            TicketState state = Ledger.Check(game, number, retailer, out Ticket t);
            int win = state == TicketState.Declared ? Wins(t).Sum(w => w.Points) : 0;
            if (win > 0 && Ledger.TryClaim(t, win, out decimal balance))
            {
                return Json.Of(new[] { new { Status = "True", Balance = balance, Message = "Claimed " + win + " points." } });
            }
            return Json.Of(new[] { new { Status = "False", Balance = Ledger.Balance(retailer ?? t?.Retailer), Message = ScanMessage(state) } });
        }

        /// <summary>
        /// Fun_delete_last_ticket?retailerid=&amp;drawid=TICKET: cancels a ticket whose draw is not
        /// declared and refunds it: [{"Message":"Ticket Cancelled.","Balance":10000}]; else the
        /// reason and the balance unchanged.
        /// </summary>
        static string Delete(string game, string number, string retailer)
        {
            TicketState state = Ledger.Check(game, number, retailer, out Ticket t);
            if (state == TicketState.NotDeclared && Ledger.TryCancel(t, out decimal balance))
            {
                return Json.Of(new[] { new { Message = "Ticket Cancelled.", Balance = balance } });
            }
            string message = state == TicketState.Declared ? "Result already declared." : ScanMessage(state);
            return Json.Of(new[] { new { Message = message, Balance = Ledger.Balance(retailer ?? t?.Retailer) } });
        }

        static string[] List(string text) =>
            (text ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        static decimal Number(string text) =>
            decimal.TryParse((text ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v) ? v : 0;
    }
}

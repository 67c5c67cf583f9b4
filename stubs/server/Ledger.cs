// Stand-in for the game's servers: the retailers' balances and the saved tickets, in memory,
// shared by every game, and the account calls every game host answers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>One staked entry of a ticket: the number as the code sent it, its qty, its type.</summary>
    public sealed class Bet
    {
        public string Number;
        public decimal Qty;
        /// <summary>The posted "setnames" entry: "A", or STRAIGHT, BOX, FP, BP, SP (hockey).</summary>
        public string Type;
    }

    public sealed class Ticket
    {
        public string Number;
        public string Game;
        public string Retailer;
        /// <summary>Date and time of the draw it plays.</summary>
        public DateTime Draw;
        public List<Bet> Bets = new List<Bet>();
        public decimal TotalQty;
        public decimal TotalPoints;
        public bool Cancelled;
        public bool Claimed;
        /// <summary>Points added to the balance by the claim.</summary>
        public decimal ClaimedPoints;
        public DateTime Saved;
    }

    /// <summary>What a scan finds, in the order it is checked.</summary>
    public enum TicketState { Invalid, InvalidCounter, Cancelled, Claimed, NotDeclared, Declared }

    public static class Ledger
    {
        public const decimal StartBalance = 10000m;

        static readonly object gate = new object();
        static readonly Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
        static readonly Dictionary<string, Ticket> tickets = new Dictionary<string, Ticket>();
        static readonly HashSet<string> issued = new HashSet<string>();
        static readonly Random numbers = new Random();

        public static void Reset()
        {
            lock (gate)
            {
                balances.Clear();
                tickets.Clear();
                issued.Clear();
            }
        }

        /// <summary>A retailer's balance (10000 until it changes).</summary>
        public static decimal Balance(string retailer)
        {
            lock (gate)
            {
                return balances.TryGetValue(retailer ?? "", out decimal b) ? b : StartBalance;
            }
        }

        /// <summary>Adds points (negative to take) and returns the new balance.</summary>
        public static decimal Credit(string retailer, decimal points)
        {
            lock (gate)
            {
                decimal b = Balance(retailer) + points;
                balances[retailer ?? ""] = b;
                return b;
            }
        }

        /// <summary>Takes points if the balance covers them.</summary>
        public static bool TryDebit(string retailer, decimal points, out decimal balance)
        {
            lock (gate)
            {
                balance = Balance(retailer);
                if (points < 0 || balance < points)
                {
                    return false;
                }
                balance = Credit(retailer, -points);
                return true;
            }
        }

        /// <summary>A new unique 10-digit ticket number.</summary>
        public static string NewTicketNumber()
        {
            lock (gate)
            {
                string n;
                do
                {
                    n = numbers.NextInt64(1000000000L, 10000000000L).ToString();
                }
                while (!issued.Add(n) || tickets.ContainsKey(n));
                return n;
            }
        }

        /// <summary>Saves the ticket and takes its TotalPoints from its retailer's balance; false
        /// (nothing saved) when the balance is short or the number is taken.</summary>
        public static bool TrySave(Ticket ticket, out decimal balance)
        {
            lock (gate)
            {
                balance = Balance(ticket.Retailer);
                if (string.IsNullOrEmpty(ticket.Number) || tickets.ContainsKey(ticket.Number)
                    || !TryDebit(ticket.Retailer, ticket.TotalPoints, out balance))
                {
                    return false;
                }
                ticket.Saved = Clock.Now;
                tickets[ticket.Number] = ticket;
                issued.Add(ticket.Number);
                return true;
            }
        }

        public static Ticket Find(string number)
        {
            lock (gate)
            {
                return tickets.TryGetValue((number ?? "").Trim(), out Ticket t) ? t : null;
            }
        }

        public static IReadOnlyList<Ticket> Tickets(string game = null)
        {
            lock (gate)
            {
                return tickets.Values.Where(t => game == null || t.Game == game).ToList();
            }
        }

        /// <summary>
        /// The state of a game's ticket for a scan: unknown number or another game's ticket is
        /// Invalid; another retailer's (when retailer is given) InvalidCounter; then Cancelled,
        /// Claimed, NotDeclared (its draw time is after now) or Declared.
        /// </summary>
        public static TicketState Check(string game, string number, string retailer, out Ticket ticket)
        {
            ticket = Find(number);
            lock (gate)
            {
                if (ticket == null || ticket.Game != game)
                {
                    ticket = null;
                    return TicketState.Invalid;
                }
                if (!string.IsNullOrEmpty(retailer) && retailer != ticket.Retailer)
                {
                    return TicketState.InvalidCounter;
                }
                if (ticket.Cancelled)
                {
                    return TicketState.Cancelled;
                }
                if (ticket.Claimed)
                {
                    return TicketState.Claimed;
                }
                return Draws.IsDeclared(ticket.Draw) ? TicketState.Declared : TicketState.NotDeclared;
            }
        }

        /// <summary>Cancels a ticket whose draw is not declared and refunds its points.</summary>
        public static bool TryCancel(Ticket ticket, out decimal balance)
        {
            lock (gate)
            {
                balance = Balance(ticket.Retailer);
                if (ticket.Cancelled || ticket.Claimed || Draws.IsDeclared(ticket.Draw))
                {
                    return false;
                }
                ticket.Cancelled = true;
                balance = Credit(ticket.Retailer, ticket.TotalPoints);
                return true;
            }
        }

        /// <summary>Marks a declared, winning ticket claimed and adds the win to the balance.</summary>
        public static bool TryClaim(Ticket ticket, decimal win, out decimal balance)
        {
            lock (gate)
            {
                balance = Balance(ticket.Retailer);
                if (win <= 0 || ticket.Cancelled || ticket.Claimed || !Draws.IsDeclared(ticket.Draw))
                {
                    return false;
                }
                ticket.Claimed = true;
                ticket.ClaimedPoints = win;
                balance = Credit(ticket.Retailer, win);
                return true;
            }
        }

        /// <summary>
        /// The account calls every game host answers under /Home/:
        /// GetSP_GET_POINT_BALANCE?username= → [{"BALANCE_POINTS":10000}] and
        /// SaveTicket_Generatenew2?username=&amp;usercode= → {"TicketNumber":"4821937765"}.
        /// </summary>
        public static void MapAccount(string host)
        {
            Routes.Get(host, "/Home/GetSP_GET_POINT_BALANCE", r => Json.Of(new[] { new { BALANCE_POINTS = Balance(r["username"]) } }));
            Routes.Get(host, "/Home/SaveTicket_Generatenew2", r => Json.Of(new { TicketNumber = NewTicketNumber() }));
        }
    }
}

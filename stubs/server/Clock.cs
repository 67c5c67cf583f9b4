// Stand-in for the game's servers: its clock and the draw calendar shared by every game. The
// clock is local time plus an offset that /stub/advance moves, so a run can reach a declared draw.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public static class Clock
    {
        static readonly object gate = new object();
        static TimeSpan offset;

        /// <summary>The server's now: DateTime.Now (local) plus the offset.</summary>
        public static DateTime Now
        {
            get { lock (gate) { return DateTime.Now + offset; } }
        }

        public static TimeSpan Offset
        {
            get { lock (gate) { return offset; } }
        }

        /// <summary>Moves the clock forward (negative: back) and returns the new now.</summary>
        public static DateTime Advance(int minutes) => Advance(TimeSpan.FromMinutes(minutes));

        public static DateTime Advance(TimeSpan by)
        {
            lock (gate)
            {
                offset += by;
            }
            return Now;
        }

        public static void Reset()
        {
            lock (gate)
            {
                offset = TimeSpan.Zero;
            }
        }

        /// <summary>GET /stub/advance?minutes=N on any host: {"Now":"yyyy-MM-dd HH:mm:ss"}.</summary>
        public static void Map()
        {
            Routes.Get(Routes.AnyHost, "/stub/advance", r => Json.Of(new { Now = Draws.FullText(Advance(r.Int("minutes", 0))) }));
        }
    }

    /// <summary>
    /// Draws every 15 minutes from 09:00 to 21:45 local time (52 a day). A draw is declared once
    /// its time is at or before the clock's now. Results are seeded from game, date and time.
    /// </summary>
    public static class Draws
    {
        public static readonly TimeSpan First = new TimeSpan(9, 0, 0);
        public static readonly TimeSpan Last = new TimeSpan(21, 45, 0);
        public static readonly TimeSpan Interval = TimeSpan.FromMinutes(15);
        public const int PerDay = 52;

        /// <summary>The 52 draw times of a date, earliest first.</summary>
        public static IReadOnlyList<DateTime> OfDate(DateTime date) =>
            Enumerable.Range(0, PerDay).Select(i => date.Date + First + TimeSpan.FromTicks(Interval.Ticks * i)).ToList();

        /// <summary>The declared draws of a date, earliest first (none for a future date).</summary>
        public static IReadOnlyList<DateTime> Declared(DateTime date)
        {
            DateTime now = Clock.Now;
            return OfDate(date).Where(d => d <= now).ToList();
        }

        /// <summary>Today's latest declared draw at or before the clock's now; null before 09:00.</summary>
        public static DateTime? Latest() => Latest(Clock.Now);

        public static DateTime? Latest(DateTime now)
        {
            if (now.TimeOfDay < First)
            {
                return null;
            }
            long k = Math.Min((now.TimeOfDay - First).Ticks / Interval.Ticks, PerDay - 1);
            return now.Date + First + TimeSpan.FromTicks(Interval.Ticks * k);
        }

        /// <summary>The first draw after the clock's now (tomorrow 09:00 after 21:45).</summary>
        public static DateTime Next() => Next(Clock.Now);

        public static DateTime Next(DateTime now)
        {
            DateTime? latest = Latest(now);
            if (latest == null)
            {
                return now.Date + First;
            }
            return latest.Value.TimeOfDay >= Last ? now.Date.AddDays(1) + First : latest.Value + Interval;
        }

        /// <summary>The draw before this one (across midnight).</summary>
        public static DateTime Previous(DateTime draw) =>
            draw.TimeOfDay <= First ? draw.Date.AddDays(-1) + Last : draw - Interval;

        /// <summary>The latest declared draws, newest first, going back into earlier days.</summary>
        public static IReadOnlyList<DateTime> Recent(int count)
        {
            DateTime now = Clock.Now;
            DateTime draw = Latest(now) ?? now.Date.AddDays(-1) + Last;
            var list = new List<DateTime>();
            for (int i = 0; i < count; i++, draw = Previous(draw))
            {
                list.Add(draw);
            }
            return list;
        }

        public static bool IsDeclared(DateTime draw) => draw <= Clock.Now;

        public static bool IsDraw(DateTime t)
        {
            TimeSpan tod = t.TimeOfDay;
            return tod >= First && tod <= Last && (tod - First).Ticks % Interval.Ticks == 0;
        }

        /// <summary>The draw at "HH:mm" on a date, or null if that is not a draw time.</summary>
        public static DateTime? At(DateTime date, string hhmm)
        {
            if (!TimeSpan.TryParseExact((hhmm ?? "").Trim(), new[] { @"hh\:mm", @"h\:mm" }, CultureInfo.InvariantCulture, out TimeSpan tod))
            {
                return null;
            }
            DateTime draw = date.Date + tod;
            return IsDraw(draw) ? draw : (DateTime?)null;
        }

        /// <summary>Index of the draw in its day, 1 to 52.</summary>
        public static int Slot(DateTime draw) => (int)((draw.TimeOfDay - First).Ticks / Interval.Ticks) + 1;

        /// <summary>Numeric draw id yyyyMMddNN (NN = slot), fits an int.</summary>
        public static string Id(DateTime draw) => draw.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + Slot(draw).ToString("D2");

        /// <summary>"9:15 AM"</summary>
        public static string TimeText(DateTime t) => t.ToString("h:mm tt", CultureInfo.InvariantCulture);

        /// <summary>"2026-12-10 09:15:00", read back by DateTime.Parse.</summary>
        public static string FullText(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>"2026-12-10"</summary>
        public static string DateText(DateTime t) => t.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>A yyyy-MM-dd date (as DRAWDATE1 sends it), or null.</summary>
        public static DateTime? ParseDate(string text) =>
            DateTime.TryParseExact((text ?? "").Trim(), new[] { "yyyy-MM-dd", "yyyy-M-d" }, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out DateTime d) ? d.Date : (DateTime?)null;

        /// <summary>Stable seed (FNV-1a) of "game|yyyy-MM-dd HH:mm".</summary>
        public static int Seed(string game, DateTime draw)
        {
            uint hash = 2166136261;
            foreach (char c in game + "|" + draw.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture))
            {
                hash = (hash ^ c) * 16777619;
            }
            return (int)(hash & 0x7fffffff);
        }

        /// <summary>The seeded generator of a game's draw: same numbers every time.</summary>
        public static Random Rng(string game, DateTime draw) => new Random(Seed(game, draw));

        /// <summary>
        /// Fun_sp_lastresult answer: the five latest declared draws, newest first, with the fields
        /// apiMain.lastfive reads (rcdt, result, drawtime, drawtimeFULL, DrawID, WINTYPE, message).
        /// </summary>
        public static string LastFiveJson(Func<DateTime, string> result, Func<DateTime, string> winType = null,
            Func<DateTime, string> message = null)
        {
            return Json.Of(Recent(5).Select(d => new
            {
                ID = Id(d),
                rcdt = DateText(d),
                result = result(d),
                drawtime = TimeText(d),
                drawtimeFULL = FullText(d),
                DrawID = Id(d),
                WINTYPE = winType == null ? "1X" : winType(d),
                message = message == null ? "" : message(d),
                ServerTime = FullText(Clock.Now)
            }).ToArray());
        }

        /// <summary>
        /// Fun_GET_sp_searchresult_datewise answer for DRAWDATE1: the declared draws of that date,
        /// newest first, with result, drawtime, drawtimeFULL and WINTYPE ([] for a bad date).
        /// </summary>
        public static object[] DatewiseRows(string date, Func<DateTime, string> result, Func<DateTime, string> winType = null)
        {
            DateTime? day = ParseDate(date);
            if (day == null)
            {
                return new object[0];
            }
            return Declared(day.Value).Reverse().Select(d => (object)new
            {
                result = result(d),
                drawtime = TimeText(d),
                drawtimeFULL = FullText(d),
                WINTYPE = winType == null ? "1X" : winType(d)
            }).ToArray();
        }
    }
}

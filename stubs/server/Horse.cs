// Stand-in for the game's servers: the horse game's host (mainLogicATwo2, on the horse and race
// screens), horse.lottery.example, paths under /Home/: the account calls and the last results,
// each draw's winner a horse index 0 to 9 computed from the draw.
using System;

namespace GameServer
{
    public static class Horse
    {
        public const string Host = "horse.lottery.example";
        public const int Horses = 10;

        /// <summary>A draw's winning horse, 0 to 9 (raceMain.ims index).</summary>
        public static int Winner(DateTime draw) => Draws.Rng("Horse", draw).Next(Horses);

        public static void Map()
        {
            Ledger.MapAccount(Host);
            // [{"result":"7","drawtime":"1:00 PM","drawtimeFULL":"2026-12-14 13:00:00",...}, ...] newest first
            Routes.Get(Host, "/Home/Fun_sp_lastresult", r => Draws.LastFiveJson(d => Winner(d).ToString()));
        }
    }
}

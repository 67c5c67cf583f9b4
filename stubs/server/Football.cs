// Stand-in for the game's servers: the football terminal (mainLogicATwo3) at
// football.lottery.example, paths under /Home/: balance, ticket number and the latest draws.
namespace GameServer
{
    public static class Football
    {
        public const string Host = "football.lottery.example";

        public static void Map()
        {
            Ledger.MapAccount(Host);
            // [{"result":"07","drawtime":"1:15 PM","drawtimeFULL":"2026-12-14 13:15:00",...}, ...] newest first
            Routes.Get(Host, "/Home/Fun_sp_lastresult", r => Draws.LastFiveJson(d => DrawResults.Football(d).ToString("D2")));
        }
    }
}

// Stand-in for the game's servers: the results app's hosts (resultApk), g1/g2/g3/g5api15.results.example.
// g1 is Titos (resultsFunc reads it as apiMain reads Titos), g2 hockey (result.Substring(3)),
// g3 football and g5 card (result.Substring(4, 2)); the same draws as the terminals give.
using System;

namespace GameServer
{
    public static class ResultsApp
    {
        public const string G1 = "g1api15.results.example";
        public const string G2 = "g2api15.results.example";
        public const string G3 = "g3api15.results.example";
        public const string G5 = "g5api15.results.example";
        const string Datewise = "/Home/Fun_GET_sp_searchresult_datewise";

        /// <summary>Football's datewise result: "15F-" + 2-digit number, e.g. "15F-07".</summary>
        public static string FootballText(DateTime draw) => "15F-" + DrawResults.Football(draw).ToString("D2");

        /// <summary>Card's datewise result: "15C-" + 2-digit card index, e.g. "15C-11".</summary>
        public static string CardText(DateTime draw) => "15C-" + DrawResults.Card(draw).ToString("D2");

        public static void Map()
        {
            // {"column1":true}
            Routes.Get(G5, "/Home/get_result_status", r => Json.Of(new { column1 = true }));
            // [{"result":",00047,00183,...","drawtime":"9:15 AM","drawtimeFULL":"2026-12-10 09:15:00","WINTYPE":"1X"}, ...]
            Routes.Get(G1, Datewise, r => Json.Of(Draws.DatewiseRows(r["DRAWDATE1"], d => Thousand.DatewiseResult("Titos", d))));
            // [{"result":"15H472","drawtime":"9:15 AM",...,"WINTYPE":"1X"}, ...]
            Routes.Get(G2, Datewise, r => Json.Of(Draws.DatewiseRows(r["DRAWDATE1"], d => Thousand.DatewiseResult("Hockey", d),
                d => Thousand.WinType("Hockey", d))));
            // [{"result":"15F-07","drawtime":"9:15 AM",...}, ...]
            Routes.Get(G3, Datewise, r => Json.Of(Draws.DatewiseRows(r["DRAWDATE1"], FootballText)));
            // {"api_result":[{"result":"15C-11","drawtime":"9:15 AM",...}, ...]}: resultApk parses it unwrapped
            Routes.Get(G5, Datewise, r => Json.Of(new { api_result = Draws.DatewiseRows(r["DRAWDATE1"], CardText) }));
        }
    }
}

// Stand-in for the game's servers: each game's draw result, computed from the game, the draw's
// date and time (Draws.Rng), so a draw gives the same result on every call and every run.
using System;
using System.Linq;

namespace GameServer
{
    public static class DrawResults
    {
        /// <summary>Titos rows: alphaNames indexes 0 to 19 (sets A to T).</summary>
        public const int TitosRows = 20;
        /// <summary>Card faces: infoAB.imageRef / resultApk.cardImageRef indexes 0 to 11.</summary>
        public const int CardCount = 12;

        /// <summary>Thousand (scene 1): a 2-digit number for each series s and set t, at [s * 10 + t].</summary>
        public static int[] Thousand(DateTime draw)
        {
            Random rng = Draws.Rng("Thousand", draw);
            return Enumerable.Range(0, 100).Select(_ => rng.Next(100)).ToArray();
        }

        /// <summary>Titos (scene 2): a 2-digit number for each row 0 to 19.</summary>
        public static int[] Titos(DateTime draw)
        {
            Random rng = Draws.Rng("Titos", draw);
            return Enumerable.Range(0, TitosRows).Select(_ => rng.Next(100)).ToArray();
        }

        /// <summary>Hockey (scene 3): a 3-digit number, "000" to "999".</summary>
        public static string Hockey(DateTime draw) => Draws.Rng("Hockey", draw).Next(1000).ToString("D3");

        /// <summary>Hockey's booster: "2X" for about one draw in six (wins doubled), else "1X".</summary>
        public static string HockeyWinType(DateTime draw) => Draws.Rng("HockeyWinType", draw).Next(6) == 0 ? "2X" : "1X";

        /// <summary>Card game: the winning card, 0 to 11.</summary>
        public static int Card(DateTime draw) => Draws.Rng("Card", draw).Next(CardCount);

        /// <summary>Football: the winning number, 0 to 99.</summary>
        public static int Football(DateTime draw) => Draws.Rng("Football", draw).Next(100);
    }
}

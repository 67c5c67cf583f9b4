// Stand-in for the game's servers: the login banner host, the game status host and the small
// blank PNG both serve as their banner picture.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GameServer
{
    /// <summary>login-media.example: getImageLink and banner.png (loginImageCall).</summary>
    public static class LoginMedia
    {
        public const string Host = "login-media.example";
        public const string Caption = "Welcome back! Draws every 15 minutes from 9:00 AM to 9:45 PM.";

        public static void Map()
        {
            // {"imageLink":"http://login-media.example/banner.png","sentence":"Welcome back! ..."}
            Routes.Get(Host, "/getImageLink", r => Json.Of(new { imageLink = "http://" + Host + "/banner.png", sentence = Caption }));
            Routes.Map("GET", Host, "/banner.png", r => StubAnswer.Bytes(Png.Blank(8, 4), "image/png"));
        }
    }

    /// <summary>status.lottery.example: getStatus, getImageLink and banner.png (apiMain, Titos).</summary>
    public static class Status
    {
        public const string Host = "status.lottery.example";
        public const string Caption = "Titos: ten rows, a number on each, every 15 minutes.";
        public static readonly string[] Games = { "ThousandPC", "TitosPC", "HockeyPC", "CardPC", "HorsePC", "FootballPC" };

        public static void Map()
        {
            // {"games":[{"gameName":"TitosPC","gameStatus":true}, ...]}
            Routes.Get(Host, "/getStatus", r => Json.Of(new { games = Array.ConvertAll(Games, g => new { gameName = g, gameStatus = true }) }));
            Routes.Get(Host, "/getImageLink", r => Json.Of(new { imageLink = "http://" + Host + "/banner.png", sentence = Caption }));
            Routes.Map("GET", Host, "/banner.png", r => StubAnswer.Bytes(Png.Blank(8, 4), "image/png"));
        }
    }

    /// <summary>A blank (white) RGB PNG of the given size.</summary>
    public static class Png
    {
        public static byte[] Blank(int width, int height)
        {
            var raw = new byte[(1 + width * 3) * height];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = (byte)(i % (1 + width * 3) == 0 ? 0 : 255); // filter byte 0, then white pixels
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
            {
                z.Write(raw, 0, raw.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8; // bit depth
            header[9] = 2; // colour type RGB
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var length = new byte[4];
            BigEndian(length, 0, data.Length);
            s.Write(length, 0, 4);
            byte[] typeAndData = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(typeAndData, 0);
            data.CopyTo(typeAndData, 4);
            s.Write(typeAndData, 0, typeAndData.Length);
            var crc = new byte[4];
            BigEndian(crc, 0, (int)Crc32(typeAndData));
            s.Write(crc, 0, 4);
        }

        static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return ~crc;
        }

        static void BigEndian(byte[] into, int at, int value)
        {
            into[at] = (byte)(value >> 24);
            into[at + 1] = (byte)(value >> 16);
            into[at + 2] = (byte)(value >> 8);
            into[at + 3] = (byte)value;
        }
    }
}

// Stand-in of the game's server and web service (not rebuilt): the puzzle check sGame. Half a second after every PuzzleRounds-th round a player
// plays in the jewel game (102) the server pushes 6502; the web method PuzzleImage
// cuts a generated picture into 3×3 pieces with two of them swapped, and 2305/6002 pass when the client swaps back exactly those two.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public int PuzzleRounds = 10;
        /// <summary>Puzzle key -> the two image indices it swapped.</summary>
        public readonly Dictionary<string, (int A, int B)> Puzzles = new Dictionary<string, (int, int)>();
        const int Tile = 10;

        void AddPuzzle()
        {
            var round = Handlers[102];
            Handlers[102] = (s, q) =>
            {
                int before = s.Account == null ? 0 : JewelOf(s.Account).Rounds;
                round(s, q);
                if (s.Account != null && JewelOf(s.Account).Rounds > before && JewelOf(s.Account).Rounds % PuzzleRounds == 0)
                    _ = System.Threading.Tasks.Task.Delay(500).ContinueWith(_ => s.Send(6502, new JsonData { ["ret"] = 1, ["info"] = new JsonData { ["type"] = 12, ["nextKey"] = 2305, ["url"] = "http://check.gameserver.example/PuzzleImage" } }.ToJson()));
            };
            WebMethods["PuzzleImage"] = q =>
            {
                int a = rnd.Next(9), b = (a + 1 + rnd.Next(8)) % 9;
                string key = Guid.NewGuid().ToString("N");
                Puzzles[key] = (a, b);
                var img = new JsonData();
                for (int i = 0; i < 9; i++)
                {
                    int p = i == a ? b : i == b ? a : i;
                    img.Add(new JsonData { ["width"] = Tile, ["height"] = Tile, ["base64"] = Convert.ToBase64String(Png(Tile, Tile, (x, y) => Pixel(p % 3 * Tile + x, p / 3 * Tile + y))) });
                }
                return new JsonData { ["key"] = key, ["img"] = img }.ToJson();
            };
            foreach (int id in new[] { 2305, 6002 })
                Handlers[id] = (s, q) =>
            {
                int[] pos = q.F("pos").Trim('[', ']').Split(',').Select(v => int.TryParse(v, out int n) ? n : -1).ToArray();
                bool right = Puzzles.Remove(q.F("key"), out var ab) && pos.Length == 2 && pos.Min() == Math.Min(ab.A, ab.B) && pos.Max() == Math.Max(ab.A, ab.B);
                s.Send(id, right ? new JsonData { ["ret"] = 1 }.ToJson() : new JsonData { ["ret"] = 0, ["info"] = new JsonData { ["desc"] = "拼图错误，请再试一次" } }.ToJson());
            };
        }

        /// <summary>The picture: red across, green down, a blue diagonal band.</summary>
        static byte[] Pixel(int x, int y) => new[] { (byte)(x * 255 / (3 * Tile - 1)), (byte)(y * 255 / (3 * Tile - 1)), (byte)(Math.Abs(x - y) < 4 ? 255 : 40) };

        static byte[] Png(int w, int h, Func<int, int, byte[]> px)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < h; y++) { raw.WriteByte(0); for (int x = 0; x < w; x++) raw.Write(px(x, y)); }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            void Chunk(string type, byte[] d)
            {
                var t = Encoding.ASCII.GetBytes(type).Concat(d).ToArray();
                uint c = 0xFFFFFFFF;
                foreach (byte v in t) { c ^= v; for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320 & (uint)-(int)(c & 1)); }
                png.Write(Be((uint)d.Length)); png.Write(t); png.Write(Be(~c));
            }
            Chunk("IHDR", Be((uint)w).Concat(Be((uint)h)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            Chunk("IDAT", z.ToArray());
            Chunk("IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] Be(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }
}

// Stand-in for the Unity engine (Unity is not rebuilt): textures as plain pixel arrays (nothing is drawn; the screen reads black).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] px;
        public Texture2D(int w, int h) { width = w; height = h; px = new Color[w * h]; }
        /// <summary>
        /// The format and mipmap arguments are ignored here, unlike Unity, which uses them; every
        /// texture in this stub holds one Color per pixel.
        /// </summary>
        public Texture2D(int w, int h, TextureFormat f, bool mipmap) : this(w, h) { }

        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) Array.Copy(px, (y + j) * width + x, r, j * w, w);
            return r;
        }
        public void ReadPixels(Rect r, int x, int y)
        {
            for (int j = 0; j < (int)r.height && y + j < height; j++)
                for (int i = 0; i < (int)r.width && x + i < width; i++) px[(y + j) * width + x + i] = Color.black;
        }
        /// <summary>
        /// This does nothing here, while Unity's Apply uploads the pixels to the GPU.
        /// </summary>
        public void Apply() { }

        // Takes the size from the PNG header; the pixels stay blank (no image decoder).
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is accepted here, while Unity's LoadImage also takes JPG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            int Be(int o) => data[o] << 24 | data[o + 1] << 16 | data[o + 2] << 8 | data[o + 3];
            width = Be(16); height = Be(20); px = new Color[width * height];
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++) { var c = px[y * width + x]; foreach (var v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Clamp(v * 255 + 0.5f, 0, 255)); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var hdr = new byte[13];
            Be(hdr, 0, width); Be(hdr, 4, height); hdr[8] = 8; hdr[9] = 6;
            Chunk(png, "IHDR", hdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void Be(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var b = new byte[12 + data.Length];
            Be(b, 0, data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            data.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++) { crc ^= b[i]; for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1)); }
            Be(b, 8 + data.Length, (int)~crc);
            s.Write(b);
        }
    }
}

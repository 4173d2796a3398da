// Stand-in for the Unity engine, not the engine itself: immediate-mode GUI and textures, with only the
// members that src/ calls. Nothing is drawn: the host keeps the text that a frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        // True when the host has queued a click inside position.
        public static bool Button(Rect position, string text)
        {
            Host.drawn.Add(text);
            return Host.clicks.RemoveAll(position.Contains) > 0;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Host.drawn.Add(text); }
        public static void Box(Rect position, string text) { Host.drawn.Add(text); }
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public static implicit operator GUIStyle(string styleName) { return GUI.skin.GetStyle(styleName); }
    }

    // A blank skin: every style it is asked for is there, with no font.
    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);
        public Font font;
        public GUIStyle label { get { return GetStyle("Label"); } }

        public GUIStyle GetStyle(string styleName)
        {
            if (!styles.ContainsKey(styleName)) styles[styleName] = new GUIStyle();
            return styles[styleName];
        }
    }

    public enum TextureFormat { ARGB32 }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly Color[] pixels;

        /// <summary>
        /// textureFormat and mipChain are ignored in this stub: pixels are kept as one level of
        /// Colors, and EncodeToPNG always writes 8-bit RGBA.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        /// <summary>
        /// Apply does nothing in this stub; in Unity it uploads the set pixels to the GPU, and
        /// without it they are not drawn.
        /// </summary>
        public void Apply() { }

        // An 8-bit RGBA PNG; row 0 is the bottom of the image.
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < width; x++)
                    {
                        Color c = pixels[y * width + x];
                        foreach (float f in new[] { c.r, c.g, c.b, c.a }) z.WriteByte((byte)Mathf.RoundToInt(f * 255));
                    }
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, width); BigEndian(header, 4, height);
            header[8] = 8; header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] b, int at, long v) { for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i)); }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var b = new byte[data.Length + 12];
            BigEndian(b, 0, data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            data.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < b.Length - 4; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            BigEndian(b, b.Length - 4, ~crc);
            png.Write(b);
        }
    }
}

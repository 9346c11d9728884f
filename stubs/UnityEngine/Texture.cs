// Stand-in for UnityEngine's Texture, Texture2D and TextureFormat (Unity engine, not available here).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        protected int textureWidth;
        protected int textureHeight;

        public virtual int width
        {
            get { return textureWidth; }
        }

        public virtual int height
        {
            get { return textureHeight; }
        }
    }

    public class Texture2D : Texture
    {
        private byte[] encoded;

        public Texture2D(int width, int height)
        {
            textureWidth = width;
            textureHeight = height;
        }

        /// <summary>
        /// The format and mip chain arguments are ignored here, while Unity uses them to allocate
        /// the texture's storage.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        /// <summary>
        /// Only the PNG or JPEG header is read, for the size, and the bytes are kept as given; no
        /// pixels are decoded, while Unity decodes the image into the texture.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            int w;
            int h;
            if (data != null && (ReadPngSize(data, out w, out h) || ReadJpegSize(data, out w, out h)))
            {
                textureWidth = w;
                textureHeight = h;
                encoded = (byte[])data.Clone();
                return true;
            }
            textureWidth = 8;
            textureHeight = 8;
            encoded = null;
            return false;
        }

        public byte[] EncodeToJPG()
        {
            // Gives PNG-path bytes rather than a JPEG encoding as Unity does.
            return EncodeToPNG();
        }

        public byte[] EncodeToPNG()
        {
            // Returns the bytes last given to LoadImage, even a JPEG, instead of encoding pixels
            // as Unity does; with none, a fully transparent image of the current size.
            if (encoded != null)
            {
                return (byte[])encoded.Clone();
            }
            return BlankPng(textureWidth, textureHeight);
        }

        private static bool ReadPngSize(byte[] d, out int w, out int h)
        {
            w = 0;
            h = 0;
            if (d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G'
                || d[12] != 'I' || d[13] != 'H' || d[14] != 'D' || d[15] != 'R')
            {
                return false;
            }
            w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
            h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
            return w > 0 && h > 0;
        }

        private static bool ReadJpegSize(byte[] d, out int w, out int h)
        {
            w = 0;
            h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
            {
                return false;
            }
            int i = 2;
            while (i + 3 < d.Length)
            {
                if (d[i] != 0xFF)
                {
                    return false;
                }
                byte marker = d[i + 1];
                if (marker == 0xFF)
                {
                    i++;
                    continue;
                }
                if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
                {
                    i += 2;
                    continue;
                }
                if (marker == 0xD9 || marker == 0xDA)
                {
                    return false;
                }
                int length = (d[i + 2] << 8) | d[i + 3];
                bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (startOfFrame && i + 8 < d.Length)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return w > 0 && h > 0;
                }
                i += 2 + length;
            }
            return false;
        }

        private static byte[] BlankPng(int w, int h)
        {
            byte[] raw = new byte[(w * 4 + 1) * h];
            byte[] pixels;
            using (MemoryStream packed = new MemoryStream())
            {
                using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true))
                {
                    z.Write(raw, 0, raw.Length);
                }
                pixels = packed.ToArray();
            }
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, w);
            WriteBigEndian(header, 4, h);
            header[8] = 8;
            header[9] = 6;
            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", pixels);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            WriteBigEndian(chunk, 0, data.Length);
            for (int i = 0; i < 4; i++)
            {
                chunk[4 + i] = (byte)type[i];
            }
            Buffer.BlockCopy(data, 0, chunk, 8, data.Length);
            WriteBigEndian(chunk, 8 + data.Length, (int)Crc32(chunk, 4, data.Length + 4));
            s.Write(chunk, 0, chunk.Length);
        }

        private static uint Crc32(byte[] b, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }

        private static void WriteBigEndian(byte[] b, int offset, int value)
        {
            b[offset] = (byte)(value >> 24);
            b[offset + 1] = (byte)(value >> 16);
            b[offset + 2] = (byte)(value >> 8);
            b[offset + 3] = (byte)value;
        }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }
}

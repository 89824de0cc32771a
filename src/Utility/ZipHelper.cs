/*
 * Converts strings to and from LZMA-compressed uppercase hex text. Encoder writes, in order, the
 * coder properties, an 8-byte length and the compressed bytes, and then converts them to hex.
 * Decoder reverses that layout step by step, so its input must come in the same order.
 */
namespace Utility
{
    using SevenZip.Compression.LZMA;
    using System;
    using System.IO;

    public class ZipHelper
    {
        /// <summary>
        /// One static encoder and one static decoder are reused by every call.
        /// </summary>
        private static Encoder _encoder = new Encoder();
        private static Decoder _decoder = new Decoder();

        /// <summary>
        /// Compresses the UTF-8 bytes of str; an empty string still gives a header followed by
        /// compressed output.
        /// </summary>
        public static string Encoder(string str)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                using (MemoryStream stream2 = new MemoryStream())
                {
                    _encoder.WriteCoderProperties(stream2);
                    // BitConverter emits the length in machine byte order, while Decoder rebuilds
                    // it low byte first.
                    stream2.Write(BitConverter.GetBytes(stream.Length), 0, 8);
                    _encoder.Code(stream, stream2, stream.Length, -1L, null);
                    str = byteToHexStr(stream2.ToArray());
                }
            }
            return str;
        }

        /// <summary>
        /// Reads the 5 property bytes, then the 8 length bytes, and decompresses the rest to UTF-8
        /// text. It throws if fewer than 5 property bytes or fewer than 8 length bytes are present.
        /// </summary>
        public static string Decoder(string str)
        {
            byte[] buffer = hexStrToByteArray(str);
            MemoryStream inStream = new MemoryStream(buffer);
            MemoryStream outStream = new MemoryStream();
            byte[] properties = new byte[5];
            if (inStream.Read(properties, 0, 5) != 5)
            {
                throw new Exception("input .lzma is too short");
            }
            _decoder.SetDecoderProperties(properties);
            // Assembles the original byte count low byte first: bytes 10 00 00 00 00 00 00 00 give
            // 16.
            long num = 0L;
            for (int i = 0; i < 8; i++)
            {
                int num3 = inStream.ReadByte();
                if (num3 < 0)
                {
                    throw new Exception("Can't Read 1");
                }
                num |= ((long)((byte)num3)) << (8 * i);
            }
            // All remaining bytes after the 13-byte header are passed on as compressed input.
            long inSize = inStream.Length - inStream.Position;
            _decoder.Code(inStream, outStream, inSize, num, null);
            str = System.Text.Encoding.UTF8.GetString(outStream.ToArray());
            outStream.Close();
            return str;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, so {0x0A, 0xFF} becomes "0AFF"; null gives
        /// an empty string.
        /// </summary>
        private static string byteToHexStr(byte[] bytes)
        {
            string str = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    str = str + bytes[i].ToString("X2");
                }
            }
            return str;
        }

        /// <summary>
        /// Strips spaces and then requires an even length, so "0A FF" becomes {0x0A, 0xFF} and an
        /// odd length throws ArgumentException.
        /// </summary>
        private static byte[] hexStrToByteArray(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
            {
                throw new ArgumentException("十六进制字符串长度不对");
            }
            byte[] buffer = new byte[hexString.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
            {
                // Parses each pair in base 16; a non-hex pair makes Convert.ToByte throw.
                buffer[i] = Convert.ToByte(hexString.Substring(i * 2, 2).Trim(), 0x10);
            }
            return buffer;
        }
    }
}

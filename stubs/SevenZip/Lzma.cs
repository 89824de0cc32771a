// Stand-in for the LZMA SDK's SevenZip.Compression.LZMA coders (no registry serves that SDK).
// Only the members Utility/ZipHelper calls; the work is handed on to SharpCompress's LZMA stream.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        private readonly LzmaEncoderProperties properties = new LzmaEncoderProperties();

        /// <summary>Writes the 5 coder-property bytes (lc/lp/pb and dictionary size).</summary>
        public void WriteCoderProperties(Stream outStream)
        {
            using (var probe = new LzmaStream(properties, false, new MemoryStream()))
            {
                outStream.Write(probe.Properties, 0, probe.Properties.Length);
            }
        }

        /// <summary>Compresses inSize bytes of inStream (all of it when negative) into outStream as a raw LZMA stream.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            var raw = new MemoryStream();
            using (var lzma = new LzmaStream(properties, false, raw))
            {
                var buffer = new byte[81920];
                long left = inSize < 0 ? long.MaxValue : inSize;
                int read;
                while (left > 0 && (read = inStream.Read(buffer, 0, (int)System.Math.Min(buffer.Length, left))) > 0)
                {
                    lzma.Write(buffer, 0, read);
                    left -= read;
                }
            }
            var bytes = raw.ToArray();
            outStream.Write(bytes, 0, bytes.Length);
        }
    }

    public class Decoder
    {
        private byte[] properties;

        public void SetDecoderProperties(byte[] properties)
        {
            this.properties = (byte[])properties.Clone();
        }

        /// <summary>Decompresses inSize bytes of inStream into outSize bytes of outStream.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            using (var lzma = new LzmaStream(properties, inStream, inSize, outSize))
            {
                lzma.CopyTo(outStream);
            }
        }
    }
}

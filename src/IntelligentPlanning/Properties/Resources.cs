// Blank placeholders for the missing art: the first commit carries no resource file, so every icon
// and image the code reads is made here in code as a blank 16x16 picture.
using System.Drawing;
using System.IO;

namespace IntelligentPlanning.Properties
{
    /// <summary>
    /// Each getter builds a new object on every read, so two reads never return the same instance
    /// and the caller holds whatever it receives.
    /// </summary>
    internal static class Resources
    {
        internal static Icon BRIDARIA { get { return BlankIcon(); } }
        internal static Icon EVVOFEN { get { return BlankIcon(); } }
        internal static Icon FENLAREX { get { return BlankIcon(); } }
        internal static Icon FENNOFEN { get { return BlankIcon(); } }
        internal static Icon FENRIFEN { get { return BlankIcon(); } }
        internal static Icon JALDALIX { get { return BlankIcon(); } }
        internal static Icon JALLAVIK { get { return BlankIcon(); } }
        internal static Icon JALVELIN { get { return BlankIcon(); } }
        internal static Icon LORNETIX { get { return BlankIcon(); } }
        internal static Icon MELRIMEX { get { return BlankIcon(); } }
        internal static Icon MIVIDOR { get { return BlankIcon(); } }
        internal static Icon NORRIREX { get { return BlankIcon(); } }
        internal static Icon NORVATOR { get { return BlankIcon(); } }
        internal static Icon OBVONO { get { return BlankIcon(); } }
        internal static Icon PELRIVIK { get { return BlankIcon(); } }
        internal static Icon PRILENOR { get { return BlankIcon(); } }
        internal static Icon PRIVODOR48 { get { return BlankIcon(); } }
        internal static Icon SYTANIX { get { return BlankIcon(); } }
        internal static Icon TALDATIA { get { return BlankIcon(); } }
        internal static Icon TALVITIA { get { return BlankIcon(); } }
        internal static Icon TORDALIX { get { return BlankIcon(); } }
        internal static Icon VALVOLIA { get { return BlankIcon(); } }
        internal static Icon VELTERA { get { return BlankIcon(); } }
        internal static Icon XH48 { get { return BlankIcon(); } }
        internal static Icon ZALRIVIO { get { return BlankIcon(); } }

        /// <summary>
        /// A new Bitmap(16, 16) is 32-bit ARGB with every pixel zero, so it is fully transparent.
        /// </summary>
        internal static Bitmap Bitmap_3 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Bitmap_4 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Bitmap_5 { get { return new Bitmap(16, 16); } }
        internal static Bitmap CancelRound { get { return new Bitmap(16, 16); } }
        internal static Bitmap Code40 { get { return new Bitmap(16, 16); } }
        internal static Bitmap EditHot { get { return new Bitmap(16, 16); } }
        internal static Bitmap MathCount { get { return new Bitmap(16, 16); } }
        internal static Bitmap OkRound { get { return new Bitmap(16, 16); } }
        internal static Bitmap PlanEdit { get { return new Bitmap(16, 16); } }
        internal static Bitmap Refresh { get { return new Bitmap(16, 16); } }
        internal static Bitmap WindowDown { get { return new Bitmap(16, 16); } }
        internal static Bitmap WindowUp { get { return new Bitmap(16, 16); } }

        /// <summary>
        /// A transparent 16x16 icon in .ico form: one 32-bit bitmap entry whose pixels and AND mask
        /// are all zero.
        /// </summary>
        private static Icon BlankIcon()
        {
            // The stream stays in memory and is handed straight to the Icon constructor.
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // ICONDIR: reserved, type 1 (icon), one image
            writer.Write((short)0);
            writer.Write((short)1);
            writer.Write((short)1);
            // ICONDIRENTRY: 16x16, no palette, 1 plane, 32 bpp, data size, data offset 22
            int dataSize = 40 + 16 * 16 * 4 + 16 * 4;
            writer.Write((byte)16);
            writer.Write((byte)16);
            // Colour count 0 means no palette, and the next byte is reserved.
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(dataSize);
            // 22 = 6 bytes of ICONDIR + 16 bytes of the single ICONDIRENTRY, so the bitmap follows
            // right after the directory.
            writer.Write(22);
            // BITMAPINFOHEADER: the height counts the pixel rows and the mask rows
            writer.Write(40);
            // Width 16; the next value, 32, is 16 pixel rows plus 16 mask rows.
            writer.Write(16);
            writer.Write(32);
            writer.Write((short)1);
            writer.Write((short)32);
            // Compression 0 means uncompressed RGB.
            writer.Write(0);
            // Size of the pixel and mask data that follow: 1024 + 64 = 1088.
            writer.Write(16 * 16 * 4 + 16 * 4);
            // Horizontal and vertical resolution, colours used and important colours, all left at
            // 0.
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            // All zero, so every pixel has alpha 0 and the AND mask is clear.
            writer.Write(new byte[16 * 16 * 4 + 16 * 4]);
            writer.Flush();
            // Rewinds the stream, since Icon reads from the current position and the writer left
            // it at the end.
            stream.Position = 0;
            return new Icon(stream);
        }
    }
}

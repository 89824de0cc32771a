/*
 * Round-trips a mixed Chinese and ASCII text through ZipHelper, checking that the hex is
 * uppercase, that its length field is right, and that it compresses.
 */
using Utility;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class UtilityTests
	{
		[Fact]
		public void ZipHelper_RoundTripsThroughTheLzmaLayout()
		{
			string text = "方案1\t1,2,3,4,5\r\n" + new string('7', 500);
			string hex = ZipHelper.Encoder(text);
			// 5 property bytes, then the 8-byte little-endian length, as uppercase hex.
			Assert.Equal(hex.ToUpperInvariant(), hex);
			int length = System.Text.Encoding.UTF8.GetByteCount(text);
			// Here 519 UTF-8 bytes (0x207) give 0702000000000000.
			Assert.Equal((length & 0xFF).ToString("X2") + (length >> 8).ToString("X2") + "000000000000", hex.Substring(10, 16));
			Assert.True(hex.Length < text.Length * 2);
			Assert.Equal(text, ZipHelper.Decoder(hex));
		}
	}
}

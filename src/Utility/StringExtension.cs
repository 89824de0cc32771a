/*
 * Parses a number, divides it by rate and formats it with exactly three decimals; on any exception
 * (unparsable text, zero rate, overflow) the input comes back unchanged.
 */
namespace Utility
{
    /// <summary>
    /// 字符串扩展类
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// 将字符串转换为Deicmal格式
        /// </summary>
        public static string ToDeicmalString(this string input, decimal rate = 1)
        {
            try
            {
                decimal d = decimal.Parse(input);
                d = d / rate;
                // decimal.Round defaults to banker's rounding here, so 1.0025 becomes 1.002.
                decimal data = decimal.Round(d, 3);
                return data.ToString("0.000");
            }
            catch
            {
                return input;
            }
        }
    }
}

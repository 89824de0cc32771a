/*
 * Ratio settings made of a plain integer list plus entries that pair an integer multiple with a
 * decimal ratio.
 */
using System.Collections.Generic;

namespace Models
{
    public class DzSystemRatio
    {
        public List<int> level_ratios { get; set; }
        public List<DzRatio> ratios { get; set; }
    }
    public class DzRatio
    {
        public int multiple { get; set; }
        public decimal ten_thousand_ratio { get; set; }
    }
}

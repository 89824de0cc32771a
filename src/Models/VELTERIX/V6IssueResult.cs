/*
 * Reply listing issues, each with block details and a separate draw-number field per lottery
 * family.
 */
using System.Collections.Generic;
using IntelligentPlanning;
using static IntelligentPlanning.ConfigurationStatus;

namespace Models.VELTERIX
{
    public class V6IssueResult
    {
        public List<V6Issue> data { get; set; }
    }

    public class V6Issue
    {
        public int id { get; set; }
        public string last5_num { get; set; }
        public string last10_6_num { get; set; }
        public string last11_5_num { get; set; }
        public string last_pk10_num { get; set; }
        public string last_k3_num { get; set; }
        public string last_tw5_num { get; set; }
        public string last_tw_pk10_num { get; set; }
        public string periods { get; set; }
        public string block_hash { get; set; }
        public string block_num { get; set; }
        public string block_time { get; set; }

        /// <summary>
        /// Chooses the draw field that fits the lottery. It reads the globally configured lottery
        /// name first, so that configuration must be set before calling. Two specific lottery names
        /// take precedence over the group and over isNew, and each returns its own field unchanged.
        /// </summary>
        public string GetOpenCode(LotteryGroup group, bool isNew)
        {
            if (GlobalState.CurrentConfiguration.Lottery.Name.Equals("台湾5分彩")) return last_tw5_num;
            if (GlobalState.CurrentConfiguration.Lottery.Name.Equals("台湾PK10")) return last_tw_pk10_num;
            // When isNew is set, a GPSSC group gets last10_6_num as is, with no comma stripping,
            // and never reaches the switch.
            if (isNew && group == LotteryGroup.GPSSC) return last10_6_num;

            // GPSSC and GP3D have their commas removed, so "1,2,3,4,5" becomes "12345"; these
            // fields must be non-null or Replace throws. PK10 and 11X5 are returned as stored, and
            // any other group falls through to an empty string.
            switch (group)
            {
                case LotteryGroup.GPSSC:
                    return last5_num.Replace(",", string.Empty);
                case LotteryGroup.GPPK10:
                    return last_pk10_num;
                case LotteryGroup.GP3D:
                    return last_k3_num.Replace(",", string.Empty);
                case LotteryGroup.GP11X5:
                    return last11_5_num;
            }

            return string.Empty;
        }
    }
}

/*
 * Reply shapes of the TMYL platform. Most amounts come as strings (sumBalance, rebateValue,
 * maxBetSeries, bonus), so callers parse them. A play's bonus lies four list levels deep:
 * playMenuGroups, then playSubGroups, then playMenus matched on playId, then playMenuInfos.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    // JSON shapes of the TMYL platform.

    public class TmylBalanceValue
    {
        public string sumBalance { get; set; }
    }

    public class TmylBalance
    {
        public TmylBalanceValue value { get; set; }
    }

    public class TmylGameInfoValue
    {
        public string type { get; set; }
        public string rebateValue { get; set; }
    }

    public class TmylGameInfo
    {
        public List<TmylGameInfoValue> value { get; set; }
    }

    public class TmylSeries
    {
        public string gameGroupCode { get; set; }
        public string maxBetSeries { get; set; }
    }

    public class TmylPlayMenuInfos
    {
        public string bonus { get; set; }
    }

    public class TmylBonusInfoMenu
    {
        /// <summary>
        /// Text, not a number, so matching a play means comparing strings.
        /// </summary>
        public string playId { get; set; }
        public List<TmylPlayMenuInfos> playMenuInfos { get; set; }
    }

    public class TmylPlaySubGroups
    {
        public List<TmylBonusInfoMenu> playMenus { get; set; }
    }

    public class TmylPlayMenuGroups
    {
        public List<TmylPlaySubGroups> playSubGroups { get; set; }
    }

    public class TmylBonusInfo
    {
        public List<TmylPlayMenuGroups> playMenuGroups { get; set; }
    }
}

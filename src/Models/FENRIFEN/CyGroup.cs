/*
 * Game configuration for one lottery, arranged as a tree: the lottery holds groups, each group
 * holds second-level groups, and each of those holds games. Mode limits appear on both the lottery
 * and each game, and each game also carries a bonus range. Code that looks up one game's limits
 * has to walk all three levels.
 */
using System.Collections.Generic;

namespace Models.FENRIFEN
{
    public class CyGroupConfig
    {
        public string lotteryID { get; set; }
        public string lotteryName { get; set; }
        public string lotteryGroupID { get; set; }
        public int issueCount { get; set; }
        public decimal minMode { get; set; }
        public decimal maxMode { get; set; }
        public IEnumerable<GroupDetail> groups { get; set; }
    }

    public class GroupDetail
    {
        public string gameGroupID { get; set; }
        public string gameGroupName { get; set; }
        public IEnumerable<SecGroup> secGroups { get; set; }
    }

    public class SecGroup
    {
        public string gameSecGroupID { get; set; }
        public string gameSecGroupName { get; set; }
        public IEnumerable<Game> games { get; set; }
    }

    public class Game
    {
        public string gameID { get; set; }
        public string gameName { get; set; }
        /// <summary>
        /// Kept apart from gameName, so a game's shown name and its actual name can differ.
        /// </summary>
        public string actualGameName { get; set; }
        public decimal minBonus { get; set; }
        public decimal maxBonus { get; set; }
        public decimal minMode { get; set; }
        public decimal maxMode { get; set; }
    }
}

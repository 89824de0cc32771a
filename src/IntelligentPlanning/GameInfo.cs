/*
 * Game settings: a floor odds value, then for each bet type an enabled flag and, for each prize,
 * an Award with a fixed prize, two rebate values and a name.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public class GameInfo
    {
        public int FloorOdds { get; set; }  //最低赔率

        public Dictionary<string, Info> BetTypeInfos { get; set; }  //游戏的每种类型的信息
    }

    public class Info
    {
        public bool State { get; set; }

        public Dictionary<string, Award> Awards { get; set; }    //每种类型下各 Prize 的奖金与退水
    }

    public class Award
    {
       public double FixedPrize { get; set; }//奖金配置
       public double PrizeDiscount { get; set; }//退水
       public double PrizeDiscount2 { get; set; }//退水
       public string Name { get; set; }
    }
}

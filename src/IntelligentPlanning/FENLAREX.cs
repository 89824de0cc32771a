/*
 * Builds the bet-number text for a plan's selected numbers. The format is picked first by the
 * lottery group in AppData.configurationStatus and then by substrings or suffixes of the play
 * name, and each branch joins or concatenates the list through LotteryHelper or string.Join.
 * Positional plays lay out one slot per position, fill the chosen slot and strip the "*"
 * placeholders, so unchosen positions stay as empty fields between commas. A group, or a play
 * within a group, that matches no branch returns an empty string. GetKey swaps in a demo key for
 * demo URLs, and bet records come from DdBetRecordProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    public class FENLAREX : DDYL
    {
        protected override string UserInfoIndex => "340";

        /// <summary>
        /// Keeps the caller's key unless pUrl contains "demo" (case-sensitive), in which case a
        /// fixed demo key is returned instead; a null pUrl throws.
        /// </summary>
        public override string GetKey(string pUrl, string key)
        {
            if (pUrl.Contains("demo"))
            {
                key = "YOUR_DEMO_KEY";
            }

            return key;
        }

        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            // Stays empty when no group or play branch below matches, and that empty text is what
            // the caller receives.
            string numberList = "";
            if (AppData.configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // Each entry is copied in order and joined with commas, then any "*" placeholder
                // entries are removed from the text, so a skipped position keeps only its
                // separators, e.g. "1", "*", "3" ends as "1,,3".
                if (LotteryHelper.IsFuShiPlay(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string number = pNumberList[i];
                        list.Add(number);
                    }
                    numberList = LotteryHelper.JoinList(list, ",");
                    numberList = numberList.Replace("*", "");
                }
                else if (playName.Contains("不定位") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    numberList = LotteryHelper.ConcatList(pNumberList);
                }
                else if (playName.EndsWith("直选跨度") || playName.EndsWith("和值尾数"))
                {
                    numberList = string.Join("", pNumberList.ToArray());
                }
                else if (playName.EndsWith("组选6") || playName.EndsWith("组选24") || playName.EndsWith("组选120"))
                {
                    // These group plays send their digits with no separator, e.g. "0" and "5" give
                    // "05", while the next branch comma-separates. EndsWith keeps 组选60 and 组选120
                    // out of this branch, since 组选60 does not end in 组选6.
                    numberList = string.Join("", pNumberList.ToArray());
                }
                else if (playName.EndsWith("组选4") || playName.EndsWith("组选12") || playName.EndsWith("组选60"))
                {
                    numberList = string.Join(",", pNumberList.ToArray());
                }
                else if (playName.Contains("二大小单双"))
                {
                    // Only the first entry is used, with "-" turned into ","; an empty list yields
                    // null from FirstOrDefault and the Replace call throws.
                    numberList = pNumberList.FirstOrDefault();
                    numberList = numberList.Replace("-", ",");
                }
                else if (playName.Equals("棋牌牛牛"))
                {
                    // Maps the characters 一 to 九 in the first entry to the digits 1 to 9 and 没 to
                    // 无; like the branch above, it needs at least one entry.
                    numberList = pNumberList.FirstOrDefault().Replace("一", "1").Replace("二", "2").Replace("三", "3").Replace("四", "4").Replace("五", "5").Replace("六", "6").Replace("七", "7").Replace("八", "8").Replace("九", "9").Replace("没", "无");
                }
                else if (!playName.Contains("定位胆"))
                {
                    // The nested conditional reduces to a comma join for every play except a
                    // RenXuan play that is not ZuXuan and whose name contains 复式, which is
                    // concatenated with ConcatList instead.
                    numberList = LotteryHelper.IsZuXuanPlay(playName) ? LotteryHelper.JoinList(pNumberList, ",") : ((!LotteryHelper.IsRenXuanPlay(playName)) ? LotteryHelper.JoinList(pNumberList, ",") : (playName.Contains("复式") ? LotteryHelper.ConcatList(pNumberList) : LotteryHelper.JoinList(pNumberList, ",")));
                }
                else
                {
                    // The fourth character of the play name is looked up in the position
                    // dictionary to get the target slot, so the name needs at least four
                    // characters and that character must be a key.
                    int num = AppData.GetPositionDictionary()[playName[3].ToString()];
                    List<string> list = new List<string>();
                    // Five slots are built with "*" except the target, which gets the concatenated
                    // numbers; after the join and strip, slot 2 gives ",,X,," where X is the
                    // ConcatList result.
                    for (int i = 0; i < 5; i++)
                    {
                        string text2 = "*";
                        if (i == num)
                        {
                            text2 = LotteryHelper.ConcatList(pNumberList);
                        }
                        list.Add(text2);
                    }
                    numberList = LotteryHelper.JoinList(list, ",");
                    numberList = numberList.Replace("*", "");
                }
            }
            else if (AppData.configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // DanShi plays are comma-joined and FuShi plays space-joined; any other GP11X5
                // play leaves the result empty.
                if (LotteryHelper.IsDanShiPlay(playName))
                {
                    numberList = LotteryHelper.JoinList(pNumberList, ",");
                }
                else if (LotteryHelper.IsFuShiPlay(playName))
                {
                    numberList = LotteryHelper.JoinList(pNumberList, " ");
                }
            }
            else if (AppData.configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (LotteryHelper.IsDanShiPlay(playName))
                {
                    // Each entry has its spaces removed and is re-split into two-character numbers
                    // separated by spaces, e.g. "01 0203" becomes "010203" then "01 02 03"; an odd
                    // trailing character is dropped because s.Length / 2 truncates.
                    if (playName.Contains("前三") || playName.Contains("前四") || playName.Contains("前五"))
                    {
                        var numbers = pNumberList
                                    .Select(s => s.Replace(" ", ""))            // 去掉之前的空格
                                    .Select(s => string.Join(" ", Enumerable.Range(0, s.Length / 2)
                                    .Select(i => s.Substring(i * 2, 2))))        // 每2位分组并空格拼接
                                    .ToList();
                        numberList = LotteryHelper.JoinList(numbers, ",");
                    }
                    else
                    {
                        numberList = LotteryHelper.JoinList(pNumberList, ",");
                    }
                }
                else if (LotteryHelper.IsFuShiPlay(playName))
                {
                    numberList = LotteryHelper.JoinList(pNumberList, ",");
                    numberList = numberList.Replace("*", "");
                }
                else if (LotteryHelper.IsHeZhiPlay(playName))
                {
                    numberList = LotteryHelper.JoinList(pNumberList, ",");
                }
                else
                {
                    int num9 = -1;
                    // Target slot is 0 for 冠军, 1 for 亚军, otherwise GetRankNumber minus one; the 冠军
                    // test runs first, so a name containing both picks slot 0.
                    num9 = playName.Contains("冠军") ? 0 : (playName.Contains("亚军") ? 1 : (LotteryHelper.GetRankNumber(playName) - 1));
                    List<string> list5 = new List<string>();
                    // Ten slots, or a single one for the exact name 猜冠军猜冠军. The target gets the
                    // space-joined numbers, so index 2 ends as ",,X,,,,,,," with nine commas, and
                    // an index outside the range leaves only commas.
                    int num10 = (playName == "猜冠军猜冠军") ? 1 : 10;
                    for (int i = 0; i < num10; i++)
                    {
                        string text16 = "*";
                        if (i == num9)
                        {
                            text16 = LotteryHelper.JoinList(pNumberList, " ");
                        }
                        list5.Add(text16);
                    }
                    numberList = LotteryHelper.JoinList(list5, ",");
                    numberList = numberList.Replace("*", "");
                }
            }
            else if (AppData.configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                if (LotteryHelper.IsDanShiPlay(playName))
                {
                    if (playName.Contains("前三") || playName.Contains("前四") || playName.Contains("前五"))
                    {
                        var numbers = pNumberList
                                    .Select(s => s.Replace(" ", ""))            // 去掉之前的空格
                                    .Select(s => string.Join(" ", Enumerable.Range(0, s.Length / 2)
                                    .Select(i => s.Substring(i * 2, 2))))        // 每2位分组并空格拼接
                                    .ToList();
                        numberList = LotteryHelper.JoinList(numbers, ",");
                    }
                    else
                    {
                        numberList = LotteryHelper.JoinList(pNumberList, ",");
                    }
                }
                else if (playName.Contains("复式") || playName.Equals("定位胆定位胆"))
                {
                    numberList = LotteryHelper.JoinList(pNumberList, ",");
                    numberList = numberList.Replace("*", "");
                }
                else if (playName.Contains("龙虎"))
                {
                    numberList = pNumberList.FirstOrDefault();
                }
                else if (playName.Contains("大小单双"))
                {
                    // The first entry is placed in one of six comma-separated fields chosen by the
                    // rank in the name, e.g. 第三名 gives ",,X,,,"; a name with none of the six ranks
                    // leaves the result empty.
                    if (playName.Contains("冠军")) { numberList = pNumberList.FirstOrDefault() + ",,,,,"; }
                    else if (playName.Contains("亚军")) { numberList = "," + pNumberList.FirstOrDefault() + ",,,,"; }
                    else if (playName.Contains("第三名")) { numberList = ",," + pNumberList.FirstOrDefault() + ",,,"; }
                    else if (playName.Contains("第四名")) { numberList = ",,," + pNumberList.FirstOrDefault() + ",,"; }
                    else if (playName.Contains("第五名")) { numberList = ",,,," + pNumberList.FirstOrDefault() + ","; }
                    else if (playName.Contains("第六名")) { numberList = ",,,,," + pNumberList.FirstOrDefault() + ""; }
                }
                else
                {
                    int num9 = -1;
                    num9 = playName.Contains("冠军") ? 0 : (playName.Contains("亚军") ? 1 : (LotteryHelper.GetRankNumber(playName) - 1));
                    List<string> list5 = new List<string>();
                    // Same layout as the GPPK10 positional branch but with six slots, so the
                    // joined text has five commas.
                    int num10 = (playName == "猜冠军猜冠军") ? 1 : 6;
                    for (int i = 0; i < num10; i++)
                    {
                        string text16 = "*";
                        if (i == num9)
                        {
                            text16 = LotteryHelper.JoinList(pNumberList, " ");
                        }
                        list5.Add(text16);
                    }
                    numberList = LotteryHelper.JoinList(list5, ",");
                    numberList = numberList.Replace("*", "");
                }
            }
            else if (AppData.configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                if (playName.Contains("三不同号标准") || playName.Contains("二不同号标准") || playName.Contains("二同号单选"))
                {
                    numberList = string.Join("", pNumberList.ToArray()) ?? "";
                    numberList = numberList.Replace("-", ",");
                }
                else if (playName.Contains("三连号通选"))
                {
                    // Sends the fixed text 三连号通选 only when the first entry is non-empty, otherwise
                    // the result stays empty; an empty list makes FirstOrDefault return null, so
                    // .Length throws.
                    if (pNumberList.FirstOrDefault().Length > 0)
                    {
                        numberList = "三连号通选";
                    }
                }
                else
                {
                    numberList = string.Join(",", pNumberList.ToArray()) ?? "";
                }
            }
            return numberList;
        }


        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            return new DdBetRecordProvider();
        }
    }
}

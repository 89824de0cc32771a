/*
 * Scores a list of five digit strings under 牛牛 rules. CalculateNiuResult tries each three-of-five
 * position group from the combinations table. Each group whose sum is a multiple of ten labels the
 * hand by the last digit of the other two values. The big/small, single/double and 质/合 methods map
 * those labels through the lookup dictionaries. CalculateNiuShowHand works on its own, classing
 * the hand by how many distinct values it holds and how often they repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
    /// <summary>
    /// 牛牛玩法计算器
    /// </summary>
    public class NiuNiuHelper
    {
        /// <summary>
        /// All ten ways to pick three of the five positions; the two positions each group leaves
        /// out are the ones scored.
        /// </summary>
        readonly List<List<int>> combinations = new List<List<int>> {
            new List<int>{ 0, 1, 2 }, new List<int>{ 0, 1, 3 }, new List<int>{ 0, 1, 4 }, new List<int>{ 0, 2, 3 }, new List<int>{ 0, 2, 4 },
            new List<int>{ 0, 3, 4 }, new List<int>{ 1, 2, 3 }, new List<int>{ 1, 2, 4 }, new List<int>{ 1, 3, 4 }, new List<int>{ 2, 3, 4 },
        };

        readonly List<int> niuIndices = new List<int> { 0, 1, 2, 3, 4 };

        /// <summary>
        /// Indexed by the last digit of the remaining pair's sum, so remainder 0 maps to 牛牛 and 1
        /// to 9 map to 牛一 through 牛九.
        /// </summary>
        readonly List<string> niuResultMap = new List<string>
        {
            "牛牛",
            "牛一",
            "牛二",
            "牛三",
            "牛四",
            "牛五",
            "牛六",
            "牛七",
            "牛八",
            "牛九",
        };

        /// <summary>
        /// These three maps are keyed by the ten labels of niuResultMap, so every label
        /// CalculateNiuResult returns other than 没牛 has an entry.
        /// </summary>
        readonly Dictionary<string, string> niuBigSmallMap = new Dictionary<string, string>
        {
            { "牛一", "牛小" },
            { "牛二", "牛小" },
            { "牛三", "牛小" },
            { "牛四", "牛小" },
            { "牛五", "牛小" },
            { "牛六", "牛大" },
            { "牛七", "牛大" },
            { "牛八", "牛大" },
            { "牛九", "牛大" },
            { "牛牛", "牛大" },
        };

        readonly Dictionary<string, string> niuSingleDoubleMap = new Dictionary<string, string>
        {
            { "牛一", "牛单" },
            { "牛二", "牛双" },
            { "牛三", "牛单" },
            { "牛四", "牛双" },
            { "牛五", "牛单" },
            { "牛六", "牛双" },
            { "牛七", "牛单" },
            { "牛八", "牛双" },
            { "牛九", "牛单" },
            { "牛牛", "牛双" },
        };

        readonly Dictionary<string, string> niuOddEvenMap = new Dictionary<string, string>
        {
            { "牛一", "牛质" },
            { "牛二", "牛质" },
            { "牛三", "牛质" },
            { "牛四", "牛合" },
            { "牛五", "牛质" },
            { "牛六", "牛合" },
            { "牛七", "牛质" },
            { "牛八", "牛合" },
            { "牛九", "牛合" },
            { "牛牛", "牛合" },
        };

        /// <summary>
        /// 计算牛牛结果
        /// </summary>
        public List<string> CalculateNiuResult(List<string> code)
        {
            var resultArr = new List<string>();

            foreach (var item in combinations)
            {
                int niuSum = 0;
                foreach (var idx in item)
                {
                    if (idx < code.Count)
                    {
                        niuSum += int.Parse(code[idx]);
                    }
                }

                // Each qualifying group adds one label, so a hand can yield several labels, even
                // equal ones: for 3,7,5,2,8 both 3+5+2=10 and 7+5+8=20 qualify, leaving 7+8=15 and
                // 3+2=5, which gives 牛五 twice.
                if (niuSum % 10 == 0)
                {
                    var niuFlag = niuIndices.Except(item);
                    int otherSum = niuFlag.Select(i => code[i]).Sum(x => int.Parse(x));
                    resultArr.Add(niuResultMap[otherSum % 10]);
                }
            }

            // 没牛 is added only when no group qualified, so it never shares the list with other
            // labels.
            if (resultArr.Count == 0)
            {
                resultArr.Add("没牛");
            }

            return resultArr;
        }

        /// <summary>
        /// 计算牛牛大小单双
        /// </summary>
        public List<string> CalculateNiuBigSmall(List<string> code)
        {
            var niuResult = CalculateNiuResult(code);
            var resultArr = new List<string>();

            foreach (var niu in niuResult)
            {
                // Because 没牛 only appears alone, this break yields an empty list for a hand with
                // no 牛.
                if (niu.Equals("没牛")) break;

                // Each label adds a big/small entry and then a single/double entry, and duplicate
                // labels are kept.
                resultArr.Add(niuBigSmallMap[niu]);
                resultArr.Add(niuSingleDoubleMap[niu]);
            }

            return resultArr;
        }

        /// <summary>
        /// 计算牛牛双面盘口
        /// </summary>
        public List<string> CalculateNiuDoubleFaced(List<string> code)
        {
            var niuResult = CalculateNiuResult(code);
            var resultArr = new List<string>();

            foreach (var niu in niuResult)
            {
                if (niu.Equals("没牛")) break;

                resultArr.Add(niuBigSmallMap[niu]);
                resultArr.Add(niuSingleDoubleMap[niu]);
                resultArr.Add(niuOddEvenMap[niu]);
            }

            return resultArr;
        }

        /// <summary>
        /// 计算牛牛梭哈
        /// </summary>
        public List<string> CalculateNiuShowHand(List<string> code)
        {
            var resultArr = new List<string>();
            var hashSet = new HashSet<string>();

            foreach (var item in code)
            {
                hashSet.Add(item);
            }

            // An empty list, or more than five distinct values, matches no case and returns an
            // empty list.
            switch (hashSet.Count)
            {
                case 1:
                    resultArr.Add("五条");
                    break;
                case 2:
                    // Two distinct values split as 4+1 or 3+2, so a value seen four times means 炸弹
                    // and otherwise the hand is 葫芦.
                    if (hashSet.Any(x => code.Count(y => y.Equals(x)) == 4))
                        resultArr.Add("炸弹");
                    else
                        resultArr.Add("葫芦");
                    break;
                case 3:
                    if (hashSet.Any(x => code.Count(y => y.Equals(x)) == 3))
                        resultArr.Add("三条");
                    else
                        resultArr.Add("两对");
                    break;
                case 4:
                    resultArr.Add("单对");
                    break;
                case 5:
                    // Straights are stored as sorted five-digit strings, including wrap-around
                    // runs such as 0,6,7,8,9; a match needs every entry to be a single digit.
                    var codeSss = new List<string> { "01234", "12345", "23456", "34567", "45678", "56789", "06789", "01789", "01289", "01239" };
                    // Sorts numerically into a new list assigned to the parameter, so the caller's
                    // list keeps its order; for example 9,0,1,2,8 joins to "01289", which is a
                    // listed straight.
                    code = code.OrderBy(x => int.Parse(x)).ToList();
                    if (codeSss.Contains(string.Join("", code)))
                        resultArr.Add("顺子");
                    else
                        resultArr.Add("散号");
                    break;
            }

            return resultArr;
        }
    }
}

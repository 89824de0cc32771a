/*
 * Expands a multi-position shared bet plan into one SCPlan per covered position group, using a
 * static table keyed by the main play text. Callers can test a plan first with IsMultiPosition or
 * IsMultiPositionPlayType, then call Expand. Expand clones the original through ShallowClone and
 * renames PlayType, PlayName and FNName from each table row. It takes RXWZ from the row's override
 * or from the play template, and it resets the result fields. GetSubPlayNames and
 * GetSubPlayNumberOfDigits read the same table to report sub-play names and position lists without
 * building plans. The table and the type set are private static state that every method here only
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    /// <summary>
    /// 多位一彩玩法 → 子玩法共注 展开器
    ///
    /// 多位一彩（多位共用一注）：
    ///   - 同一注号码分别验证多个位置（前三、中三、后三 / 前四、后四 / 前二、后二）
    ///   - 每个子位置展开为一个独立的子玩法单子
    ///   - 子单子的 PlayType+PlayName 显式记录完整子玩法名
    /// </summary>
    public static class MultiPositionExpander
    {
        /// <summary>单个子玩法的文字版与位置偏移</summary>
        private struct SubPlanSpec
        {
            /// <summary>
            /// For 和值 rows this is the shared 任三 or 任二 type rather than a position name, so the
            /// position comes from RxwzOverride and Suffix instead.
            /// </summary>
            public string PlayType;        // 子玩法类型
            public string PlayName;        // 子玩法名称
            /// <summary>
            /// Appended to the original FNName. For 和值 rows it is the only part of the sub-plan's
            /// identity that tells the positions apart, because PlayType and PlayName are the same
            /// in every row.
            /// </summary>
            public string Suffix;          // FNName 后缀
            /// <summary>
            /// Holds 0-based positions, e.g. {1,2,3} for the middle three. The table's list
            /// instances live for the whole program, which is why Expand and
            /// GetSubPlayNumberOfDigits copy them before handing them out.
            /// </summary>
            public List<int> RxwzOverride; // 选位覆盖：null = 不覆盖

            /// <summary>
            /// Leaves RxwzOverride null, which tells Expand to load positions from the play
            /// template and tells GetSubPlayNumberOfDigits to reuse the caller's list.
            /// </summary>
            public SubPlanSpec(string playType, string playName, string suffix)
            {
                PlayType = playType;
                PlayName = playName;
                Suffix = suffix;
                RxwzOverride = null;
            }

            /// <summary>
            /// In the table this form is used only for the 直选和值 and 组选和值 rows.
            /// </summary>
            public SubPlanSpec(string playType, string playName, string suffix, List<int> rxwzOverride)
            {
                PlayType = playType;
                PlayName = playName;
                Suffix = suffix;
                RxwzOverride = rxwzOverride;
            }
        }

        // 多位一彩玩法表：主玩法文字 → 子玩法列表
        private static readonly Dictionary<string, SubPlanSpec[]> Table = new Dictionary<string, SubPlanSpec[]>
        {
            // ---------------------------------------------------------------
            // A. 前后四星子玩法复制
            // ---------------------------------------------------------------
            {
                "前后四星直选直选复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "直选复式", "_前四"),
                    new SubPlanSpec("后四", "直选复式", "_后四"),
                }
            },
            {
                "前后四星直选直选单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "直选单式", "_前四"),
                    new SubPlanSpec("后四", "直选单式", "_后四"),
                }
            },
            {
                "前后四星组选组选24",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "组选24", "_前四"),
                    new SubPlanSpec("后四", "组选24", "_后四"),
                }
            },
            {
                "前后四星组选组选12",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "组选12", "_前四"),
                    new SubPlanSpec("后四", "组选12", "_后四"),
                }
            },
            {
                "前后四星组选组选6",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "组选6", "_前四"),
                    new SubPlanSpec("后四", "组选6", "_后四"),
                }
            },
            {
                "前后四星组选组选4",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "组选4", "_前四"),
                    new SubPlanSpec("后四", "组选4", "_后四"),
                }
            },

            // ---------------------------------------------------------------
            // B. 前中后三星子玩法复制
            // ---------------------------------------------------------------
            {
                "前中后三星直选直选复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选复式", "_前三"),
                    new SubPlanSpec("中三", "直选复式", "_中三"),
                    new SubPlanSpec("后三", "直选复式", "_后三"),
                }
            },
            {
                "前中后三星直选直选单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选单式", "_前三"),
                    new SubPlanSpec("中三", "直选单式", "_中三"),
                    new SubPlanSpec("后三", "直选单式", "_后三"),
                }
            },
            {
                "前中后三星直选直选和值",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("任三", "直选和值", "_前三", new List<int>{0,1,2}),
                    new SubPlanSpec("任三", "直选和值", "_中三", new List<int>{1,2,3}),
                    new SubPlanSpec("任三", "直选和值", "_后三", new List<int>{2,3,4}),
                }
            },
            {
                "前中后三星组选组三复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组三复式", "_前三"),
                    new SubPlanSpec("中三", "组三复式", "_中三"),
                    new SubPlanSpec("后三", "组三复式", "_后三"),
                }
            },
            {
                "前中后三星组选组三单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组三单式", "_前三"),
                    new SubPlanSpec("中三", "组三单式", "_中三"),
                    new SubPlanSpec("后三", "组三单式", "_后三"),
                }
            },
            {
                "前中后三星组选组六复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组六复式", "_前三"),
                    new SubPlanSpec("中三", "组六复式", "_中三"),
                    new SubPlanSpec("后三", "组六复式", "_后三"),
                }
            },
            {
                "前中后三星组选组六单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组六单式", "_前三"),
                    new SubPlanSpec("中三", "组六单式", "_中三"),
                    new SubPlanSpec("后三", "组六单式", "_后三"),
                }
            },
            {
                "前中后三星组选混合组选",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "混合组选", "_前三"),
                    new SubPlanSpec("中三", "混合组选", "_中三"),
                    new SubPlanSpec("后三", "混合组选", "_后三"),
                }
            },
            {
                "前中后三星组选组选和值",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("任三", "组选和值", "_前三", new List<int>{0,1,2}),
                    new SubPlanSpec("任三", "组选和值", "_中三", new List<int>{1,2,3}),
                    new SubPlanSpec("任三", "组选和值", "_后三", new List<int>{2,3,4}),
                }
            },
            {
                "前中后三星组选组选包胆",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组选包胆", "_前三"),
                    new SubPlanSpec("中三", "组选包胆", "_中三"),
                    new SubPlanSpec("后三", "组选包胆", "_后三"),
                }
            },

            // ---------------------------------------------------------------
            // C. 前后三星子玩法复制
            // ---------------------------------------------------------------
            {
                "前后三星直选直选复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选复式", "_前三"),
                    new SubPlanSpec("后三", "直选复式", "_后三"),
                }
            },
            {
                "前后三星直选直选单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选单式", "_前三"),
                    new SubPlanSpec("后三", "直选单式", "_后三"),
                }
            },
            {
                "前后三星直选直选和值",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("任三", "直选和值", "_前三", new List<int>{0,1,2}),
                    new SubPlanSpec("任三", "直选和值", "_后三", new List<int>{2,3,4}),
                }
            },
            {
                "前后三星组选组三复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组三复式", "_前三"),
                    new SubPlanSpec("后三", "组三复式", "_后三"),
                }
            },
            {
                "前后三星组选组三单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组三单式", "_前三"),
                    new SubPlanSpec("后三", "组三单式", "_后三"),
                }
            },
            {
                "前后三星组选组六复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组六复式", "_前三"),
                    new SubPlanSpec("后三", "组六复式", "_后三"),
                }
            },
            {
                "前后三星组选组六单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组六单式", "_前三"),
                    new SubPlanSpec("后三", "组六单式", "_后三"),
                }
            },
            {
                "前后三星组选混合组选",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "混合组选", "_前三"),
                    new SubPlanSpec("后三", "混合组选", "_后三"),
                }
            },
            {
                "前后三星组选组选和值",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("任三", "组选和值", "_前三", new List<int>{0,1,2}),
                    new SubPlanSpec("任三", "组选和值", "_后三", new List<int>{2,3,4}),
                }
            },
            {
                "前后三星组选组选包胆",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "组选包胆", "_前三"),
                    new SubPlanSpec("后三", "组选包胆", "_后三"),
                }
            },

            // ---------------------------------------------------------------
            // D. 前后二子玩法复制
            // ---------------------------------------------------------------
            {
                "前后二直选直选复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前二", "直选复式", "_前二"),
                    new SubPlanSpec("后二", "直选复式", "_后二"),
                }
            },
            {
                "前后二直选直选单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前二", "直选单式", "_前二"),
                    new SubPlanSpec("后二", "直选单式", "_后二"),
                }
            },
            {
                "前后二直选直选和值",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("任二", "直选和值", "_前二", new List<int>{0,1}),
                    new SubPlanSpec("任二", "直选和值", "_后二", new List<int>{3,4}),
                }
            },
            {
                "前后二组选组选复式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前二", "组选复式", "_前二"),
                    new SubPlanSpec("后二", "组选复式", "_后二"),
                }
            },
            {
                "前后二组选组选单式",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前二", "组选单式", "_前二"),
                    new SubPlanSpec("后二", "组选单式", "_后二"),
                }
            },
            {
                "前后二组选组选和值",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("任二", "组选和值", "_前二", new List<int>{0,1}),
                    new SubPlanSpec("任二", "组选和值", "_后二", new List<int>{3,4}),
                }
            },
            {
                "前后二组选组选包胆",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前二", "组选包胆", "_前二"),
                    new SubPlanSpec("后二", "组选包胆", "_后二"),
                }
            },

            // ---------------------------------------------------------------
            // E. 跨度 / 组合 / 和值尾数 / 特殊号
            // ---------------------------------------------------------------
            {
                "前后二直选直选跨度",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前二", "直选跨度", "_前二"),
                    new SubPlanSpec("后二", "直选跨度", "_后二"),
                }
            },
            {
                "前后三星直选三星跨度",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选跨度", "_前三"),
                    new SubPlanSpec("后三", "直选跨度", "_后三"),
                }
            },
            {
                "前中后三星直选三星跨度",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选跨度", "_前三"),
                    new SubPlanSpec("中三", "直选跨度", "_中三"),
                    new SubPlanSpec("后三", "直选跨度", "_后三"),
                }
            },
            {
                "前后四星直选四星组合",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前四", "直选组合", "_前四"),
                    new SubPlanSpec("后四", "直选组合", "_后四"),
                }
            },
            {
                "前后三星直选三星组合",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选组合", "_前三"),
                    new SubPlanSpec("后三", "直选组合", "_后三"),
                }
            },
            {
                "前中后三星直选三星组合",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "直选组合", "_前三"),
                    new SubPlanSpec("中三", "直选组合", "_中三"),
                    new SubPlanSpec("后三", "直选组合", "_后三"),
                }
            },
            {
                "前后三星其它和值尾数",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "和值尾数", "_前三"),
                    new SubPlanSpec("后三", "和值尾数", "_后三"),
                }
            },
            {
                "前中后三星其它和值尾数",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "和值尾数", "_前三"),
                    new SubPlanSpec("中三", "和值尾数", "_中三"),
                    new SubPlanSpec("后三", "和值尾数", "_后三"),
                }
            },
            {
                "前后三星其它特殊号",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "特殊号", "_前三"),
                    new SubPlanSpec("后三", "特殊号", "_后三"),
                }
            },
            {
                "前中后三星其它特殊号",
                new SubPlanSpec[]
                {
                    new SubPlanSpec("前三", "特殊号", "_前三"),
                    new SubPlanSpec("中三", "特殊号", "_中三"),
                    new SubPlanSpec("后三", "特殊号", "_后三"),
                }
            },
        };

        // 多位一彩主 PlayType 集合
        private static readonly HashSet<string> MultiPositionPlayTypes = new HashSet<string>
        {
            "前后四星直选",
            "前后四星组选",
            "前中后三星直选",
            "前中后三星组选",
            "前后三星直选",
            "前后三星组选",
            "前后二直选",
            "前后二组选",
            "前后三星其它",
            "前中后三星其它",
        };

        // ===================================================================
        // public API
        // ===================================================================

        /// <summary>
        /// 判断 PlayType 是否为「多位一彩」共注玩法
        /// </summary>
        public static bool IsMultiPositionPlayType(string playType)
        {
            // Null or empty text never counts as a multi-position type.
            if (string.IsNullOrEmpty(playType))
                return false;
            // The set holds main PlayType prefixes such as 前后二直选, and every Table key starts with
            // one of them. The two lookups are independent, so a match here does not prove that a
            // particular Play text is a Table key.
            return MultiPositionPlayTypes.Contains(playType);
        }

        /// <summary>判断主玩法「文字」是否在表里（如「前后四星直选直选复式」）</summary>
        public static bool IsMultiPosition(string play)
        {
            // Exact ordinal match against Table keys such as 前后二组选组选包胆. The null check must come
            // first because Dictionary.ContainsKey throws on a null key.
            return !string.IsNullOrEmpty(play) && Table.ContainsKey(play);
        }

        /// <summary>判断 SCPlan 是否需要展开（主玩法 Play 属于多位一彩）</summary>
        public static bool IsMultiPosition(SCPlan plan)
        {
            // Tests Play, not PlayType. A plan whose PlayType is in the multi-position set, but
            // whose Play text is not a Table key, is reported as not expandable.
            return plan != null && IsMultiPosition(plan.Play);
        }

        /// <summary>获取玩法主文字对应的所有子玩法文字（PlayType+PlayName 拼接版）</summary>
        public static List<string> GetSubPlayNames(string play)
        {
            // An unknown or null play returns this empty list rather than null, so callers can
            // iterate the result without checking it.
            var ret = new List<string>();
            // The ?? "" keeps TryGetValue from throwing ArgumentNullException on a null play.
            if (!Table.TryGetValue(play ?? "", out SubPlanSpec[] specs))
                return ret;
            // Row order is kept: 前后二直选直选复式 gives [前二直选复式, 后二直选复式]. For 和值 rows the names repeat,
            // so 前后三星直选直选和值 gives 任三直选和值 twice.
            foreach (var s in specs)
                ret.Add(s.PlayType + s.PlayName);
            return ret;
        }

        /// <summary>
        /// 按子玩法获取 numberOfDigits（选位列表，已经是 0-based 的"位序"）
        /// RxwzOverride==null 时沿用主玩法的 RXWZ；否则返回子玩法共用位数。
        /// </summary>
        public static List<List<int>> GetSubPlayNumberOfDigits(string play, List<int> outerRxwz)
        {
            // Returns an empty list for an unknown or null play, the same as GetSubPlayNames.
            var ret = new List<List<int>>();
            if (!Table.TryGetValue(play ?? "", out SubPlanSpec[] specs))
                return ret;
            // Produces one entry per row in the same order as GetSubPlayNames, so the two results
            // line up by index.
            foreach (var spec in specs)
            {
                // Override rows get a fresh copy, so a caller that edits the returned list cannot
                // change the static table.
                if (spec.RxwzOverride != null)
                {
                    // 使用新的 RXWZ
                    ret.Add(new List<int>(spec.RxwzOverride));
                }
                else
                {
                    // 使用外层的 RXWZ
                    ret.Add(outerRxwz);
                }
            }
            // Every row without an override holds the same outerRxwz instance, so changing one of
            // those entries changes the others and the caller's list. A null outerRxwz gives null
            // entries. Unlike Expand, this method never consults the play template.
            return ret;
        }

        /// <summary>
        /// 核心展开接口：
        /// 按表项生成子玩法 SCPlan，共用 NumberList。
        ///   - 克隆原 plan 的基础字段
        ///   - PlayType/PlayName 改为子玩法名
        ///   - FNName 加 Suffix 区分子玩法
        ///   - RXWZ 按 RxwzOverride 覆盖（null 则按子玩法模板加载）
        /// </summary>
        public static List<SCPlan> Expand(SCPlan original)
        {
            var ret = new List<SCPlan>();
            // A null plan, or a Play that is not a Table key, yields an empty list rather than a
            // list holding the original, so callers must handle the empty case themselves.
            if (original == null)
                return ret;
            // The ?? "" avoids the ArgumentNullException that TryGetValue would throw on a null
            // Play.
            if (!Table.TryGetValue(original.Play ?? "", out SubPlanSpec[] specs))
                return ret;

            // Each row yields exactly one sub-plan, in table order: two for the 前后 rows and three
            // for the 前中后 rows.
            foreach (var spec in specs)
            {
                // Every field starts as a copy of the original's. Reference-typed fields still
                // point at the original's objects unless they are replaced below.
                var sub = ShallowClone(original);
                // PlayType and PlayName together are the key for the template lookup in the
                // non-override branch, so they must be set before it.
                sub.PlayType = spec.PlayType;
                sub.PlayName = spec.PlayName;
                // 用 Suffix 区分子玩法
                sub.FNName = original.FNName + spec.Suffix;

                // FNName X under 前中后三星组选组六复式 becomes X_前三, X_中三 and X_后三, which keeps sibling
                // sub-plans distinct. A null FNName becomes just the suffix, because string
                // concatenation treats null as empty.
                if (spec.RxwzOverride != null)
                {
                    // 使用新的 RXWZ
                    sub.RXWZ = new List<int>(spec.RxwzOverride);
                }
                else
                {
                    // RxwzOverride 为 null，从模板加载子玩法自己的 RXWZ 定义
                    var playBase = PlayRuleHelper.GetPlayDefByPlayName(spec.PlayType, spec.PlayName);
                    // If the template is missing, or its IndexList is null or empty, the sub-plan
                    // keeps the cloned RXWZ, which the shallow clone shares with the original.
                    if (playBase != null && playBase.IndexList != null && playBase.IndexList.Count > 0)
                    {
                        // IndexList 是 1-based 的位序，需要转为 0-based
                        List<int> newRxwz = new List<int>();
                        // Positions keep the template's order.
                        foreach (var idx in playBase.IndexList)
                        {
                            // Example: a template IndexList of [3,4,5] becomes RXWZ [2,3,4].
                            newRxwz.Add(idx - 1);
                        }
                        // A new list is assigned, so the template's own IndexList is left
                        // untouched.
                        sub.RXWZ = newRxwz;
                    }
                    // 找不到模板时保持克隆的原始 RXWZ
                }

                // 展开后的子玩法需要重新进入开奖判定：复位结果字段
                sub.IsWin = false;
                // The clone copied these flags from the original, which may already be settled.
                // Clearing them makes each sub-plan look unjudged.
                sub.IsCancel = false;
                sub.IsWait = false;
                sub.IsNoOpen = false;
                // The gain copied from the original is dropped, so each sub-plan starts with none.
                sub.Gain = 0;
                // Takes the value from the clone's own WaitLottery member after cloning, so it
                // matches whatever the original carried in that member.
                sub.State = sub.WaitLottery;

                // 共用 NumberList
                if (original.NumberList != null)
                    sub.NumberList = new List<string>(original.NumberList);

                // The code above gives each sub-plan its own copy of NumberList with the same
                // entries, so the same numbers are checked at each position. Edits to one
                // sub-plan's list never reach its siblings or the original. If the original list
                // is null, the sub-plan keeps null.
                ret.Add(sub);
            }

            // The original plan is neither modified nor included in the result, so callers that
            // need it must keep it separately.
            return ret;
        }

        // ===================================================================
        // internal
        // ===================================================================

        /// <summary>浅复制 SCPlan</summary>
        private static SCPlan ShallowClone(SCPlan src)
        {
            // MemberwiseClone is protected on object, so reflection is used to call it from
            // outside SCPlan. NonPublic | Instance finds the inherited method. The lookup runs
            // again on every call.
            MethodInfo memberwiseClone = typeof(SCPlan)
                .GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
            // The copy has the runtime type of src and is created without running a constructor,
            // so no initialization code in SCPlan runs for sub-plans.
            return (SCPlan)memberwiseClone.Invoke(src, null);
        }
    }
}

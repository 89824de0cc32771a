using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    // Play-name tests and number formatting the platform adapters call.
    public static partial class Class1
    {
        /// <summary>The forms a 特殊号 play bets on, in the platform's order.</summary>
        public static readonly List<string> SpecialNumberForms = new List<string> { "豹子", "顺子", "对子" };

        /// <summary>The PK10 定位胆 play over all ranks (one number list per rank).</summary>
        public static bool smethod_265(string pPlay)
        {
            return pPlay == "定位胆定位胆";
        }
    }
}

/*
 * Maps a platform code to a fixed profile made of a framework family and three boolean switches,
 * plus further flags worked out from the family or the code. A static array holds the entries, and
 * a dictionary built from it when the type initializes serves lookups through Get. Current looks
 * up AppInfo.Biaoshi on every read. A null or unknown code gets a new default profile instead of
 * an error.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// 按平台代码 (AppInfo.Biaoshi) 查询的平台差异配置表.
    /// </summary>
    public sealed class PlatformProfile
    {
        /// <summary>平台代码 (== AppInfo.Biaoshi)</summary>
        public string Code;

        /// <summary>
        /// 框架族: PRIVODOR / DDYL / VELTERIX / DZYL / FDYL.
        /// </summary>
        public string Family;

        /// <summary>
        /// 原子开关: 该平台的中奖单位锁定为"元".
        /// </summary>
        public bool LockUnitToYuan;

        /// <summary>
        /// 原子开关: 该平台是否使用 Google Authenticator (2FA).
        /// </summary>
        public bool NeedGoogleAuth;

        /// <summary>
        /// 原子开关: 该平台的开奖间隔是否走"极速".
        /// </summary>
        public bool FastOpenInterval;

        /// <summary>
        /// True only for the DDYL family; for example Get("FENLAREX") gives family DDYL, so this is
        /// true.
        /// </summary>
        public bool IsSortNum => Family == "DDYL";

        /// <summary>
        /// These checks test Code directly, so they also hold for codes with no table entry:
        /// Get("TMYL") falls back to a default profile with Code "TMYL", and this is still true.
        /// </summary>
        public bool HeZhiUsesCodeCount => Family == "FDYL" || Family == "DDYL"
                                          || Code == "TMYL" || Code == "ZALLELOR" || Code == "LLYL" || Code == "OBVONO"
                                          || Code == "SYTANIX" || Code == "YDYL" || Code == "TDYL" || Code == "EVVOFEN";

        /// <summary>
        /// YDYL is true here through its code even though its family is PRIVODOR.
        /// </summary>
        public bool HeZhiPerSumOdds => Family == "DDYL" || Family == "FDYL" || Code == "OBVONO" || Code == "SYTANIX"
                                       || Code == "YDYL" || Code == "TDYL" || Code == "EVVOFEN";

        /// <summary>
        /// Covers the same five codes as KrPerYuanScale, which are the PRIVODOR entries that have
        /// LockUnitToYuan set.
        /// </summary>
        public bool ChessMixPrizeUnitMinus1 => Code == "TDYL" || Code == "YDYL" || Code == "EVVOFEN" || Code == "OBVONO" || Code == "SYTANIX";

        public bool KrPerYuanScale => Code == "OBVONO" || Code == "SYTANIX" || Code == "YDYL" || Code == "EVVOFEN" || Code == "TDYL";

        /// <summary>
        /// 各平台按其框架族+差异开关编码. 开关缺省均 false, 仅在该平台真有该差异时置 true.
        /// </summary>
        private static readonly PlatformProfile[] All = new[]
        {
            // ---- PRIVODOR ----
            P("SHYL", "PRIVODOR", false, false, false),
            P("TALDATIA", "PRIVODOR", false, false, false),
            P("MIVIDOR", "PRIVODOR", false, false, false),
            P("ZALRIVIO", "PRIVODOR", false, false, false),
            P("NORRIREX", "PRIVODOR", false, false, false),
            P("EVVOFEN", "PRIVODOR", true, false, false),
            P("OBVONO", "PRIVODOR", true, false, false),
            P("YDYL", "PRIVODOR", true, false, true),
            P("SYTANIX", "PRIVODOR", true, false, false),
            P("TDYL", "PRIVODOR", true, false, true),
            // ---- DDYL ----
            P("FENRIFEN", "DDYL", false, true, false),
            P("PRILENOR", "DDYL", false, true, false),
            P("OLYL", "DDYL", false, true, false),
            P("FENNOFEN", "DDYL", false, true, false),
            P("FENLAREX", "DDYL", false, true, true),
            P("JALLAVIK", "DDYL", false, false, false),
            // ---- VELTERIX ----
            P("NORVATOR", "VELTERIX", false, false, false),
            P("VALVOLIA", "VELTERIX", false, false, false),
            // ---- DZYL ----
            P("TORDALIX", "DZYL", false, false, true),
            // ---- FDYL ----
            P("LORNETIX", "FDYL", false, true, false),
        };

        /// <summary>
        /// This must stay below All, because static fields initialize in text order and BuildIndex
        /// would otherwise read a null array.
        /// </summary>
        private static readonly Dictionary<string, PlatformProfile> ByCode = BuildIndex();

        /// <summary>
        /// The arguments are positional: code, family, then LockUnitToYuan, NeedGoogleAuth and
        /// FastOpenInterval.
        /// </summary>
        private static PlatformProfile P(string code, string fam, bool lockYuan, bool google, bool fast)
            => new PlatformProfile { Code = code, Family = fam, LockUnitToYuan = lockYuan, NeedGoogleAuth = google, FastOpenInterval = fast };

        private static Dictionary<string, PlatformProfile> BuildIndex()
        {
            var d = new Dictionary<string, PlatformProfile>();
            // The indexer overwrites, so a repeated code keeps its last entry and does not throw.
            foreach (var x in All) d[x.Code] = x;
            return d;
        }

        public static PlatformProfile Get(string biaoshi)
        {
            // The null check is needed because TryGetValue throws on a null key.
            if (biaoshi != null && ByCode.TryGetValue(biaoshi, out var p)) return p;
            // Each miss builds a new instance with an empty family and all switches false; a null
            // code is stored as an empty string.
            return new PlatformProfile { Code = biaoshi ?? "", Family = "", LockUnitToYuan = false, NeedGoogleAuth = false, FastOpenInterval = false };
        }

        /// <summary>
        /// Reads AppInfo.Biaoshi on every access, so it follows any change to that value.
        /// </summary>
        public static PlatformProfile Current => Get(AppInfo.Biaoshi);

        /// <summary>枚举配置表中的全部平台.</summary>
        public static IEnumerable<PlatformProfile> Enumerate() => All;
    }
}

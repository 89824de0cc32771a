/*
 * Static lookup tables that turn a play-name string into a code string, with one dictionary per
 * lottery family. XBLotteryIDMap picks the right table for an IntelligentPlanning LotteryGroup, so
 * a caller first indexes it with a group and then indexes the returned table with a play name. The
 * same play name can appear in more than one table with different codes, so the group must be
 * resolved first. The file also holds two Json.NET-mapped classes for a captcha response:
 * XB2CaptchaReturn carries a success flag, an error code and a message, and nests an
 * XB2ReturnItems with an id and a token.
 */
using System.Collections.Generic;

namespace XB2
{
    public static class XB2GameIDDic
    {
        /// <summary>
        /// Keys must match exactly, because the default comparer is ordinal and case-sensitive. The
        /// collection initializer calls Add, so a repeated key throws when the class is first used,
        /// and every map becomes unusable. The five 定位胆 position names share one code, so the value
        /// alone does not tell which position was picked. Some keys, such as 不定位后四一码 and 棋牌牛牛, hold
        /// an empty string; they still exist, so TryGetValue succeeds and returns "".
        /// </summary>
        public static readonly Dictionary<string, string> PlaySSCIDMap = new Dictionary<string, string>
        {
            // 时时彩

            { "前三直选单式", "ssc3x11100ixds" },
{ "前三直选复式", "ssc3x11100ixfs" },
{ "前三组三单式", "ssc3x11100u3ds" },
{ "前三组三复式", "ssc3x11100u3fs" },
{ "前三组六单式", "ssc3x11100u6ds" },
{ "前三组六复式", "ssc3x11100u6fs" },
{ "前三混合组选", "ssc3x11100uxhh" },
{ "前三组选包胆", "ssc3x11100uxbd" },
{ "后三直选单式", "ssc3x00111ixds" },
{ "后三直选复式", "ssc3x00111ixfs" },
{ "后三组三单式", "ssc3x00111u3ds" },
{ "后三组三复式", "ssc3x00111u3fs" },
{ "后三组六单式", "ssc3x00111u6ds" },
{ "后三组六复式", "ssc3x00111u6fs" },
{ "后三混合组选", "ssc3x00111uxhh" },
{ "后三组选包胆", "ssc3x00111uxbd" },
{ "中三直选单式", "ssc3x01110ixds" },
{ "中三直选复式", "ssc3x01110ixfs" },
{ "中三组三单式", "ssc3x01110u3ds" },
{ "中三组三复式", "ssc3x01110u3fs" },
{ "中三组六单式", "ssc3x01110u6ds" },
{ "中三组六复式", "ssc3x01110u6fs" },
{ "中三混合组选", "ssc3x01110uxhh" },
{ "中三组选包胆", "ssc3x01110uxbd" },
{ "前二直选单式", "ssc2x11000ixds" },
{ "前二直选复式", "ssc2x11000ixfs" },
{ "前二组选单式", "ssc2x11000uxds" },
{ "前二组选复式", "ssc2x11000uxfs" },
{ "前二组选包胆", "ssc2x11000uxbd" },
{ "后二直选单式", "ssc2x00011ixds" },
{ "后二直选复式", "ssc2x00011ixfs" },
{ "后二组选单式", "ssc2x00011uxds" },
{ "后二组选复式", "ssc2x00011uxfs" },
{ "后二组选包胆", "ssc2x00011uxbd" },
{ "定位胆万位", "ssc1xdwd" },
{ "定位胆千位", "ssc1xdwd" },
{ "定位胆百位", "ssc1xdwd" },
{ "定位胆十位", "ssc1xdwd" },
{ "定位胆个位", "ssc1xdwd" },
{ "前四直选单式", "ssc4x11110ixds" },
{ "前四直选复式", "ssc4x11110ixfs" },
{ "前四组选4", "ssc4x11110ux4" },
{ "前四组选6", "ssc4x11110ux6" },
{ "前四组选12", "ssc4x11110ux12" },
{ "前四组选24", "ssc4x11110ux24" },
{ "后四直选单式", "ssc4x01111ixds" },
{ "后四直选复式", "ssc4x01111ixfs" },
{ "后四组选4", "ssc4x01111ux4" },
{ "后四组选6", "ssc4x01111ux6" },
{ "后四组选12", "ssc4x01111ux12" },
{ "后四组选24", "ssc4x01111ux24" },
{ "五星直选单式", "ssc5x11111ixds" },
{ "五星直选复式", "ssc5x11111ixfs" },
{ "五星组选60", "ssc5x11111ux60" },
{ "五星组选120", "ssc5x11111ux120" },
{ "新龙虎万千", "sscqw2wqnewlh" },
{ "新龙虎万百", "sscqw2wbnewlh" },
{ "新龙虎万十", "sscqw2wsnewlh" },
{ "新龙虎万个", "sscqw2wgnewlh" },
{ "新龙虎千百", "sscqw2qbnewlh" },
{ "新龙虎千十", "sscqw2qsnewlh" },
{ "新龙虎千个", "sscqw2qgnewlh" },
{ "新龙虎百十", "sscqw2bsnewlh" },
{ "新龙虎百个", "sscqw2bgnewlh" },
{ "新龙虎十个", "sscqw2sgnewlh" },
{ "龙虎万千", "sscqw2wqlh" },
{ "龙虎万百", "sscqw2wblh" },
{ "龙虎万十", "sscqw2wslh" },
{ "龙虎万个", "sscqw2wglh" },
{ "龙虎千百", "sscqw2qblh" },
{ "龙虎千十", "sscqw2qslh" },
{ "龙虎千个", "sscqw2qglh" },
{ "龙虎百十", "sscqw2bslh" },
{ "龙虎百个", "sscqw2bglh" },
{ "龙虎十个", "sscqw2sglh" },
{ "不定位后三一码", "ssc3x001111mbdw" },
{ "不定位后三二码", "ssc3x001112mbdw" },
{ "不定位前三一码", "ssc3x111001mbdw" },
{ "不定位前三二码", "ssc3x111002mbdw" },
{ "不定位中三一码", "ssc3x011101mbdw" },
{ "不定位中三二码", "ssc3x011102mbdw" },
{ "不定位后四一码", "" },
{ "不定位后四二码", "" },
{ "不定位前四一码", "" },
{ "不定位前四二码", "" },
{ "不定位五星一码", "ssc5x111111mbdw" },
{ "不定位五星二码", "ssc5x111112mbdw" },
{ "不定位五星三码", "ssc5x111113mbdw" },
{ "任二直选单式", "ssc2rixds" },
{ "任二直选复式", "ssc2rixfs" },
{ "任二组选单式", "ssc2ruxds" },
{ "任二组选复式", "ssc2ruxfs" },
{ "任二直选和值", "ssc2rixhz" },
{ "任二组选和值", "ssc2ruxhz" },
{ "任三直选单式", "ssc3rixds" },
{ "任三直选复式", "ssc3rixfs" },
{ "任三组三单式", "ssc3ru3ds" },
{ "任三组三复式", "ssc3ru3fs" },
{ "任三组六单式", "ssc3ru6ds" },
{ "任三组六复式", "ssc3ru6fs" },
{ "任三混合组选", "ssc3ruxhh" },
{ "任三直选和值", "ssc3rixhz" },
{ "任三组选和值", "ssc3ruxhz" },
{ "任四直选单式", "ssc4rixds" },
{ "任四直选复式", "ssc4rixfs" },
{ "任四组选4", "ssc4rux4" },
{ "任四组选6", "ssc4rux6" },
{ "任四组选12", "ssc4rux12" },
{ "任四组选24", "ssc4rux24" },
{ "趣味一帆风顺", "sscqw1yffs" },
{ "趣味好事成双", "sscqw2hscs" },
{ "大小单双前二大小单双", "ssc2x11000dxds" },
{ "大小单双后二大小单双", "ssc2x00011dxds" },
            { "棋牌牛牛", "" },
        };

        /// <summary>
        /// All eleven 定位胆 keys share a single code, so the position is not reflected in the value.
        /// </summary>
        public static readonly Dictionary<string, string> PlayPK10IDMap = new Dictionary<string, string>
        {
{ "定位胆定位胆", "pk10dwd" },
{ "定位胆冠军", "pk10dwd" },
{ "定位胆亚军", "pk10dwd" },
{ "定位胆第三名", "pk10dwd" },
{ "定位胆第四名", "pk10dwd" },
{ "定位胆第五名", "pk10dwd" },
{ "定位胆第六名", "pk10dwd" },
{ "定位胆第七名", "pk10dwd" },
{ "定位胆第八名", "pk10dwd" },
{ "定位胆第九名", "pk10dwd" },
{ "定位胆第十名", "pk10dwd" },
{ "猜冠军猜冠军", "pk10q1ixfs" },
{ "猜前二复式", "pk10q2ixfs" },
{ "猜前二单式", "pk10q2ixds" },
{ "猜前二和值", "pk10q2hz" },
{ "猜前三复式", "pk10q3ixfs" },
{ "猜前三单式", "pk10q3ixds" },
{ "猜前三和值", "pk10q3hz" },
{ "猜前四复式", "pk10q4ixfs" },
{ "猜前四单式", "pk10q4ixds" },
{ "猜前五复式", "pk10q5ixfs" },
{ "猜前五单式", "pk10q5ixds" },
        };

        /// <summary>
        /// The six 定位胆 keys share one code. 定位胆定位胆 and 前三直选单式 are also keys in other tables, where
        /// they map to different values.
        /// </summary>
        public static readonly Dictionary<string, string> Play11x5IDMap = new Dictionary<string, string>
        {
            // 十一选五 syxw

{ "定位胆定位胆", "syxw1xdwd" },
{ "定位胆第一位", "syxw1xdwd" },
{ "定位胆第二位", "syxw1xdwd" },
{ "定位胆第三位", "syxw1xdwd" },
{ "定位胆第四位", "syxw1xdwd" },
{ "定位胆第五位", "syxw1xdwd" },
{ "前三直选单式", "syxwq3mixds" },
{ "前二直选单式", "syxwq2mixds" },
{ "任选复式一中一", "syxwrxfs1z1" },
{ "任选复式二中二", "syxwrxfs2z2" },
{ "任选复式三中三", "syxwrxfs3z3" },
{ "任选复式四中四", "syxwrxfs4z4" },
{ "任选复式五中五", "syxwrxfs5z5" },
{ "任选单式一中一", "syxwrxds1z1" },
{ "任选单式二中二", "syxwrxds2z2" },
{ "任选单式三中三", "syxwrxds3z3" },
{ "任选单式四中四", "syxwrxds4z4" },
{ "任选单式五中五", "syxwrxds5z5" },
        };

        /// <summary>
        /// Five of the twelve entries hold an empty string rather than being absent, so a
        /// successful lookup can still return "".
        /// </summary>
        public static readonly Dictionary<string, string> PlayK3IDMap = new Dictionary<string, string>
        {
{ "和值过关", "" },
{ "和值和值", "k33xhz" },
{ "三同号通选三同号通选", "" },
{ "三同号单选三同号单选", "k33thbz" },
{ "三不同号标准", "k33btbz" },
{ "三不同号胆拖", "k33btdt" },
{ "三连号通选三连号通选", "" },
{ "二同号复选二同号复选", "k32thfs" },
{ "二同号单选复式", "" },
{ "二不同号标准", "k32btbz" },
{ "二不同号胆拖", "k32btdt" },
{ "单号复选单号复选", "" }

        };

        /// <summary>
        /// Static initializers run in textual order, so the four tables above are already built
        /// when this map captures them; moving it above them would store nulls. The inner
        /// dictionaries are shared references: readonly only blocks reassigning the field, so a
        /// change made through either path shows in both. A group not listed here makes the indexer
        /// throw KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<IntelligentPlanning.ConfigurationStatus.LotteryGroup, Dictionary<string, string>> XBLotteryIDMap = new Dictionary<IntelligentPlanning.ConfigurationStatus.LotteryGroup, Dictionary<string, string>>
        {
            { IntelligentPlanning.ConfigurationStatus.LotteryGroup.GPSSC, PlaySSCIDMap },
            { IntelligentPlanning.ConfigurationStatus.LotteryGroup.GP11X5, Play11x5IDMap },
            { IntelligentPlanning.ConfigurationStatus.LotteryGroup.GPPK10, PlayPK10IDMap },
            { IntelligentPlanning.ConfigurationStatus.LotteryGroup.GP3D, PlayK3IDMap },
        };
    }

    /// <summary>
    /// The JsonProperty names map the camelCase JSON fields. A field absent from the response keeps
    /// its default (false, 0 or null), so check Success and a non-null Items before reading Token.
    /// </summary>
    public class XB2CaptchaReturn
    {

        [Newtonsoft.Json.JsonProperty("success")]
        public bool Success
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty("errorCode")]
        public int ErrorCode
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty("errorMessage")]
        public string ErrorMessage
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty("items")]
        public XB2ReturnItems Items
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The payload nested under "items" in a captcha response, holding the returned id and token as
    /// strings.
    /// </summary>
    public class XB2ReturnItems
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty("token")]
        public string Token
        {
            get;
            set;
        }
    }
}

/*
 * Request and reply shapes for a GraphQL-style API, filled or read as JSON, with no logic of their
 * own. Replies nest their payload under data and then User (CgEntranceRes, LotteryInfo), and
 * CaptchaResponseData adds a CaptchaData level. KrBetResult carries errors as a list of message
 * objects, and CgEntranceReq wraps the variables of one query.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    // JSON shapes of the PRIVODOR (KR, GraphQL) platform family.

    public class CaptchaDataInfo
    {
        public string captcha_id { get; set; }
        /// <summary>
        /// The captcha picture as base64 text, to be decoded into bytes before it is shown.
        /// </summary>
        public string captcha_base64_string { get; set; }
        public bool need_verify { get; set; }
    }

    public class CaptchaResponseData
    {
        public CaptchaDataInfo CaptchaData { get; set; }
    }

    public class Captcha
    {
        public CaptchaResponseData data { get; set; }
    }

    public class CgEntranceVariables
    {
        public string url_key { get; set; }
    }

    public class CgEntranceReq
    {
        /// <summary>
        /// Created up front, so a caller can set variables.url_key on a new request without a null
        /// check.
        /// </summary>
        public CgEntranceVariables variables { get; set; } = new CgEntranceVariables();
    }

    public class CgEntranceUser
    {
        public string thirdpart_entrance { get; set; }
    }

    public class CgEntranceData
    {
        public CgEntranceUser User { get; set; }
    }

    public class CgEntranceRes
    {
        public CgEntranceData data { get; set; }
    }

    public class KrError
    {
        public string message { get; set; }
    }

    public class KrBetResult
    {
        public List<KrError> errors { get; set; }
    }

    /// <summary>
    /// The lowercase class name equals the property name on LotteryGameBonus that holds a list of
    /// these.
    /// </summary>
    public class lottery_bonus_list
    {
        public double min_bonus { get; set; }
        public double max_bonus { get; set; }
        public string name { get; set; }
        public double original_bonus { get; set; }
    }

    public class LotteryGameBonus
    {
        public double user_percent { get; set; }
        public double user_percent_min { get; set; }
        public double user_max_bonus { get; set; }
        public double user_min_bonus { get; set; }
        public List<lottery_bonus_list> lottery_bonus_list { get; set; }
    }

    public class LotteryInfoUser
    {
        public string user_red_line { get; set; }
        public LotteryGameBonus lottery_game_bonus_v2 { get; set; }
    }

    public class LotteryInfoData
    {
        public LotteryInfoUser User { get; set; }
    }

    public class LotteryInfo
    {
        public LotteryInfoData data { get; set; }
    }
}

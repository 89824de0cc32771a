/*
 * Provides the NORVATOR platform class and the JSON shapes for V6-style bet record lists and login
 * requests. NORVATOR keeps all VELTERIX behaviour except two things: how a plan's numbers are
 * turned into the bet-content string, and which bet record provider is created. GetNumberList1
 * first reads the current lottery group from the shared Class11.configurationStatus_0, then picks
 * a format from the play name, so that configuration must be set before it is called. Positional
 * plays put all chosen numbers into one comma-separated slot for the named position, while most
 * other plays join the numbers with commas.
 */
using Models;
using Models.VELTERIX;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Utility;

namespace IntelligentPlanning
{
    /// <summary>
    /// V6 / GJ 平台投注记录列表 JSON 结构
    /// </summary>
    public class V6BetRecordList
    {
        /// <summary>
        /// Holds the records of the current page, while page, per_page and count sit beside it at
        /// the top level of the response.
        /// </summary>
        public List<V6BetRecordItem> data { get; set; }
        public string code { get; set; }
        public int page { get; set; }
        public int per_page { get; set; }
        public int count { get; set; }
    }

    /// <summary>
    /// One bet record. Its bet_content is a wrapper object holding a mode string and the inner bet
    /// detail, so the chosen numbers are reached as bet_content.bet_content.bet_content.
    /// </summary>
    public class V6BetRecordItem
    {
        public long id { get; set; }
        public string created { get; set; }
        public string game_name { get; set; }
        public int game_id { get; set; }
        public string bill_no { get; set; }
        public double bet_amount { get; set; }
        public double valid_amount { get; set; }
        public double net_amount { get; set; }
        public double payout_amount { get; set; }
        public int status { get; set; }
        public bool settled { get; set; }
        public bool confirmed { get; set; }
        public string periods { get; set; }
        public string username { get; set; }
        public V6BetRecordContentWrap bet_content { get; set; }
        /// <summary>
        /// These are nullable so that a null JSON value deserializes without error and stays
        /// distinct from zero.
        /// </summary>
        public double? platform_rate_amount { get; set; }
        public double? merchant_rate_amount { get; set; }
    }

    public class V6BetRecordContentWrap
    {
        public string mode { get; set; }
        public V6BetRecordContent bet_content { get; set; }
    }

    /// <summary>
    /// Inner bet detail: bet_content here is the plain number string, and rule_id is nullable for
    /// records that carry no rule id.
    /// </summary>
    public class V6BetRecordContent
    {
        public int multiple { get; set; }
        public int bets_nums { get; set; }
        public double bet_amount { get; set; }
        public double amount_unit { get; set; }
        public string bet_content { get; set; }
        public bool solo { get; set; }
        public string rule_full_name { get; set; }
        public long? rule_id { get; set; }
    }

    /// <summary>
    /// V6/GJ 平台登录请求结构
    /// </summary>
    public class V6LoginInput
    {
        /// <summary>
        /// 使用账号登录
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }
        /// <summary>
        /// 滑块验证返回的 ticket
        /// </summary>
        public string ticket { get; set; }
        /// <summary>
        /// 滑块验证的 rand_str
        /// </summary>
        public string rand_str { get; set; }
        /// <summary>
        /// 谷歌验证码
        /// </summary>
        public string google_code { get; set; }
        /// <summary>
        /// 滑块验证返回的验证参数
        /// </summary>
        public string captcha_verify_param { get; set; }
        /// <summary>
        /// Nullable, so the flag can be left unset rather than forced to false.
        /// </summary>
        public bool? is_ai { get; set; }
    }

    /// <summary>
    /// NORVATOR/GJ 平台：投注号码规则转换，其余沿用 VELTERIX。
    /// </summary>
    public class NORVATOR : VELTERIX
    {
        /// <summary>
        /// Platform key string this class reports through AutoType; VALVOLIA returns a different
        /// value from the same base.
        /// </summary>
        public override string AutoType => "v8gj";
        #region 获取组成号码(复写)
        /// <summary>
        /// 获取组成号码
        /// </summary>
        /// <param name="pNumberList"></param>
        /// <param name="playName">玩法名称</param>
        /// <param name="pRXWZ">仅任选玩法时有效</param>
        /// <returns></returns>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            // Stays empty when the lottery group matches none of the four branches, or when a
            // branch's play name matches none of its cases.
            string numberList = "";
            // The shared configuration decides the format first; the play name only selects a case
            // within that group.
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // For plays accepted by Class1.smethod_258, the entries are passed to
                // Class1.smethod_95 with a comma separator.
                if (Class1.smethod_258(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string numberSTR = pNumberList[i];
                        numberSTR = string.Join("", numberSTR.ToCharArray().Select((char t) => t.ToString()).ToArray());
                        list.Add(numberSTR);
                    }

                    numberList = Class1.smethod_95(list, ",");
                    // Strips every '*' after joining, so none reaches the bet string.
                    numberList = numberList.Replace("*", "");
                }
                else if (playName.Contains("定位胆"))
                {
                    //万位
                    if (playName.Contains("万"))
                    {
                        // Five comma-separated positions run from 万 to 个, and all chosen numbers
                        // are concatenated with no separator into the named slot; e.g. 千 with
                        // ["1","3"] gives ",13,,,". The checks run 万, 千, 百, 十, 个 in order, so the
                        // first character found wins.
                        numberList = string.Join("", pNumberList.ToArray()) + ",,,,";
                    }
                    //千位
                    else if (playName.Contains("千"))
                    {
                        numberList = "," + string.Join("", pNumberList.ToArray()) + ",,,";
                    }
                    //百位
                    else if (playName.Contains("百"))
                    {
                        numberList = ",," + string.Join("", pNumberList.ToArray()) + ",,";
                    }
                    //十位
                    else if (playName.Contains("十"))
                    {
                        numberList = ",,," + string.Join("", pNumberList.ToArray()) + ",";
                    }
                    //个位
                    else if (playName.Contains("个"))
                    {
                        numberList = ",,,," + string.Join("", pNumberList.ToArray());
                    }
                }
                else
                {
                    // Other SSC plays send the numbers comma-separated as given.
                    numberList = string.Join(",", pNumberList.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // In 11X5, plays accepted by Class1.smethod_259 or Class1.smethod_258 get the same
                // treatment: spaces are removed from each entry and the entries are joined by
                // commas.
                if (Class1.smethod_259(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                //直选格式化
                else if (Class1.smethod_258(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                else if (playName.Contains("定位胆") && playName.Contains("第") && playName.Contains("位"))
                {
                    // Uses the same five-slot layout as SSC, keyed by 第一位 to 第五位. If the name
                    // holds 定位胆, 第 and 位 but none of those five, the numbers come back
                    // concatenated with no padding. An 11X5 name matching no branch returns an
                    // empty string.
                    numberList = string.Join("", pNumberList.ToArray());
                    if (playName.Contains("第一位"))
                    {
                        numberList += ",,,,";
                    }
                    else if (playName.Contains("第二位"))
                    {
                        numberList = "," + numberList + ",,,";
                    }
                    else if (playName.Contains("第三位"))
                    {
                        numberList = ",," + numberList + ",,";
                    }
                    else if (playName.Contains("第四位"))
                    {
                        numberList = ",,," + numberList + ",";
                    }
                    else if (playName.Contains("第五位"))
                    {
                        numberList = ",,,," + numberList;
                    }
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // PK10 checks smethod_259 and smethod_258 before positional plays, so a name
                // accepted by either is never laid out into rank slots.
                if (Class1.smethod_259(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                else if (Class1.smethod_258(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                else if (playName.Contains("定位胆") && (playName.Contains("军") || playName.Contains("第")))
                {
                    // All numbers go into a single slot as one string with no separator.
                    string value10 = string.Join("", pNumberList.ToArray());
                    string[] array = new string[]
                    {
                        "冠军",
                        "亚军",
                        "第三名",
                        "第四名",
                        "第五名",
                        "第六名",
                        "第七名",
                        "第八名",
                        "第九名",
                        "第十名"
                    };
                    // 动态生成10个领域，匹配名次的位置用value10的值
                    numberList = "";
                    // Finds the index of the first rank name the play name contains.
                    // FirstOrDefault yields 0 when none matches, which places the numbers in the
                    // 冠军 slot.
                    int targetIndex = Enumerable.Range(0, array.Length)
                                  .FirstOrDefault(idx => playName.Contains(array[idx]));

                    // Builds ten slots separated by nine commas, with the value only at
                    // targetIndex; e.g. 第三名 with value "05" gives ",,05,,,,,,,".
                    for (int i = 0; i < array.Length; i++)
                    {
                        string suffix = (i < array.Length - 1) ? "," : "";
                        if (i == targetIndex)
                        {
                            numberList += value10 + suffix;
                        }
                        else
                        {
                            numberList += suffix;
                        }
                    }
                    Console.WriteLine(numberList);
                }
                else
                {
                    // Other PK10 plays have spaces removed from each entry, and the entries are
                    // joined by commas.
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                /***
                 ***二同号单选
                 */
                if (playName.Contains("二同号单选"))
                {
                    numberList = string.Join("", pNumberList.ToArray()); // 无逗号格式：如 44-6
                    numberList = numberList.Replace("-", ",");           // 转为 44,6
                }
                else
                {
                    // Other 3D plays are comma-joined as given.
                    numberList = string.Join(",", pNumberList.ToArray());
                }
            }
            return numberList;
        }
        #endregion

        /// <summary>
        /// 創建 NORVATOR 投注紀錄提供器
        /// </summary>
        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            // Bet records for this platform are read by V6BetRecordProvider, the same provider
            // VALVOLIA creates.
            return new V6BetRecordProvider();
        }
    }
}

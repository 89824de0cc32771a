/*
 * Loads per-lottery settings from XML configuration nodes into LotteryConfig objects keyed by
 * lottery ID, and builds each lottery's daily draw schedule from its start time, interval and draw
 * count. The constructor runs LoadLotteryConfig once per ID. The caller must then assign Lottery,
 * because CheckTimeInOpenTime and CheckTime both read it. LoadLotteryConfig also reads renames
 * from shared static state on Class11 and adds names to its hide list. The nested types hold
 * shrink and exclusion filter parameters parsed from user text, tab labels that convert to and
 * from a string, and FNBase, whose scheme defaults depend on the group of
 * Class11.configurationStatus_0.Lottery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.VisualBasic;
namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        /// <summary>
        /// 当前彩种状态
        /// </summary>
        public LotteryConfig Lottery;
        /// <summary>
        /// 彩种字典
        /// </summary>
        public Dictionary<string, LotteryConfig> LotteryDic = new Dictionary<string, LotteryConfig>();
        /// <summary>
        /// 构造状态类
        /// </summary>
        /// <param name="pLotteryIDList">彩种ID列表</param>
        public ConfigurationStatus(List<string> pLotteryIDList = null)
        {
            // A null argument means "use the configured set", so callers can pass an explicit
            // subset to load only some lotteries. The constructor never sets Lottery; that stays
            // null until assigned.
            if (pLotteryIDList == null)
                pLotteryIDList = Class1.GetConfigLotteryIDList();
            // Each ID is loaded in full, including its schedule. If an ID repeats, the later load
            // overwrites the earlier entry under the same key, so the dictionary holds one config
            // per distinct ID.
            foreach (string pLotteryID in pLotteryIDList)
            {
                LotteryConfig v = LoadLotteryConfig(pLotteryID);
                LotteryDic[pLotteryID] = v;
            }
        }
        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="pCodeList"></param>
        /// <param name="pRangeList"></param>
        public static void SetRangeList(List<int> pCodeList, ref List<int> pRangeList)
        {
            // Fills the range only when it is still empty and there are codes. The range becomes
            // the 1-based positions of the codes: 3 codes give [1, 2, 3]. A range that already has
            // entries is left untouched, and an empty code list leaves an empty range empty.
            if ((pRangeList.Count == 0) && (pCodeList.Count != 0))
            {
                int intMax = pCodeList.Count;
                for (int i = 1; i <= intMax; i++)
                {
                    pRangeList.Add(i);
                }
            }
        }
        /// <summary>
        /// 当前彩种参数
        /// </summary>
        /// <param name="pID"></param>
        /// <returns></returns>
        public LotteryConfig LoadLotteryConfig(string pID)
        {
            // Builds a new LotteryConfig from the lottery's XML node. The order matters: the
            // display name is settled first (base name, then hide checks, then rename), because
            // the group is derived from the final name and ID, and the group decides play nodes
            // and number range.
            LotteryConfig v = new LotteryConfig();
            // The lottery node is looked up by its ID attribute. The trend-distribution node is
            // shared by all lotteries and is fetched by name.
            v.XmlLotteryNode = Class1.GetLotteryConfigNode(pID, "ID");
            //获取号码分布配置信息
            v.XmlTrendNode = Class1.GetSkinConfigNodes("号码分布", "Name");
            // The cast yields null if the node is not an XmlElement, and the attribute reads below
            // would then throw.
            XmlElement xmlLotteryElement = v.XmlLotteryNode as XmlElement;
            v.ID = pID;
            v.Name = xmlLotteryElement.GetAttribute("Name");
            /// 厂家定制修改
            if ((Class11.ptbase_0 == Class11.brivavo_0 || Class11.ptbase_0 == Class11.valbeza_0 || Class11.ptbase_0 == Class11.dordator_0 || Class11.ptbase_0 == Class11.fennofen) && v.ID == "LGZXHN5FC")
            {
                // The ID check restricts this display-name override to a single lottery, and only
                // under the listed Class11.ptbase_0 values.
                v.Name = "河内时时彩";
            }
            //勾选隐藏的彩种或者360分分彩
            if ((v.ID == "TJ360FFC" || v.ID == "TJ3605FC" || v.ID == "TJ360FFFT" || v.ID == "TJ3605FFT")
                    && (!Class11.isFBSskPermissions()))
            {
                // The name is coalesced to "" so that the hide list never receives null. The
                // Contains check keeps the list free of duplicate entries across repeated loads.
                v.Name = v.Name ?? "";
                if (!Class11.isLotteryHide.Contains(v.Name))
                    Class11.isLotteryHide.Add(v.Name);
            }
            //隐藏和更改彩种名
            if (Class11.scaccountData_0.Configuration.LotteryRenameDic.ContainsKey(v.ID))
            {
                // A rename configured for this ID replaces the name. The hide check above has
                // already used the pre-rename name, so a lottery hidden there is listed under its
                // original name.
                v.Name = Class11.scaccountData_0.Configuration.LotteryRenameDic[v.ID];
            }
            // Min and Max give the inclusive number range of one drawn position for each group,
            // e.g. 1..11 for 11X5 and 0..1 for the two-outcome groups. A group not matched by any
            // branch leaves GroupString and XmlPlayNode null and Min and Max at their defaults.
            v.Group = Class1.GetLotteryGroup(v.Name, v.ID);
            if (v.Group == LotteryGroup.GPSSC)
            {
                v.GroupString = "SSC";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("时时彩", "Name");
                v.Min = 0;
                v.Max = 9;
            }
            else if (v.Group == LotteryGroup.GPTD)
            {
                v.GroupString = "TD";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("TD", "Name");
                v.Min = 0;
                v.Max = 9;
            }
            else if (v.Group == LotteryGroup.GP11X5)
            {
                v.GroupString = "11X5";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("11选5", "Name");
                v.Min = 1;
                v.Max = 11;
            }
            else if (v.Group == LotteryGroup.GPPK10)
            {
                v.GroupString = "PK10";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("PK10", "Name");
                v.Min = 1;
                v.Max = 10;
            }
            else if (v.Group == LotteryGroup.PK6)
            {
                v.GroupString = "PK6";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("PK6", "Name");
                v.Min = 1;
                v.Max = 6;
            }
            else if (v.Group == LotteryGroup.LuckyHash)
            {
                v.GroupString = "LuckyHash";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("LuckyHash", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.LuckyBaccarat)
            {
                v.GroupString = "LuckyBaccarat";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("LuckyBaccarat", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.LuckyDragonTiger)
            {
                v.GroupString = "LuckyDragonTiger";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("LuckyDragonTiger", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.TailBigSmall)
            {
                v.GroupString = "TailBigSmall";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("TailBigSmall", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.TailSingleDouble)
            {
                v.GroupString = "TailSingleDouble";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("TailSingleDouble", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.SumSingleDouble)
            {
                v.GroupString = "SumSingleDouble";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("SumSingleDouble", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.Lucky28)
            {
                v.GroupString = "Lucky28";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("Lucky28", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group == LotteryGroup.GP3D)
            {
                v.GroupString = "3D";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("3D", "Name");
                v.Min = 1;
                v.Max = 6;
            }
            else if (v.Group == LotteryGroup.UpDown)
            {
                v.GroupString = "UpDown";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("涨跌", "Name");
                v.Min = 0;
                v.Max = 1;
            }
            else if (v.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                v.GroupString = "PC28";
                v.XmlPlayNode = Class1.GetSkinConfigNodes("PC28", "Name");
                v.Min = 0;
                v.Max = 9;
            }

            v.OpenInterval = Convert.ToDouble(xmlLotteryElement.GetAttribute("OpenInterval"));

            // 厂家定制
            if (Class11.IsCXGGJMode() && v.OpenInterval == 20)
            {
                // In this mode, a lottery whose draw interval is exactly 20 minutes is added to
                // the same shared hide list, with the same null-to-empty and duplicate guard as
                // above.
                v.Name = v.Name ?? "";
                if (!Class11.isLotteryHide.Contains(v.Name))
                    Class11.isLotteryHide.Add(v.Name);
            }

            v.Expect = Convert.ToInt32(xmlLotteryElement.GetAttribute("Expect"));
            v.Code = Convert.ToInt32(xmlLotteryElement.GetAttribute("Code"));
            // TypeIndex is cast straight to LotteryType with no range check, so an undefined
            // number yields an enum value that has no name.
            v.Type = (LotteryType)Convert.ToInt32(xmlLotteryElement.GetAttribute("TypeIndex"));
            v.RefreshExpect = Convert.ToInt32(xmlLotteryElement.GetAttribute("RefreshExpect"));
            v.SaveExpect = Convert.ToInt32(xmlLotteryElement.GetAttribute("SaveExpect"));
            // ParseExact gives today's date at the configured time. Only the time-of-day part is
            // used later, so the date itself does not matter.
            DateTime OpenTime = DateTime.ParseExact(xmlLotteryElement.GetAttribute("OpenTime"), "HH:mm:ss", null);
            v.TimeList = new List<IntervalTime>();
            v.TimeDic = new Dictionary<string, string>();
            int tmpIndex = 1;
            // The draw-number width comes from the name and ID. Keys are zero-padded to it so that
            // they match the draw numbering of that lottery.
            int iLength = Class1.CutExceptLength(v.Name, v.ID);
            // Builds Expect consecutive slots. Each slot runs from its open time to one second
            // before the next open time. Example: OpenTime 09:00:00, interval 5, width 3 gives
            // slot 1 as 09:00:00–09:04:59 keyed "001", and slot 2 as 09:05:00–09:09:59 keyed
            // "002".
            for (int i = 0; i < v.Expect; i++)
            {
                double tmpMinutes = v.OpenInterval;
                IntervalTime itv;
                // Formatting with HH:mm:ss drops the date. A schedule that runs past midnight
                // wraps, e.g. 23:58:00–00:02:59. CheckTimeInOpenTime handles such a slot as a
                // crossing interval.
                itv = new IntervalTime(OpenTime.ToString("HH:mm:ss"), OpenTime.AddMinutes(tmpMinutes).AddSeconds(-1).ToString("HH:mm:ss"));
                v.TimeList.Add(itv);
                OpenTime = OpenTime.AddMinutes(tmpMinutes);
                // The dictionary maps the padded draw number to the slot's start time. An Expect
                // of 0 leaves both the list and the dictionary empty.
                v.TimeDic[tmpIndex.ToString().PadLeft(iLength, '0')] = itv.beginOpenTime;
                tmpIndex++;
            }
            return v;
        }
        /// <summary>
        /// 检查是否出号时间
        /// </summary>
        /// <param name="pIndex">返回是否今天出号 1:今天出号 0:明天开始出号</param>
        /// <param name="fixSec">修复秒数</param>
        /// <returns>出号时间</returns>
        public string CheckTimeInOpenTime(ref int pIndex, int fixSec = 0)
        {
            // Returns the time left until the current slot ends as "h:m:s", without zero padding.
            // pIndex is 1 when a slot contains now and 0 when it falls back to the first slot of
            // the next day. fixSec shifts "now" forward (or back, if negative) before any
            // comparison.
            string strReturn = "";
            DateTime dTmp;
            TimeSpan tsNow;

            int TodayKJ = 1;//默认今天出号
            // The current time comes from ServerTime.CountdownNow, not the local clock. Only its
            // time of day is compared with the schedule strings.
            dTmp = ServerTime.CountdownNow;//当前时间
            dTmp = dTmp.AddSeconds(fixSec);
            tsNow = dTmp.TimeOfDay;
            // Any exception in the search, such as an unparsable time string or a null Lottery, is
            // swallowed. The result then stays empty and the fallback below runs.
            try
            {
                //循环开奖时间，看看是否属于开奖时间，如果属于则开奖时间变为结束时间
                //调整当前时间
                IntervalTime tmpTimeFind = Lottery.TimeList.FirstOrDefault(t => { TimeSpan tsBegin = DateTime.ParseExact(t.beginOpenTime, "HH:mm:ss", null).TimeOfDay; TimeSpan tsEnd = DateTime.ParseExact(t.endOpenTime, "HH:mm:ss", null).TimeOfDay; return tsBegin <= tsEnd ? (tsBegin <= tsNow && tsEnd >= tsNow) : (tsNow >= tsBegin || tsNow <= tsEnd); });
                // The lambda accepts a normal slot when begin ≤ now ≤ end. It accepts a slot
                // crossing midnight (begin > end) when now ≥ begin or now ≤ end, e.g. now 00:01:00
                // inside 23:58:00–00:02:59. The first matching slot in list order wins.
                if (tmpTimeFind != null)
                {
                    dTmp = DateTime.ParseExact(tmpTimeFind.endOpenTime, "HH:mm:ss", null);
                    // One second is added back to the inclusive end so that the countdown reaches
                    // the next slot's start. Example: slot ends 10:04:59, now 10:03:30 → 10:05:00
                    // − 10:03:30 = 90 s. A negative span only arises in a crossing slot, and
                    // adding a day corrects it.
                    TimeSpan tsTmp = dTmp.TimeOfDay.Add(TimeSpan.FromSeconds(1)) - tsNow;
                    if (tsTmp < TimeSpan.Zero)
                        tsTmp = tsTmp.Add(TimeSpan.FromDays(1));
                    // Ceiling rounds a fractional remainder up to a whole second. Hours, minutes
                    // and seconds are then split out with integer arithmetic: 3725 s gives
                    // "1:2:5", and 90 s gives "0:1:30".
                    int iTmp = (int)Math.Ceiling(tsTmp.TotalSeconds);
                    strReturn = (iTmp / 3600) + ":" + (iTmp % 3600 / 60) + ":" + (iTmp % 60);
                    TodayKJ = 1;
                }
            }
            catch (Exception)
            { }
            //当获取为空明天开始开奖,用明天第一期开始时间计算
            if (strReturn == "")
            {
                // The fallback needs at least one slot. With an empty TimeList this index throws,
                // and the throw is outside the try block. The countdown runs to the first slot's
                // start, wrapping to tomorrow if needed: first slot 09:00:00, now 23:30:00 gives
                // −14:30 + 24 h = "9:30:0".
                dTmp = DateTime.ParseExact(Lottery.TimeList[0].beginOpenTime, "HH:mm:ss", null);
                TimeSpan tsTmp = dTmp.TimeOfDay - tsNow;
                if (tsTmp < TimeSpan.Zero)
                    tsTmp = tsTmp.Add(TimeSpan.FromDays(1));

                TodayKJ = 0;
                // This path takes Hours, Minutes and Seconds from the TimeSpan. Fractional seconds
                // are truncated, not rounded up as in the slot path, and the days part is ignored.
                strReturn = tsTmp.Hours + ":" + tsTmp.Minutes + ":" + tsTmp.Seconds;
            }
            pIndex = TodayKJ;
            return strReturn;
        }
        /// <summary>
        /// 是否正常时间
        /// </summary>
        /// <returns></returns>
        public bool CheckTime()
        {
            // Compares the local clock DateTime.Now with the raw OpenTime and EndTime attributes
            // of the node. It does not use the slot list or the ServerTime.CountdownNow clock used
            // by CheckTimeInOpenTime.
            bool rBoo = false;
            //当前时间
            DateTime dtNow = DateTime.Now;
            XmlElement xmlLotteryElement = Lottery.XmlLotteryNode as XmlElement;
            //彩种投注时间
            DateTime dtLottery_Open = DateTime.ParseExact(xmlLotteryElement.GetAttribute("OpenTime"), "HH:mm:ss", null);
            DateTime dtLottery_End = DateTime.ParseExact(xmlLotteryElement.GetAttribute("EndTime"), "HH:mm:ss", null);
            // Both bounds are strict, so exactly the open or end instant returns false. Both
            // parsed values carry today's date, so when EndTime is earlier than OpenTime no moment
            // satisfies both comparisons.
            if (dtNow > dtLottery_Open && dtNow < dtLottery_End)
            {
                rBoo = true;
            }
            return rBoo;
        }
        /// <summary>
        /// 缩水参数
        /// </summary>
        public class ShrinkData
        {
            /// <summary>
            /// 定码
            /// </summary>
            public ShrinkDM DM = null;
            /// <summary>
            /// 与的关系-排除
            /// </summary>
            public ShrinkIntExclude AndExclude = null;
            /// <summary>
            /// pk10-1名-026-开头结尾排除-单选
            /// </summary>
            public ShrinkStringExclude RangeExclude11 = null;
            /// <summary>
            /// pk10-1名-026-开头结尾排除-多选1
            /// </summary>
            public ShrinkStringExclude RangeExclude12 = null;
            /// <summary>
            /// pk10-1名-026-开头结尾排除-多选2
            /// </summary>
            public ShrinkStringExclude RangeExclude13 = null;
            /// <summary>
            /// pk10-1名-026-开头结尾排除-多选3
            /// </summary>
            public ShrinkStringExclude RangeExclude14 = null;
            /// <summary>
            /// pk10-1名-026-开头结尾排除-和值
            /// </summary>
            public ShrinkStringExclude RangeExclude31 = null;
            /// <summary>
            /// pk10-或者的关系-排除
            /// </summary>
            public ShrinkIntExclude OutExclude = null;
            /// <summary>
            /// pk10-1名-6-或者的关系-排除
            /// </summary>
            public ShrinkIntExclude AndEndExclude = null;
            /// <summary>
            /// 包胆
            /// </summary>
            public ShrinkIntExclude DanExclude = null;
            /// <summary>
            /// 缩小号方案-定位-两面排除
            /// </summary>
            public ShrinkStringExclude RangeExclude01 = null;
            /// <summary>
            /// 缩小号方案-定位-组三组六排除
            /// </summary>
            public ShrinkStringExclude RangeExclude11021 = null;
            /// <summary>
            /// 番摊-1名-016-开头结尾排除-多选1
            /// </summary>
            public ShrinkDWExclude DWExclude = null;
            /// <summary>
            /// 番摊-1名-016-开头结尾排除-单选-保持
            /// </summary>
            public ShrinkStringExclude RangeExclude01__ = null;
            /// <summary>
            /// 番摊-1名-016-开头结尾排除-多选1-保持
            /// </summary>
            public ShrinkStringExclude ShrinkStringExclude011__ = null;
            /// <summary>
            /// 番摊-1名-016-开头结尾排除-多选2-保持
            /// </summary>
            public ShrinkStringExclude ShrinkStringExclude012__ = null;
            /// <summary>
            /// 番摊-1名-016-开头结尾排除-多选3-保持
            /// </summary>
            public ShrinkStringExclude ShrinkStringExclude013__ = null;
            /// <summary>
            /// 番摊-连续出号排除-单选0-保持
            /// </summary>
            public ShrinkStringExclude ShrinkStringExclude41__ = null;
            /// <summary>
            /// 番摊-1名-0-012-开头结尾-两面排除
            /// </summary>
            public ShrinkStringExclude ShrinkStringExclude110__ = null;
            /// <summary>
            /// 番摊-1名-0-012-开头结尾-组三组六排除
            /// </summary>
            public ShrinkStringExclude ShrinkStringExclude12021__ = null;
        }
        /// <summary>
        /// 定码
        /// </summary>
        public class ShrinkDM
        {
            /// <summary>
            /// 组号
            /// </summary>
            public List<int> CodeList = null;
            /// <summary>
            /// 定码列表1
            /// </summary>
            public List<int> CodeList1 = null;
            /// <summary>
            /// 动作列表1
            /// </summary>
            public List<int> Action1List = null;
            /// <summary>
            /// 定码列表2
            /// </summary>
            public List<int> CodeList2 = null;
            /// <summary>
            /// 动作列表2
            /// </summary>
            public List<int> Action2List = null;
            /// <summary>
            /// 定码列表3
            /// </summary>
            public List<int> CodeList3 = null;
            /// <summary>
            /// 动作列表3
            /// </summary>
            public List<int> Action3List = null;
            /// <summary>
            /// 定码列表4
            /// </summary>
            public List<int> CodeList4 = null;
            /// <summary>
            /// 动作列表4
            /// </summary>
            public List<int> Action4List = null;
            /// <summary>
            /// 最小连续出号
            /// </summary>
            public int MinRC = 0;
            /// <summary>
            /// 最大连续出号
            /// </summary>
            public int MaxRC = 0;
            public bool IsJC = false;
            /// <summary>
            /// 构造时时彩任选二
            /// </summary>
            /// <param name="pCodeList"></param>
            public ShrinkDM(List<int> pCodeList)
            {
                // Only CodeList is set here. All numbered code and action lists stay null, and
                // MinRC and MaxRC stay 0, so IsRC is false for objects built this way.
                CodeList = pCodeList;
            }
            public ShrinkDM(
                List<int> pCodeList1,
                List<int> pAction1List,
                List<int> pCodeList2,
                List<int> pAction2List,
                List<int> pCodeList3,
                List<int> pAction3List,
                List<int> pCodeList4,
                List<int> pAction4List,
                int pMinRC,
                int pMaxRC,
                bool pIsJC
            )
            {
                // The lists are stored by reference, not copied, so later changes by the caller
                // show through. Each CodeListN pairs with the ActionNList of the same number.
                CodeList1 = pCodeList1;
                Action1List = pAction1List;
                CodeList2 = pCodeList2;
                Action2List = pAction2List;
                CodeList3 = pCodeList3;
                Action3List = pAction3List;
                CodeList4 = pCodeList4;
                Action4List = pAction4List;
                MinRC = pMinRC;
                MaxRC = pMaxRC;
                IsJC = pIsJC;
            }
            /// <summary>
            /// 是否有连续出号
            /// </summary>
            public bool IsRC
            {
                get
                {
                    // A run-count filter counts as active when either bound is non-zero. MinRC 0
                    // with MaxRC 3 gives true, and only 0 with 0 gives false.
                    if (MinRC == 0 && MaxRC == 0)
                        return false;
                    else
                        return true;
                }
            }
        }
        /// <summary>
        /// 排除参数
        /// </summary>
        public class ShrinkIntExclude
        {
            /// <summary>
            /// 排除列表
            /// </summary>
            public List<int> RangeList = null;
            /// <summary>
            /// 无字母特殊
            /// </summary>
            /// <param name="pRangeList"></param>
            public ShrinkIntExclude(List<int> pRangeList)
            {
                RangeList = pRangeList;
            }
            /// <summary>
            /// 空格排除
            /// </summary>
            /// <param name="pValue"></param>
            public ShrinkIntExclude(string pValue)
            {
                // Both ASCII and full-width commas become spaces before splitting, so "1,2，3 4"
                // yields [1, 2, 3, 4]. A null pValue throws on Trim.
                pValue = pValue.Trim().Replace(",", " ").Replace("，", " ");
                //去多个空格
                pValue = Class1.GetStringCombine(pValue, " ");
                string[] valueArray = pValue.Split(new char[] { ' ' });
                RangeList = new List<int>();
                foreach (string s in valueArray)
                {
                    int iTmp;
                    // Empty pieces, non-integers and negatives are dropped silently: "5 x -2 7"
                    // gives [5, 7]. Duplicates and input order are kept.
                    if ((s != "") && Int32.TryParse(s, out iTmp))
                    {
                        if (iTmp >= 0)
                        {
                            RangeList.Add(iTmp);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 排除参数
        /// </summary>
        public class ShrinkStringExclude
        {
            /// <summary>
            /// 排除列表
            /// </summary>
            public List<string> RangeList = null;
            /// <summary>
            /// 无字母特殊
            /// </summary>
            /// <param name="pRangeList"></param>
            public ShrinkStringExclude(List<string> pRangeList)
            {
                RangeList = pRangeList;
            }
            /// <summary>
            /// 空格排除
            /// </summary>
            /// <param name="pValue"></param>
            public ShrinkStringExclude(string pValue, string pSkipChar = "", int pLen = -1)
            {
                // The text is normalized the same way as in ShrinkIntExclude, but tokens stay
                // strings. pLen = -1 accepts any length; otherwise a token must have exactly pLen
                // characters before any skip characters are removed.
                pValue = pValue.Trim().Replace(",", " ").Replace("，", " ");
                //去多个空格
                pValue = Class1.GetStringCombine(pValue, " ");
                string[] valueArray = pValue.Split(new char[] { ' ' });
                RangeList = new List<string>();
                foreach (string s in valueArray)
                {
                    //验证字符
                    if (s != "" && (pLen == -1 || s.Length == pLen))
                    {
                        // pSkipChar is removed only from the copy passed to the ComDBC check. The
                        // token added to the list is the original, so skip characters survive in
                        // RangeList.
                        string s1 = s;
                        if (pSkipChar != "")
                        {
                            s1 = s1.Replace(pSkipChar, "");
                        }
                        if (Class1.ComDBC(s1)) RangeList.Add(s);
                    }
                }
            }
        }
        /// <summary>
        /// 番摊排除参数
        /// </summary>
        public class ShrinkDWExclude
        {
            /// <summary>
            /// 排除列表1
            /// </summary>
            public List<int> RangeList1 = null;
            /// <summary>
            /// 排除列表2
            /// </summary>
            public List<int> RangeList2 = null;
            /// <summary>
            /// 排除列表3
            /// </summary>
            public List<int> RangeList3 = null;
            /// <summary>
            /// 排除列表4
            /// </summary>
            public List<int> RangeList4 = null;
            /// <summary>
            /// 最小连续出号
            /// </summary>
            public int MinRC = 0;
            /// <summary>
            /// 最大连续出号
            /// </summary>
            public int MaxRC = 0;
            /// <summary>
            /// 无字母特殊
            /// </summary>
            /// <param name="pRangeList"></param>
            public ShrinkDWExclude(List<int> pRangeList1, List<int> pRangeList2)
            {
                // This overload sets two lists. Lists 3 and 4 stay null, and MinRC and MaxRC stay
                // 0, so IsRC is false.
                RangeList1 = pRangeList1;
                RangeList2 = pRangeList2;
            }
            /// <summary>
            /// 无字母特殊
            /// </summary>
            /// <param name="pRangeList"></param>
            public ShrinkDWExclude(List<int> pRangeList1, List<int> pRangeList2, List<int> pRangeList3)
            {
                // This overload sets three lists. RangeList4 stays null and the run-count bounds
                // stay 0.
                RangeList1 = pRangeList1;
                RangeList2 = pRangeList2;
                RangeList3 = pRangeList3;
            }
            /// <summary>
            /// 无字母特殊
            /// </summary>
            /// <param name="pRangeList"></param>
            public ShrinkDWExclude(List<int> pRangeList1, List<int> pRangeList2, List<int> pRangeList3, List<int> pRangeList4, int pMinRC, int pMaxRC)
            {
                // Only this overload sets run-count bounds. IsRC can be true only for objects
                // built with it.
                RangeList1 = pRangeList1;
                RangeList2 = pRangeList2;
                RangeList3 = pRangeList3;
                RangeList4 = pRangeList4;
                MinRC = pMinRC;
                MaxRC = pMaxRC;
            }
            /// <summary>
            /// 是否有连续出号
            /// </summary>
            public bool IsRC
            {
                get
                {
                    // Same rule as ShrinkDM.IsRC: either bound being non-zero marks the filter as
                    // active.
                    if (MinRC == 0 && MaxRC == 0)
                        return false;
                    else
                        return true;
                }
            }
        }
        /// <summary>
        /// 展示标签
        /// </summary>
        public class ShowTap
        {
            public string Name;
            public bool Selected;
            public int Index;
            public ShowTap(string pName, bool pSelected, int pIndex)
            {
                Name = pName;
                Selected = pSelected;
                Index = pIndex;
            }
            public ShowTap(string pValue)
            {
                // Parses the "Selected-Name-Index" form written by GetValue, e.g. "True-Top-3". A
                // name that contains '-' splits into more than three parts, and then every field
                // keeps its default (null, false, 0) with no error. Within three parts, a bad
                // boolean or number throws.
                string[] paramArray = Strings.Split(pValue, "-");
                if (paramArray.Length == 3)
                {
                    Name = paramArray[1];
                    Selected = Convert.ToBoolean(paramArray[0]);
                    Index = Convert.ToInt32(paramArray[2]);
                }
            }
            public string GetValue()
            {
                // The text is built in the order the string constructor reads it back: Selected,
                // then Name, then Index, joined by '-'. A name without '-' therefore survives the
                // round trip.
                return Selected.ToString() + "-" + Name + "-" + Index.ToString();
            }
        }
        /// <summary>
        /// 方案加载基础变量
        /// </summary>
        public partial class FNBase
        {
            public const string AppNameString = "软件名称";
            public const string PlayTypeString = "玩法类型";
            public const string PlayNameString = "玩法名称";
            public const string UnitString = "金额模式";
            public const string BetsJKString = "投注监控";
            public const string BetsJKModeString = "投注监控模式";
            public const string SpecialBerString = "任选中奖";
            public const string RXWZListString = "任选位置";
            public const string ModeString = "换号规则";
            public const string ModeExpectString = "换号期数";
            public const string FBInfoString = "翻倍方式";
            public const string IsBetsZJString = "正集";
            public const string BTTypeString = "倍投类型";
            public const string BTPlanListString = "倍投计划";
            public const string BTFNNameString = "倍投方案";
            public const string VisibleMoreString = "显示更多";
            public const string ZSBets1String = "真实投注1";
            public const string ZSBets2String = "真实投注2";
            public const string MNBets1String = "模拟投注1";
            public const string MNBets2String = "模拟投注2";
            public const string YLStopMoneyString = "盈利跳转";
            public const string KSStopMoneyString = "亏损跳转";
            public const string YLStopString = "盈利停止";
            public const string KSStopString = "亏损停止";
            public const string BetsTimeString = "投注时间";
            public const string BetsTimeTypeString = "投注时间类型";
            public const string FWBeginTimeString = "范围开始时间";
            public const string FWEndTimeString = "范围停止时间";
            public const string FWEndTypeString = "范围停止类型";
            public const string DJSEndTimeString = "倒计时停止时间";
            public const string DJSEndTypeString = "倒计时停止类型";
            /// <summary>
            /// 软件名称
            /// </summary>
            public string AppName;
            /// <summary>
            /// 玩法类型
            /// </summary>
            public string PlayType;
            /// <summary>
            /// 玩法名称
            /// </summary>
            public string PlayName;
            /// <summary>
            /// 金额模式
            /// </summary>
            public SCUnitType Unit;
            /// <summary>
            /// 是否监控
            /// </summary>
            public bool BetsJKSelect;
            /// <summary>
            /// 投注监控期数
            /// </summary>
            public string BetsJKExpectValue;
            /// <summary>
            /// 投注监控模式
            /// </summary>
            public JKMode BetsJKMode;
            /// <summary>
            /// 任选中奖-球1,球2,球3,球4
            /// </summary>
            public string RXZJ;
            /// <summary>
            /// 任选中奖列表
            /// </summary>
            public List<int> RXZJList { get { return Class1.GetRXZJStringSplitCode(RXZJ); } }
            /// <summary>
            ///  任选位置
            /// </summary>
            public List<int> RXWZList;
            /// <summary>
            /// 换号规则
            /// </summary>
            public SchemeMode Mode;
            /// <summary>
            /// 换号期数
            /// </summary>
            public int ModeExpect;
            /// <summary>
            /// 相克换号-已过数
            /// </summary>
            public int TotalYes;
            /// <summary>
            /// 相克换号-未过数
            /// </summary>
            public int TotalNo;
            /// <summary>
            /// 翻倍方式
            /// </summary>
            public FBType FBInfo;
            /// <summary>
            /// 是否是正集
            /// </summary>
            public bool IsBetsZJ;
            /// <summary>
            /// 倍投类型
            /// </summary>
            public SCTimesType BTType;
            /// <summary>
            /// 计划倍投
            /// </summary>
            public List<string> BTPlanList;
            /// <summary>
            /// 方案倍投方案名
            /// </summary>
            public string BTFNName;
            /// <summary>
            /// 显示更多
            /// </summary>
            public bool VisibleMore;
            /// <summary>
            /// 真实投注角冠亚季
            /// </summary>
            public bool ZSBetsSelect1;
            /// <summary>
            /// 真实投注1-角冠亚季
            /// </summary>
            public string ZSBetsMoney1;
            /// <summary>
            /// 真实投注蛇尾虎
            /// </summary>
            public bool ZSBetsSelect2;
            /// <summary>
            /// 真实投注2-蛇尾虎
            /// </summary>
            public string ZSBetsMoney2;
            /// <summary>
            /// 模拟投注角冠亚季
            /// </summary>
            public bool MNBetsSelect1;
            /// <summary>
            /// 模拟投注1-角冠亚季
            /// </summary>
            public string MNBetsMoney1;
            /// <summary>
            /// 模拟投注蛇尾虎
            /// </summary>
            public bool MNBetsSelect2;
            /// <summary>
            /// 模拟投注2-蛇尾虎
            /// </summary>
            public string MNBetsMoney2;
            /// <summary>
            /// 盈利金额跳转
            /// </summary>
            public bool YLMoneySelect;
            /// <summary>
            /// 亏损金额跳转
            /// </summary>
            public bool KSMoneySelect;
            /// <summary>
            /// 盈利跳转金额
            /// </summary>
            public string YLMoneyValue;
            /// <summary>
            /// 亏损跳转金额
            /// </summary>
            public string KSMoneyValue;
            /// <summary>
            /// 盈利跳转对方案id
            /// </summary>
            public int YLHTID;
            /// <summary>
            /// 亏损跳转对方案id
            /// </summary>
            public int KSHTID;
            /// <summary>
            /// 盈利停止
            /// </summary>
            public bool YLStopSelect;
            /// <summary>
            /// 亏损停止
            /// </summary>
            public bool KSStopSelect;
            /// <summary>
            /// 盈利停止金额
            /// </summary>
            public string YLStopValue;
            /// <summary>
            /// 亏损停止金额
            /// </summary>
            public string KSStopValue;
            /// <summary>
            /// 投注时间
            /// </summary>
            public bool BetsTime;
            /// <summary>
            /// 投注时间类型
            /// </summary>
            public TimeType BetsTimeType;
            /// <summary>
            /// 开始时间
            /// </summary>
            public bool FWBeginTimeSelect;
            public string FWBeginTimeValue;
            /// <summary>
            /// 结束时间
            /// </summary>
            public bool FWEndTimeSelect;
            public string FWEndTimeValue;
            /// <summary>
            /// 范围结束时间类型
            /// </summary>
            public StopBetsType FWEndType;
            /// <summary>
            /// 倒计时结束时间
            /// </summary>
            public string DJSEndTimeValue;
            /// <summary>
            /// 倒计时结束类型
            /// </summary>
            public StopBetsType DJSEndType;
            /// <summary>
            /// 构造方法
            /// </summary>
            public FNBase()
            {
                // These defaults apply before the group-specific branches, which may override
                // them. For UpDown both Unit and BTPlanList are replaced.
                Unit = SCUnitType.Fen;
                // The default multiplier plan is a ten-step ladder kept as strings, from 2 up to
                // 1507.
                BTPlanList = new List<string> { "2", "4", "8", "17", "36", "76", "160", "338", "714", "1507" };
                // Reads the group from the globally selected lottery.
                // Class11.configurationStatus_0 and its Lottery must be set before any FNBase is
                // built, or this throws NullReferenceException.
                if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPSSC)
                {
                    PlayType = "定位胆";
                    PlayName = "万位";
                }
                // The GPSSC test stands alone and this chain starts fresh. An SSC lottery matches
                // no branch below, so its play type and name are kept. Groups with no branch leave
                // PlayType and PlayName null.
                if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPTD)
                {
                    PlayType = "定位胆";
                    PlayName = "百位";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GP11X5)
                {
                    PlayType = "任选";
                    PlayName = "复式一中一";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPPK10)
                {
                    PlayType = "猜冠军";
                    PlayName = "猜冠军";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.PK6)
                {
                    PlayType = "定位胆";
                    PlayName = "冠军";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.UpDown)
                {
                    PlayType = "涨跌";
                    PlayName = "涨跌";
                    Unit = SCUnitType.Yuan;
                    BTPlanList = new List<string> { "1" };
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.LuckyHash)
                {
                    PlayType = "幸运哈希";
                    PlayName = "幸运哈希";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.LuckyBaccarat)
                {
                    PlayType = "幸运庄闲";
                    PlayName = "幸运庄闲";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.LuckyDragonTiger)
                {
                    PlayType = "幸运龙虎";
                    PlayName = "幸运龙虎";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.TailBigSmall)
                {
                    PlayType = "尾数大小";
                    PlayName = "尾数大小";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.TailSingleDouble)
                {
                    PlayType = "尾数单双";
                    PlayName = "尾数单双";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.SumSingleDouble)
                {
                    PlayType = "和值单双";
                    PlayName = "和值单双";
                }
                else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.Lucky28)
                {
                    PlayType = "幸运28";
                    PlayName = "幸运28";
                }
                else if (Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
                {
                    PlayType = "2.0-4.6";
                    PlayName = "和值";
                }
                else if (Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GP3D))
                {
                    PlayType = "和值";
                    PlayName = "和值";
                }
                // The remaining defaults do not depend on the group. Monetary limits are strings,
                // and each has a matching boolean that gates it in the Get... properties below.
                AppName = "CXGGJ";
                Mode = SchemeMode.QQHH;
                BetsJKMode = JKMode.YZJK;
                RXZJ = "1-10";
                RXWZList = new List<int>();
                ModeExpect = 3;
                TotalYes = 0;
                TotalNo = 0;
                BetsJKSelect = false;
                BetsJKExpectValue = "";
                FBInfo = FBType.BZFB;
                IsBetsZJ = true;
                BTType = SCTimesType.Plan;
                BTFNName = "";
                VisibleMore = false;
                YLMoneySelect = false;
                KSMoneySelect = false;
                //盈利跳转金额
                YLMoneyValue = "50000";
                //亏损跳转金额
                KSMoneyValue = "50000";
                //盈利跳转方案id
                YLHTID = 1;
                //亏损跳转方案id
                KSHTID = 1;
                ZSBetsSelect1 = false;
                ZSBetsSelect2 = false;
                MNBetsSelect1 = false;
                MNBetsSelect2 = false;
                ZSBetsMoney1 = "50000";
                ZSBetsMoney2 = "50000";
                MNBetsMoney1 = "50000";
                MNBetsMoney2 = "50000";
                YLStopSelect = false;
                KSStopSelect = false;
                YLStopValue = "50000";
                KSStopValue = "50000";
                BetsTime = false;
                BetsTimeType = TimeType.FW;
                FWBeginTimeSelect = false;
                // Times are kept as "HH:mm" strings. They take effect only when BetsTime is on and
                // the matching selection flag is set.
                FWBeginTimeValue = "09:01";
                FWEndTimeSelect = false;
                FWEndTimeValue = "21:32";
                FWEndType = StopBetsType.Bets;
                DJSEndTimeValue = "02:00";
                DJSEndType = StopBetsType.Bets;
            }
            /// <summary>
            /// 使用玩法
            /// </summary>
            public string Play
            {
                get
                {
                    // Joins the two parts with no separator, e.g. PlayType "定位胆" and PlayName "万位"
                    // give "定位胆万位". ViewPlay instead shows "万位【定位胆】".
                    return PlayType + PlayName;
                }
            }
            /// <summary>
            /// 玩法展示
            /// </summary>
            public string ViewPlay
            {
                get
                {
                    return string.Format("{0}【{1}】", PlayName, PlayType);
                }
            }
            /// <summary>
            /// 玩法信息
            /// </summary>
            public PlayBase PlayInfo
            {
                get
                {
                    // This lookup and RXZJList are evaluated on every read, not cached, so they
                    // always reflect the current PlayType, PlayName and RXZJ.
                    return Class1.GetPlayType(PlayType, PlayName);
                }
            }
            /// <summary>
            /// 投注监控期
            /// </summary>
            public string BetsJKExpect
            {
                get
                {
                    string ret = "";
                    // Returns the monitoring draw count only when monitoring is selected,
                    // otherwise "". The stored value stays unchanged either way. The money getters
                    // below follow the same pattern.
                    if (BetsJKSelect)
                    {
                        ret = BetsJKExpectValue;
                    }
                    return ret;
                }
            }
            /// <summary>
            /// 真实投注角冠亚季
            /// </summary>
            public string GetZSBetsMoney1 { get { return ZSBetsSelect1 ? ZSBetsMoney1 : ""; } }
            /// <summary>
            /// 真实投注1-蛇尾虎
            /// </summary>
            public string GetZSBetsMoney2 { get { return ZSBetsSelect2 ? ZSBetsMoney2 : ""; } }
            /// <summary>
            /// 模拟投注角冠亚季
            /// </summary>
            public string GetMNBetsMoney1 { get { return MNBetsSelect1 ? MNBetsMoney1 : ""; } }
            /// <summary>
            /// 模拟投注1-蛇尾虎
            /// </summary>
            public string GetMNBetsMoney2 { get { return MNBetsSelect2 ? MNBetsMoney2 : ""; } }
            /// <summary>
            /// 盈利跳转金额
            /// </summary>
            public string GetYLHTMoney { get { return YLMoneySelect ? YLMoneyValue : ""; } }
            /// <summary>
            /// 亏损跳转金额
            /// </summary>
            public string GetKSHTMoney { get { return KSMoneySelect ? KSMoneyValue : ""; } }
            /// <summary>
            ///  盈利停止金额
            /// </summary>
            public string GetYLStopMoney { get { return YLStopSelect ? YLStopValue : ""; } }
            /// <summary>
            /// 亏损停止金额
            /// </summary>
            public string GetKSStopMoney { get { return KSStopSelect ? KSStopValue : ""; } }
            /// <summary>
            /// 投注时间开始-范围
            /// </summary>
            public string GetFWBeginTime
            {
                get
                {
                    string rTime = "";
                    // Returns a value only when timed betting is on, the range mode is chosen and
                    // the begin flag is set. Every other case yields "".
                    if (!BetsTime)
                        return rTime;
                    //范围投注
                    if (BetsTimeType != TimeType.FW)
                        return rTime;
                    return FWBeginTimeSelect ? FWBeginTimeValue : "";
                }
            }
            /// <summary>
            /// 投注时间结束-范围
            /// </summary>
            public string GetFWEndTime
            {
                get
                {
                    string rTime = "";
                    // Same gating as GetFWBeginTime, applied to the range end time.
                    if (!BetsTime)
                        return rTime;
                    //范围投注
                    if (BetsTimeType != TimeType.FW)
                        return rTime;
                    return FWEndTimeSelect ? FWEndTimeValue : "";
                }
            }
            /// <summary>
            /// 投注时间-倒计时
            /// </summary>
            public string GetDJSEndTime
            {
                get
                {
                    string rTime = "";
                    // In countdown mode the end time is returned without a separate selection
                    // flag, so BetsTime and DJS mode alone are enough.
                    if (!BetsTime)
                        return rTime;
                    //倒计时投注
                    if (BetsTimeType != TimeType.DJS)
                        return rTime;
                    return DJSEndTimeValue;
                }
            }
            /// <summary>
            /// 停止投注类型
            /// </summary>
            public StopBetsType GetEndType
            {
                get
                {
                    // Any mode other than FW falls back to the countdown stop type. The result
                    // does not check BetsTime.
                    if (BetsTimeType == TimeType.FW)
                        return FWEndType;
                    else
                        return DJSEndType;
                }
            }
            /// <summary>
            /// 初始化倍投方案
            /// </summary>
            /// <param name="pFNNumberDic"></param>
            /// <param name="pFNBTIndexDic"></param>
            public static void AddFNBTIndex(Dictionary<string, BetsCode> pFNNumberDic, Dictionary<string, int> pFNBTIndexDic)
            {
                // Adds a 0 multiplier index only for scheme numbers that have none yet. Existing
                // indexes are kept, so calling this again after adding schemes does not reset
                // progress.
                foreach (string fnnumber in pFNNumberDic.Keys)
                {
                    if (!pFNBTIndexDic.ContainsKey(fnnumber))
                    {
                        pFNBTIndexDic[fnnumber] = 0;
                    }
                }
            }
            /// <summary>
            /// 获取玩法的组key
            /// </summary>
            /// <param name="pZuKey"></param>
            /// <returns></returns>
            public static string GetPerZuKey(string pZuKey)
            {
                // Returns the text before the first '-': "A-B-C" gives "A", and a key without '-'
                // is returned unchanged.
                return pZuKey.Split(new char[] { '-' })[0];
            }
            /// <summary>
            /// 获取玩法的组key
            /// </summary>
            /// <param name="pZuKey"></param>
            /// <returns></returns>
            public static string GetExpectZuKey(string pZuKey)
            {
                // Drops the first '-'-separated piece from SplitStringCount's result and rejoins
                // the remaining pieces with '-'. It is the counterpart of GetPerZuKey, which keeps
                // only that first piece.
                List<string> zuList = Class1.SplitStringCount(pZuKey, "-", -1);
                zuList.RemoveAt(0);
                return Class1.CombineStringList(zuList, "-");
            }
        }
    }
}

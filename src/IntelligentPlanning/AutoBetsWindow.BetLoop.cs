/*
 * BetPeriod runs one betting round for the period in autoBets_0.Expect, on one of two paths chosen
 * by the share bet type. For follow, cloud and relay betting it takes the shared follow plan list,
 * has Class21 repair or extend it, drops plans whose scheme already lists the current expect, and
 * then prices and sends each remaining plan. For every other type it builds a fresh SCPlan from
 * each scheme in BetsSchemeDic that has not run this period; when CaptureLog is enabled it also
 * applies a per-period cap, rotates the start and tracks the batch. On either path a plan is sent
 * on its own through BetPlan or BetMultiPositionCore, or under combined betting it is only
 * prepared and every surviving plan goes out in one BetsMain call at the end. Local counters and
 * recordFailure gather successes and normalized failure reasons for the period summary history,
 * and a scheme's ExpectList is what marks it as done for an expect.
 */
using static IntelligentPlanning.ConfigurationStatus;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using WebLog;
using static IntelligentPlanning.Class1;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets autoBets_0.IsBetsYes true on return only if at least one plan counted as placed. A
        /// repeated call for the same expect handles only the plans whose scheme does not yet list
        /// that expect.
        /// </summary>
        private void BetPeriod(AutoBets autoBets_0)
        {
            // planList holds the plans that reach the final step. In the follow branch it is the
            // filtered follow list; in the scheme branch it gets only plans built under combined
            // betting, which feed the final BetsMain call.
            List<SCPlan> planList = new List<SCPlan>();
            // failedNames collects the FNName of each plan that failed pricing, number generation
            // or sending, or was cut off by a period close. The combined send at the end leaves
            // out any plan whose name appears here.
            List<string> failedNames = new List<string>();
            // expect, periodExpect and autoBets_0.Expect all start with the same value. The follow
            // branch reads the session field directly, while the scheme branch and the closing
            // steps read the locals.
            string expect = autoBets_0.Expect;
            // walkedCount counts every pending scheme entered. activeCount counts only the schemes
            // that took an active slot under CaptureLog, less one when a period close stops the
            // loop on a scheme that had taken a slot.
            int walkedCount = 0;
            int activeCount = 0;
            bool betsPlaced = false;
            string periodExpect = expect;
            // successCount and __failCount feed WritePeriodSummaryHistory. __failCount rises once
            // per recordFailure call, so a failed combined send adds one for each plan in it.
            int successCount = 0;
            int __failCount = 0;   // 本期投注失敗數
            // periodClosed is set when the platform has moved past expect or a send reports a
            // closed-period error. It stops the scheme loop, and it later sends combined plans to
            // the close-out instead of BetsMain.
            bool periodClosed = false;
            string periodClosedReason = "";
            int periodEnded = 0;       // 封盤棄投起, 本期剩餘未送方案的累計
            int scanIndex = 0;         // 批次遍歷位置(計量「剩餘未送」用)
            Dictionary<string, int> __failReasons = new Dictionary<string, int>();  // 失敗原因次數(記入歷史期摘要)
            // recordFailure is the only code that changes __failCount and __failReasons. A path
            // that does not call it, such as the per-scheme exception handler, leaves its failure
            // out of the summary counts.
            Action<string> recordFailure = delegate (string failReason)
            {
                __failCount++;
                // 失敗原因正規化: 空→「未知错误」; 去掉期號; 截斷長度
                if (string.IsNullOrEmpty(failReason)) failReason = "未知错误";
                // The pattern removes a run of six or more digits followed by 期 when it stands at
                // the start or right after an ASCII or full-width colon. The same error from
                // different periods then counts as one reason, so 错误:123456期已封盘 becomes 错误:已封盘. If
                // the regex throws, the text is left as it was.
                try { failReason = System.Text.RegularExpressions.Regex.Replace(failReason, @"(?<=[:：]|^)\d{6,}期", ""); } catch {}
                // The cap of 64 characters applies after the period number is removed, so two
                // messages that differ only beyond that point share one key.
                if (failReason.Length > 64) failReason = failReason.Substring(0, 64);
                // TryGetValue leaves __c at 0 for a new key, so the first occurrence stores 1 and
                // each repeat adds one.
                int __c; __failReasons.TryGetValue(failReason, out __c); __failReasons[failReason] = __c + 1;
            };

            // Follow, cloud and relay betting reuse the shared follow plan list; every other bet
            // type takes the scheme branch further down.
            if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.FollowBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.CloudBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.RelayBets)
            {
                // planList starts as the shared FollowPlanList itself. smethod_35 receives it by
                // ref and can replace it, and the filter below then builds a separate list, so
                // later work on planList does not change the shared one.
                planList = autoBets_0.ShareBetsInfo.FollowPlanList;

                // Recorded error indexes take priority. While any exist they are passed on for
                // handling, and the completeness check below is skipped for this call.
                if (autoBets_0.ShareBetsInfo.FollowErrorIndexList.Count != 0)
                {
                    // 有下注錯誤
                    autoBets_0.ShareBetsInfo.FollowErrorHint = "";

                    List<int> errorIndexes = new List<int>();

                    // The indexes are copied from last to first, so errorIndexes holds them in
                    // reverse order: a FollowErrorIndexList of [2, 5, 7] gives [7, 5, 2].
                    for (int i = autoBets_0.ShareBetsInfo.FollowErrorIndexList.Count - 1; i >= 0; i--)
                    {
                        int errorIndex = autoBets_0.ShareBetsInfo.FollowErrorIndexList[i];
                        errorIndexes.Add(errorIndex);
                    }

                    Class21.smethod_35(autoBets_0, errorIndexes, ref planList);
                }
                else if (!autoBets_0.ShareBetsInfo.IsFollowDone(autoBets_0.Expect))
                {
                    int index = -1;
                    autoBets_0.ShareBetsInfo.FollowErrorHint = "";

                    // FollowErrorHint is cleared first and passed by ref, so smethod_33 can leave
                    // a fresh hint for this check. Only a true result leads to the gap search
                    // below.
                    if (Class21.smethod_33(autoBets_0, ref index, ref autoBets_0.ShareBetsInfo.FollowErrorHint))
                    {
                        int count = planList.Count;

                        List<int> missingIndexes = new List<int>();

                        // Every position from index - 1 down to the current list count is
                        // collected. With 3 plans and an index of 6 this gives [5, 4]; an index at
                        // or below the count gives nothing, and smethod_35 is not called.
                        for (int j = index - 1; j >= count; j--)
                        {
                            missingIndexes.Add(j);
                        }

                        if (missingIndexes.Count > 0)
                        {
                            Class21.smethod_35(autoBets_0, missingIndexes, ref planList);
                        }
                    }
                }

                // A plan whose scheme already lists this expect was sent, or given up on, earlier
                // in the period, so it is dropped. A second call for the same expect therefore
                // retries only the rest. The result is a new list, separate from FollowPlanList.
                planList = (from t in planList
                            where !t.SchemeInfo.ExpectList.Contains(autoBets_0.Expect)
                            select t).ToList<SCPlan>();
                // The start entry is written only when something is left to send, so a repeated
                // call that finds every plan done adds no empty period to the history.
                if (planList.Count > 0) WritePeriodStartHistory(expect, planList.Count, autoBets_0.IsCombinaBets);
                // 本批方案全部已驗證或已略過 → 提示本批已完成
                if (CaptureLog.Enabled && planList.Count > 0)
                {
                    // Under CaptureLog the session shows a batch-finished message when
                    // TestSkip.ShouldSkip lists every remaining plan's FNName. The plans are still
                    // processed below.
                    bool __all = true;
                    foreach (SCPlan __pp in planList) { if (!TestSkip.ShouldSkip(__pp.FNName)) { __all = false; break; } }
                    if (__all) autoBets_0.ErrorState = "本批已完成：全部方案已驗證或已略過(可關閉自動投注)";
                }

                foreach (SCPlan followPlan in planList)
                {
                    BetsScheme schemeInfo = followPlan.SchemeInfo;
                    // IsBetsYes is cleared before each send and set again only after a successful
                    // single or multi-position send. The combined send at the end takes only plans
                    // whose scheme still has it false.
                    schemeInfo.IsBetsYes = false;

                    // GetLastPlan is read for each plan. When a last plan exists, its four gain
                    // and money strings are copied onto this one; otherwise those fields stay as
                    // they are.
                    SCPlan lastPlan = autoBets_0.GetLastPlan;

                    // Each follow plan is reset to a fresh pending state before pricing: upload
                    // time set to now, zero gain, WaitLottery state and the platform's current
                    // rebate.
                    followPlan.UploadTime = DateTime.Now;
                    followPlan.Gain = 0.0;
                    followPlan.State = followPlan.WaitLottery;
                    followPlan.Rebate = Convert.ToDouble(Class11.ptbase_0.Rebate);

                    if (lastPlan != null)
                    {
                        followPlan.FNGainString = lastPlan.FNGainString;
                        followPlan.FNMNGainString = lastPlan.FNMNGainString;
                        followPlan.FNMoneyString = lastPlan.FNMoneyString;
                        followPlan.FNMNMoneyString = lastPlan.FNMNMoneyString;
                    }

                    // 激活模擬計算
                    if (autoBets_0.IsSelectMN)
                    {
                        // 全局選中 模擬
                        followPlan.IsMNBets = true;
                    }
                    // An empty method id means the platform has no method for this play. The plan
                    // is failed and its name is banned through TestSkip, and the surrounding try
                    // stops a logging error from breaking the loop.
                    if (Class11.ptbase_0.GetPlayMethodID(followPlan.Type, followPlan.Play) == "")
                    {
                        autoBets_0.ErrorState = "平台不支持玩法(" + followPlan.ViewPlay + ")";
                        // failedNames only changes the outcome under combined betting, where it
                        // keeps the plan out of BetsMain.
                        failedNames.Add(followPlan.FNName);
                        recordFailure("平台不支持玩法");
                        try { TestSkip.WriteReason(followPlan.FNName, "平台不支持此玩法(無 method id)"); TestSkip.Ban(followPlan.FNName); } catch {}
                    }
                    else
                    {
                        // An empty prize string is handled like an unsupported play: the plan is
                        // failed, a reason is written and the name is banned. The plan is not
                        // sent.
                        string prize = Class11.ptbase_0.GetPrize(followPlan.Type, followPlan.Play);
                        if (prize == "")
                        {
                            autoBets_0.ErrorState = "没有找到玩法(" + followPlan.ViewPlay + ")的赔率";
                            failedNames.Add(followPlan.FNName);
                            recordFailure("查无赔率");
                            // 查無賠率=平台沒此玩法 → 下期不再載入此方案
                            try { TestSkip.WriteReason(followPlan.FNName, "查無賠率(平台未開此玩法)"); TestSkip.Ban(followPlan.FNName); } catch {}
                        }
                        else
                        {
                            // Unit here is the UnitType ordinal plus one, while the scheme branch
                            // uses UnitIndex directly. Both feed the 10^(Unit - 1) divisor below,
                            // so with Unit 2 a prize of 19.6 gives a Mode of 1.96.
                            followPlan.Money = (double)GetBetMoney(followPlan.UnitType);
                            followPlan.Unit = (int)followPlan.UnitType + 1;
                            //是否混合赔率(包含冒号) || 投注项名包含 涨跌、预测 : 设置赔率;赔率;赔率
                            if (followPlan.LotteryName.Contains("涨跌") || followPlan.LotteryName.Contains("预测") || AppInfo.GetMixPrizeMethodList(Class11.configurationStatus_0.Lottery.Group).Exists((string t) => followPlan.Play.Contains(t)) || (!string.IsNullOrEmpty(prize) && WebSocketSharp.Ext.Contains(prize, ':')))
                            {
                                // A plan gets a mixed prize string instead of a single Mode in
                                // three cases: its lottery name contains 涨跌 or 预测, its play
                                // matches the group's mix-prize method list, or the prize text
                                // itself contains a colon. For the partner codes listed here, the
                                // niuniu and PC28 prize is stored exactly as returned.
                                string[] partnerCodes = new string[4] { "FENNOFEN", "OLYL", "FENLAREX", "LORNETIX" };
                                string[] niuniuPlays = new string[4]   //棋牌牛牛投注项
                                {
                                    "棋牌牛牛",
                                    "棋牌斗牛大小单双",
                                    "棋牌牛牛双面",
                                    "棋牌牛牛梭哈"
                                };

                                //for [棋牌牛牛]投注项, 直接设置赔率
                                if ((Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPSSC) && niuniuPlays.Contains(followPlan.Play)) || Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPPC28))
                                {
                                    if (partnerCodes.Contains(AppInfo.Biaoshi)) followPlan.mixPrize = prize;
                                    else
                                    {
                                        // Other partners divide each value in the
                                        // name:value;name:value list by rate and then by 2. The
                                        // rate comes from FeePolicy.MixPrizeDivPow for this
                                        // partner, unit and group, so with rate 1, A:4;B:8 becomes
                                        // A:2;B:4. Each entry needs a value after its colon,
                                        // because pair[1] is read.
                                        double rate = FeePolicy.MixPrizeDivPow(AppInfo.Biaoshi, followPlan.Unit, Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPPC28));
                                        List<string> prizeItems = new List<string>();
                                        foreach (string entry in prize.Split(new char[]
                                        {
                                            ';'
                                        }, StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            string[] pair = entry.Split(new char[]
                                            {
                                                ':'
                                            },
                                            StringSplitOptions.RemoveEmptyEntries);
                                            prizeItems.Add(string.Format("{0}:{1}", pair[0], Convert.ToDouble(pair[1]) / rate / 2));
                                        }

                                        followPlan.mixPrize = string.Join(";", prizeItems);
                                    }
                                }
                                else
                                {
                                    // Outside niuniu and PC28 the prize is a plain colon-separated
                                    // list; each value is divided by 10^(Unit - 1) and joined
                                    // again. The builder starts empty, so it leaves a leading
                                    // colon that is trimmed: 9.8:19.6 with Unit 2 gives
                                    // :0.98:1.96, then 0.98:1.96.
                                    string[] prizeParts = prize.Split(new char[]
                                    {
                                        ':'
                                    });

                                    string mixPrize = string.Empty;

                                    foreach (string part in prizeParts)
                                    {
                                        mixPrize = string.Format("{0}:{1}", mixPrize, Convert.ToDouble(part) / Math.Pow(10.0, (double)(followPlan.Unit - 1)));
                                    }

                                    followPlan.mixPrize = mixPrize.TrimStart(new char[]
                                    {
                                        ':'
                                    });
                                }
                            }
                            else
                            {
                                // A single-prize play stores the scaled prize in Mode. For Unit 1
                                // the divisor is 1, so a prize of 1960 stays 1960.
                                followPlan.Mode = Convert.ToDouble(prize) / Math.Pow(10.0, (double)(followPlan.Unit - 1));

                                // When the platform reports IsBetsMoney1 for this unit type, Mode
                                // is reduced further, by a rule chosen from AppInfo.Biaoshi or the
                                // platform class.
                                if (Class11.ptbase_0.IsBetsMoney1(followPlan.UnitType))
                                {
                                    if (AppInfo.Biaoshi.Equals("LGZX") || AppInfo.Biaoshi.Equals("GAODE"))
                                    {
                                        // Mode is halved and then cut, not rounded, to four
                                        // decimals: 1.95555 becomes 0.977775 and then 0.9777.
                                        followPlan.Mode = Math.Truncate(followPlan.Mode / 2.0 * 10000.0) / 10000.0;
                                    }
                                    else if (AppInfo.Biaoshi.Equals("DZYL") || AppInfo.Biaoshi.Equals("ZTYL") || AppInfo.Biaoshi.Equals("VELTERA") || AppInfo.Biaoshi.Equals("JALDALIX") || AppInfo.Biaoshi.Equals("JALVELIN") || Class11.ptbase_0 is VELTERIX || Class11.ptbase_0 is ZALLELOR || Class11.ptbase_0 is TORDALIX)
                                    {
                                        var planMode = (decimal)followPlan.Mode;
                                        // The decimal cast keeps the floor step free of binary
                                        // rounding. Unless VsFullPrecision is set, Mode is floored
                                        // to a multiple of 1 / PlanEncryptCacheMs. This path does
                                        // not halve Mode.
                                        if (!VsFullPrecision) planMode = Math.Floor(planMode * new decimal(PlanEncryptCacheMs)) / new decimal(PlanEncryptCacheMs);
                                        followPlan.Mode = (double)planMode;
                                    }
                                    else
                                    {
                                        // All other partners simply halve Mode, with no
                                        // truncation.
                                        followPlan.Mode /= 2.0;
                                    }
                                }
                            }
                            // These two calls run only on the priced path, after Mode or mixPrize
                            // has been set; a plan that failed pricing never reaches them.
                            followPlan.ReplaceNumberListMode();
                            followPlan.ReplaceTimesDic();

                            // BetsNumber grows before the send, so it also counts follow plans
                            // whose send then fails.
                            autoBets_0.BetsNumber += followPlan.Number;

                            // Multi-position plays are sent through BetMultiPositionCore and never
                            // reach BetPlan. The continue at the end of this block keeps them
                            // off the single-bet path.
                            if (MultiPositionExpander.IsMultiPosition(followPlan.Play))
                            {
                                // BetMultiPositionCore receives autoBets_0.Expect, and its result
                                // alone decides success. No combined-betting deferral applies
                                // here, so a multi-position plan is sent and booked at once even
                                // when IsCombinaBets is set.
                                bool multiOk = BetMultiPositionCore(autoBets_0, followPlan, schemeInfo, autoBets_0.Expect);
                                if (multiOk)
                                {
                                    betsPlaced = true;
                                    successCount++;
                                    SetPTLoginCountData();
                                    // The booking adds the plan to the session PlanList and adds
                                    // its total money to the shared CurrentBetsMoney.
                                    // FollowPlanCountDic counts plans per CurrentExpect: a new key
                                    // starts at 1 and each later plan with the same expect adds
                                    // one.
                                    if (!schemeInfo.IsBetsYes)
                                    {
                                        // int_3 rises by one for each plan booked, on every
                                        // booking path in this method.
                                        autoBets_0.PlanList.Add(followPlan);
                                        autoBets_0.int_3++;
                                        autoBets_0.AddMTTZExpect(followPlan);
                                        string currentExpect = followPlan.CurrentExpect;
                                        if (!autoBets_0.ShareBetsInfo.FollowPlanCountDic.ContainsKey(currentExpect))
                                        {
                                            autoBets_0.ShareBetsInfo.FollowPlanCountDic[currentExpect] = 1;
                                        }
                                        else
                                        {
                                            Dictionary<string, int> followPlanCountDic = autoBets_0.ShareBetsInfo.FollowPlanCountDic;
                                            string key = currentExpect;
                                            int planCount = followPlanCountDic[key];
                                            followPlanCountDic[key] = planCount + 1;
                                        }
                                        double betMoney = Convert.ToDouble(followPlan.AutoTotalMoney("0", true));
                                        autoBets_0.ShareBetsInfo.CurrentBetsMoney += betMoney;
                                    }
                                    schemeInfo.IsBetsYes = true;
                                    // Adding the expect to ExpectList marks the scheme done for
                                    // this period, so the filter at the top of the follow branch
                                    // skips it on any later call for the same expect.
                                    if (!schemeInfo.ExpectList.Contains(autoBets_0.Expect)) schemeInfo.ExpectList.Add(autoBets_0.Expect);
                                }
                                else
                                {
                                    // For an IsQQG scheme, a failed send is passed to method_82
                                    // together with the expect.
                                    if (schemeInfo.IsQQG) method_82(schemeInfo, autoBets_0.Expect);
                                    failedNames.Add(followPlan.FNName);
                                    // The failure text prefers the platform's translation of
                                    // PTState from vmethod_3. If that call throws, the raw PTState
                                    // is recorded instead.
                                    try { recordFailure(Class11.ptbase_0.vmethod_3(autoBets_0.PTState)); }
                                    catch { recordFailure(autoBets_0.PTState); }
                                }
                                // SchemeBetSleep runs after success and after failure alike on
                                // this path, before the next plan.
                                SchemeBetSleep();
                                continue;
                            }

                            // PTState is saved before BetPlan so the checks below react only when
                            // this send changed it. A state left over from an earlier plan does
                            // not count as a new permanent error.
                            string previousState = autoBets_0.PTState;
                            if (!BetPlan(autoBets_0, followPlan, schemeInfo))
                            {
                                if (schemeInfo.IsQQG) method_82(schemeInfo, autoBets_0.Expect);

                                failedNames.Add(followPlan.FNName);

                                // Under combined betting a failed preparation records no reason
                                // here and does not sleep. Its name in failedNames keeps it out of
                                // BetsMain.
                                if (!autoBets_0.IsCombinaBets)
                                {
                                    // 優先取平台錯誤訊息; 為空時退回 ErrorState 或 PTState
                                    string __errShow = null;
                                    try { __errShow = Class11.ptbase_0.vmethod_3(autoBets_0.PTState); } catch {}
                                    // The shown reason falls back in order: the vmethod_3 text,
                                    // then ErrorState when it is non-empty, then the raw PTState.
                                    if (string.IsNullOrEmpty(__errShow)) __errShow = string.IsNullOrEmpty(autoBets_0.ErrorState) ? autoBets_0.PTState : autoBets_0.ErrorState;
                                    recordFailure(__errShow);
                                }

                                if (!autoBets_0.IsCombinaBets)
                                {
                                    // A permanent error adds the expect to ExpectList, so this
                                    // plan is not retried within the period. The plan's name is
                                    // also banned for later periods only when the cause mentions
                                    // 此玩法 together with 无法 or 無法.
                                    if (autoBets_0.PTState != previousState && IsPermanentBetError(autoBets_0.PTState))
                                    {
                                        if (!schemeInfo.ExpectList.Contains(autoBets_0.Expect)) schemeInfo.ExpectList.Add(autoBets_0.Expect);
                                        WebLogAgent.Info("方案【" + followPlan.FNName + "】永久性錯誤(维护/关闭), 本期跳過重試");
                                        string __cause = Class11.ptbase_0.vmethod_3(autoBets_0.PTState);
                                        if (string.IsNullOrEmpty(__cause)) __cause = autoBets_0.PTState;
                                        if (!string.IsNullOrEmpty(__cause) && __cause.Contains("此玩法") && (__cause.Contains("无法") || __cause.Contains("無法"))) TestSkip.Ban(followPlan.FNName);
                                    }
                                    // The sleep after a failure is skipped under combined betting,
                                    // where nothing has been sent yet.
                                    SchemeBetSleep();
                                }
                            }
                            else
                            {
                                SetPTLoginCountData();

                                // With combined betting a passing BetPlan only prepares the
                                // plan. Success, history and money are booked after BetsMain.
                                if (autoBets_0.IsCombinaBets)
                                {
                                    // The plan stays in planList with IsBetsYes false and its name
                                    // out of failedNames, which is what lets it into the combined
                                    // send.
                                    continue;
                                }

                                betsPlaced = true;
                                successCount++;

                                WritePlanSourceHistory(expect, followPlan, schemeInfo, true);

                                if (!schemeInfo.IsBetsYes)
                                {
                                    autoBets_0.PlanList.Add(followPlan);
                                    autoBets_0.int_3++;
                                    autoBets_0.AddMTTZExpect(followPlan);

                                    string currentExpect = followPlan.CurrentExpect;
                                    if (!autoBets_0.ShareBetsInfo.FollowPlanCountDic.ContainsKey(currentExpect))
                                    {
                                        autoBets_0.ShareBetsInfo.FollowPlanCountDic[currentExpect] = 1;
                                    }
                                    else
                                    {
                                        Dictionary<string, int> followPlanCountDic = autoBets_0.ShareBetsInfo.FollowPlanCountDic;
                                        string key = currentExpect;
                                        int planCount = followPlanCountDic[key];
                                        followPlanCountDic[key] = planCount + 1;
                                    }

                                    double betMoney = Convert.ToDouble(followPlan.AutoTotalMoney("0", true));
                                    autoBets_0.ShareBetsInfo.CurrentBetsMoney += betMoney;
                                }

                                schemeInfo.IsBetsYes = true;
                                if (!schemeInfo.ExpectList.Contains(autoBets_0.Expect))
                                {
                                    schemeInfo.ExpectList.Add(autoBets_0.Expect);
                                }

                                SchemeBetSleep();
                            }
                        }
                    }
                }
            }
            else
            {
                // A scheme that already holds this expect in ExpectList was sent, failed
                // permanently or was closed out earlier in the period, so a repeated call works
                // only on the rest.
                List<BetsScheme> pendingSchemes = autoBets_0.BetsSchemeDic.Values.Where(t => !t.ExpectList.Contains(autoBets_0.Expect)).ToList();
                // lastPlan is read once before the loop, so every scheme in this period is checked
                // against the same previous plan in the WaitLottery guard below.
                SCPlan lastPlan = autoBets_0.GetLastPlan;
                if (pendingSchemes.Count > 0)
                {
                    WritePeriodStartHistory(expect, pendingSchemes.Count, autoBets_0.IsCombinaBets);
                }
                // 每期活躍方案上限: 依開獎周期估算可送出的支數
                int activeLimit = 10;
                int activeUsed = 0;
                // The cap applies only under CaptureLog. Otherwise activeUsed and activeLimit are
                // never checked and every pending scheme is tried.
                if (CaptureLog.Enabled)
                {
                    try
                    {
                        double intervalSec = Class11.configurationStatus_0.Lottery.OpenInterval * 60.0;
                        if (intervalSec > 0.0)
                        {
                            // fitCount is (interval seconds - 8) / 1.2, truncated and at least 1,
                            // and it can only lower the default of 10. OpenInterval 1 gives (60 -
                            // 8) / 1.2 = 43, so the cap stays 10; OpenInterval 0.2 gives (12 - 8)
                            // / 1.2 = 3, so at most 3 schemes are sent.
                            int fitCount = (int)((intervalSec - 8.0) / 1.2);
                            if (fitCount < 1) fitCount = 1;
                            if (fitCount < activeLimit) activeLimit = fitCount;
                        }
                    }
                    catch {}
                    // A non-empty AUTOBET_ACTIVE environment variable replaces the computed cap,
                    // with a minimum of 1. A value that does not parse leaves the cap as computed.
                    try { string activeText = Environment.GetEnvironmentVariable("AUTOBET_ACTIVE"); if (!string.IsNullOrEmpty(activeText)) activeLimit = Math.Max(1, Convert.ToInt32(activeText)); } catch {}
                    // 本批方案與尚未退場的方案數
                    List<BetsScheme> allSchemes = autoBets_0.BetsSchemeDic.Values.ToList();
                    int unsentCount = 0;
                    // unsentCount covers the whole pool, not only this period's pending schemes,
                    // and counts those that TestSkip has not retired.
                    foreach (BetsScheme candidate in allSchemes) { if (!TestSkip.ShouldSkip(candidate.String_0)) unsentCount++; }
                    try {
                        var shownIds = new HashSet<string>();
                        foreach (BetsScheme candidate in allSchemes) shownIds.Add(candidate.String_0);
                        // ProgressBoard receives the period, the pool size, the remaining count
                        // and the set of pool names. Any failure there is ignored.
                        ProgressBoard.Write(expect, allSchemes.Count, unsentCount, shownIds);
                    } catch {}
                    // There are three outcomes: if every scheme is retired the batch ends, an
                    // empty pool advances at once, and otherwise the remaining count is logged
                    // when it changes.
                    if (allSchemes.Count > 0 && unsentCount == 0)
                    {
                        // 本批所有方案皆已退場 → 換批
                        if (!_batchDoneLogged) { _batchDoneLogged = true; WebLogAgent.Info(string.Format("[自動測試] 本批已完成：{0} 個方案全部退場(明細見 _capture\\skip_reasons.tsv; 未列者=中獎驗證)", allSchemes.Count)); ProgressBoard.Event(string.Format("本批完成: {0} 支全部退場", allSchemes.Count)); }
                        // 尚有待開獎方案時先等結算(上限 開獎周期*3+15s), 逾時則直接換批
                        bool __settleHold = false;
                        try
                        {
                            // Before switching batches, the code waits while any plan in PlanList
                            // still reports CheckPlanIsWait. The wait is timed from the first call
                            // that saw it, stored in _settleHoldSince.
                            bool __inflightPlan = autoBets_0.PlanList.Any(pp => pp != null && pp.CheckPlanIsWait());
                            if (__inflightPlan)
                            {
                                double __holdCap = 60; try { __holdCap = Class11.configurationStatus_0.Lottery.OpenInterval * 60.0; } catch {}
                                if (__holdCap <= 0) __holdCap = 60;
                                if (_settleHoldSince == DateTime.MinValue) _settleHoldSince = DateTime.Now;
                                double __heldSec = (DateTime.Now - _settleHoldSince).TotalSeconds;
                                // The hold limit is three draw intervals plus 15 seconds, so
                                // OpenInterval 1 gives 60 * 3 + 15 = 195 seconds. A missing or
                                // non-positive interval falls back to 60 seconds, which also gives
                                // 195.
                                if (__heldSec <= __holdCap * 3 + 15)
                                {
                                    __settleHold = true;
                                    if (!_settleHoldLogged) { _settleHoldLogged = true; TestSkip.Trace(expect, "(批次)", "等待結算", "本批全退場, 尚有待開獎方案 → 等最後一期結算再接續"); ProgressBoard.Event("本批完成, 等最後一期開獎結算後再接續"); }
                                }
                                else
                                {
                                    // Once the limit is passed, the wait is dropped with a trace
                                    // and the batch advances in the same call.
                                    TestSkip.Trace(expect, "(批次)", "等待結算逾時", "等 " + ((int)__heldSec).ToString() + "s 仍有待開獎方案, 放棄等待直接接續");
                                }
                            }
                        } catch {}
                        if (!__settleHold)
                        {
                            // Clearing _settleHoldSince and _settleHoldLogged lets the next batch
                            // start its own hold timer and log its own wait message.
                            _settleHoldSince = DateTime.MinValue; _settleHoldLogged = false;
                            TryAdvanceBatch(autoBets_0);
                        }
                    }
                    else if (allSchemes.Count == 0)
                    {
                        TryAdvanceBatch(autoBets_0);
                    }
                    else if (allSchemes.Count > 0)
                    {
                        // Resetting _batchDoneLogged lets the done message appear again once this
                        // batch finishes. _lastLeftLogged stops the remaining-count line from
                        // repeating every period while the number stays the same.
                        _batchDoneLogged = false;
                        if (unsentCount != _lastLeftLogged)
                        {
                            _lastLeftLogged = unsentCount;
                            WebLogAgent.Info(string.Format("[自動測試] 本批進行中：剩 {0}/{1} 個方案待驗", unsentCount, allSchemes.Count));
                        }
                    }
                }
                if (CaptureLog.Enabled && pendingSchemes.Count > 0)
                {
                    // 輪轉起點: 前期未輪到的方案移到前面
                    int __off = _rotateOffset % pendingSchemes.Count;
                    // The first _rotateOffset mod count schemes move to the end of the list. With
                    // 7 pending schemes and an offset of 9, the first 2 go to the back.
                    if (__off > 0) { var __head = pendingSchemes.GetRange(0, __off); pendingSchemes.RemoveRange(0, __off); pendingSchemes.AddRange(__head); }
                    TestSkip.Trace(expect, "(統計)", "本期待跑", string.Format("betsSchemes={0} / 池={1} 輪轉起點={2}", pendingSchemes.Count, autoBets_0.BetsSchemeDic.Count, __off));
                }
                // The loop body is one try per scheme. An exception is traced, recorded through
                // TestSkip and logged, and the loop goes on to the next scheme.
                foreach (BetsScheme scheme in pendingSchemes)
                {
                    walkedCount++;
                    // scanIndex rises before any skip, so after a break it points just past the
                    // scheme that stopped the loop; the close-out loop below relies on this.
                    scanIndex++;
                    try {
                    scheme.IsBetsYes = false;
                    if (CaptureLog.Enabled)
                    {
                        TestSkip.Trace(expect, scheme.String_0, "進入", "第" + walkedCount.ToString() + "支");
                        // A retired scheme, or one over the cap, is skipped without touching
                        // planList, failedNames or ExpectList, so it stays pending for a later
                        // call in this period.
                        if (TestSkip.ShouldSkip(scheme.String_0)) { TestSkip.Trace(expect, scheme.String_0, "已退場", "skip.txt"); continue; }
                        if (!(activeUsed < activeLimit)) { TestSkip.Trace(expect, scheme.String_0, "名額滿", "上限" + activeLimit.ToString()); continue; }
                        // Only schemes that pass both checks take a slot. activeUsed enforces the
                        // limit within this call, and activeCount feeds the rotation offset at the
                        // end.
                        activeUsed++; activeCount++;
                    }

                    // A new SCPlan is built for each scheme on every call.
                    SCPlan plan = new SCPlan();
                    if (autoBets_0.IsCombinaBets)
                    {
                        // With combined betting the plan joins planList before it is checked.
                        // Plans that fail later are kept out of the combined send through
                        // failedNames; one that waits for the last plan's draw leaves planList.
                        planList.Add(plan);
                    }

                    plan.SchemeInfo = scheme;
                    plan.FNName = scheme.String_0;
                    plan.ParentFNName = scheme.ParentFNName;
                    plan.IsViewFNEncrypt = scheme.SchemeInfo.IsViewFNEncrypt;
                    plan.FNCHType = scheme.SchemeInfo.CHType;
                    plan.UploadTime = DateTime.Now;
                    plan.LotteryName = autoBets_0.LotteryName;
                    plan.LotteryID = autoBets_0.LotteryID;
                    // BeginExpect and EndExpect both start at this period. A send may leave a
                    // different BeginExpect, which the back-fill after a success reads.
                    plan.BeginExpect = (plan.EndExpect = expect);
                    plan.CurrentExpectId = Class11.class24_0.class14_0.ptbase_0.ExpectID;
                    plan.PlayType = scheme.PlayType;
                    plan.PlayName = scheme.PlayName;
                    plan.RXWZ = scheme.RXWZ;
                    plan.RXZJ = scheme.RXZJ;
                    plan.Gain = 0.0;
                    plan.State = plan.WaitLottery;
                    plan.Rebate = Convert.ToDouble(Class11.ptbase_0.Rebate);

                    // Automatic switching between MN and real mode runs only when the session has
                    // not selected MN globally; when it has, the plan is forced to MN further
                    // down.
                    if (!autoBets_0.IsSelectMN)
                    {
                        FNBase fnbase = scheme.SchemeInfo.fnbase_0;

                        // A scheme in MN mode checks autoBets_0.Gain(true). A loss is compared by
                        // its absolute value with ZSBetsMoney1, and a gain with ZSBetsMoney2. Each
                        // is replaced by the scheme's fnbase value when that is non-empty, then
                        // raised by MNBetsGainSave and passed through smethod_253. Reaching the
                        // threshold switches plan and scheme to real mode, stores the gain in
                        // MNBetsGainSave and calls DefaultTimes(false).
                        if (scheme.IsMNBets)
                        {
                            plan.IsMNBets = true;

                            double mnGain = autoBets_0.Gain(true);

                            if (mnGain < 0)
                            {
                                string startMoney = autoBets_0.ZSBetsMoney1;

                                if (fnbase.GetZSBetsMoney1 != "")
                                {
                                    startMoney = fnbase.GetZSBetsMoney1;
                                }

                                // An empty threshold string turns the switch off. A non-numeric
                                // one throws and is caught by the per-scheme handler, which skips
                                // the scheme.
                                if (startMoney != "")
                                {
                                    double effectBetScore = Convert.ToDouble(startMoney) + scheme.MNBetsGainSave;
                                    effectBetScore = Class1.smethod_253(effectBetScore);

                                    mnGain = Math.Abs(mnGain);

                                    if (mnGain >= effectBetScore)
                                    {
                                        plan.IsMNBets = false;

                                        scheme.IsMNBets = false;
                                        scheme.MNBetsGainSave = mnGain;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                            else
                            {
                                string startMoney = autoBets_0.ZSBetsMoney2;

                                if (fnbase.GetZSBetsMoney2 != "")
                                {
                                    startMoney = fnbase.GetZSBetsMoney2;
                                }

                                if (startMoney != "")
                                {
                                    double effectBetScore = Convert.ToDouble(startMoney) + scheme.MNBetsGainSave;
                                    effectBetScore = Class1.smethod_253(effectBetScore);

                                    if (mnGain >= effectBetScore)
                                    {
                                        plan.IsMNBets = false;

                                        scheme.IsMNBets = false;
                                        scheme.MNBetsGainSave = mnGain;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The real-mode side mirrors this: Gain(false) is checked against
                            // MNBetsMoney2 for a loss or MNBetsMoney1 for a gain, plus
                            // ZSBetsGainSave. Reaching it switches plan and scheme to MN mode and
                            // stores the gain in ZSBetsGainSave.
                            double realGain = autoBets_0.Gain(false);

                            if (realGain < 0)
                            {
                                string stopMoney = autoBets_0.MNBetsMoney2;

                                if (fnbase.GetMNBetsMoney2 != "")
                                {
                                    stopMoney = fnbase.GetMNBetsMoney2;
                                }

                                if (stopMoney != "")
                                {
                                    double effectBetScore = Convert.ToDouble(stopMoney) + scheme.ZSBetsGainSave;
                                    effectBetScore = Class1.smethod_253(effectBetScore);

                                    realGain = Math.Abs(realGain);

                                    if (realGain >= effectBetScore)
                                    {
                                        plan.IsMNBets = true;

                                        scheme.IsMNBets = true;
                                        scheme.ZSBetsGainSave = realGain;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                            else
                            {
                                string stopMoney = autoBets_0.MNBetsMoney1;

                                if (fnbase.GetMNBetsMoney1 != "")
                                {
                                    stopMoney = fnbase.GetMNBetsMoney1;
                                }

                                if (stopMoney != "")
                                {
                                    double effectBetScore = Convert.ToDouble(stopMoney) + scheme.ZSBetsGainSave;
                                    effectBetScore = Class1.smethod_253(effectBetScore);

                                    if (realGain >= effectBetScore)
                                    {
                                        plan.IsMNBets = true;

                                        scheme.IsMNBets = true;
                                        scheme.ZSBetsGainSave = realGain;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                        }
                    }
                    // schemeTimes supplies the unit, times type, times table, FB list and BT name,
                    // which are copied onto the plan below.
                    SCTimesCount schemeTimes = scheme.Times;

                    // When ShouldLockUnitToYuan is true, the unit on schemeTimes is forced to Yuan
                    // with index 0 before the plan reads it.
                    if (Class1.ShouldLockUnitToYuan())
                    {
                        schemeTimes.Unit = SCUnitType.Yuan;
                        schemeTimes.UnitIndex = 0;
                    }

                    // Unit here is the UnitIndex itself, not the ordinal plus one used in the
                    // follow branch.
                    plan.Unit = schemeTimes.UnitIndex;
                    plan.UnitType = schemeTimes.Unit;
                    plan.Money = (double)GetBetMoney(schemeTimes.Unit);
                    // Each scheme plan covers one cycle, with both the starting and the current
                    // cycle set to 1.
                    plan.Cycle = 1;
                    plan.CurrentCycle = 1;
                    plan.TimesType = schemeTimes.BTType;
                    plan.TimesDic = schemeTimes.GetBetsTimesList;
                    plan.FBDic = schemeTimes.FBList;
                    plan.BTFNName = schemeTimes.FNName;

                    if (lastPlan != null)
                    {
                        plan.FNGainString = lastPlan.FNGainString;
                        plan.FNMNGainString = lastPlan.FNMNGainString;
                        plan.FNMoneyString = lastPlan.FNMoneyString;
                        plan.FNMNMoneyString = lastPlan.FNMNMoneyString;
                    }

                    // The WaitLottery guard applies when the previous plan is still WaitLottery
                    // for a different expect and this scheme's play name contains neither 涨跌 nor
                    // 预测.
                    if (!plan.SchemeInfo.PlayName.Contains("涨跌") && !plan.SchemeInfo.PlayName.Contains("预测")
                        && lastPlan != null && !string.IsNullOrEmpty(lastPlan.State) && lastPlan.State.Equals(plan.WaitLottery) && !lastPlan.CurrentExpect.Equals(expect))
                    {
                        // 上一筆計畫落後 3 期以上仍為 WaitLottery 則強制重置, 否則本期不投
                        bool __drained = false; long __a; long __b;
                        // Both expects must parse as long. With 1005 now and 1002 last the gap is
                        // 3, so the last plan is set to AlreadLottery and this scheme goes ahead;
                        // a gap of 2, or an expect that does not parse, skips the scheme.
                        if (long.TryParse(expect, out __a) && long.TryParse(lastPlan.CurrentExpect, out __b))
                        {
                            if (__a - __b >= 3)
                            {
                                string __ce = lastPlan.CurrentExpect; long __dg = __a - __b; string __fn = plan.FNName;
                                lastPlan.State = plan.AlreadLottery; __drained = true;
                                WebLogAgent.Warn(string.Format("[WaitLottery 卡死防護] 強制重置 {0} 從期 {1} 到 {2}, 差 {3} 期", __fn, __ce, expect, __dg));
                            }
                        }
                        // lastPlan is the same for every scheme, so a skip here repeats for each
                        // later scheme the guard applies to. Removing the plan from planList keeps
                        // the combined send from picking it up.
                        if (!__drained) { TestSkip.Trace(expect, plan.FNName, "等上期開獎", "上一筆計畫仍 WaitLottery(期" + lastPlan.CurrentExpect + ") → 本期整批不投"); planList.Remove(plan); continue; }
                    }

                    // 激活模擬計算
                    if (autoBets_0.IsSelectMN)
                    {
                        // 全局選中 模擬
                        plan.IsMNBets = true;
                    }
                    // Pricing failures from here on leave ExpectList unchanged, so a repeated call
                    // in the same period tries the scheme again unless, under CaptureLog, TestSkip
                    // now retires it.
                    if (Class11.ptbase_0.GetPlayMethodID(plan.Type, plan.Play) == "")
                    {
                        autoBets_0.ErrorState = "平台不支持玩法(" + plan.ViewPlay + ")";
                        failedNames.Add(plan.FNName);
                        recordFailure("平台不支持玩法");
                        TestSkip.Trace(expect, plan.FNName, "無methodID", plan.Play);
                        try { TestSkip.WriteReason(plan.FNName, "平台不支持此玩法(無 method id)"); TestSkip.Ban(plan.FNName); } catch {}
                        continue;
                    }
                    // Pricing below follows the same rules as the follow branch, with plan.Unit
                    // taken from UnitIndex.
                    string prize = Class11.ptbase_0.GetPrize(plan.Type, plan.Play);
                    if (prize == "")
                    {
                        autoBets_0.ErrorState = "没有找到玩法(" + plan.ViewPlay + ")的赔率";
                        failedNames.Add(plan.FNName);
                        recordFailure("查无赔率");
                        TestSkip.Trace(expect, plan.FNName, "查無賠率", plan.Play);
                        // 查無賠率=平台沒此玩法 → 下期不再載入此方案
                        try { TestSkip.WriteReason(plan.FNName, "查無賠率(平台未開此玩法)"); TestSkip.Ban(plan.FNName); } catch {}
                        continue;
                    }

                    // 获取赔率
                    if (plan.LotteryName.Contains("涨跌") || plan.LotteryName.Contains("预测") || AppInfo.GetMixPrizeMethodList(Class11.configurationStatus_0.Lottery.Group).Exists((string t) => plan.Play.Contains(t)) || (!string.IsNullOrEmpty(prize) && WebSocketSharp.Ext.Contains(prize, ':')))
                    {
                        string[] partnerCodes = new string[4] { "FENNOFEN", "OLYL", "FENLAREX", "LORNETIX" };
                        string[] niuniuPlays = new string[4]   //棋牌牛牛投注项
                        {
                            "棋牌牛牛",
                            "棋牌斗牛大小单双",
                            "棋牌牛牛双面",
                            "棋牌牛牛梭哈"
                        };

                        //for [棋牌牛牛]投注项, 直接设置赔率
                        if ((Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPSSC) && niuniuPlays.Contains(plan.Play)) || Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPPC28))
                        {
                            if (partnerCodes.Contains(AppInfo.Biaoshi)) plan.mixPrize = prize;
                            else
                            {
                                // Each value in the name:value list is divided by rate and then by
                                // 2, exactly as in the follow branch.
                                double rate = FeePolicy.MixPrizeDivPow(AppInfo.Biaoshi, plan.Unit, Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPPC28));
                                List<string> prizeItems = new List<string>();
                                foreach (string entry in prize.Split(new char[]
                                {
                                    ';'
                                }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    string[] pair = entry.Split(new char[]
                                    {
                                        ':'
                                    },
                                    StringSplitOptions.RemoveEmptyEntries);
                                    prizeItems.Add(string.Format("{0}:{1}", pair[0], Convert.ToDouble(pair[1]) / rate / 2));
                                }

                                plan.mixPrize = string.Join(";", prizeItems);
                            }
                        }
                        else
                        {
                            string[] prizeParts = prize.Split(new char[]
                            {
                                ':'
                            });

                            string mixPrize = string.Empty;

                            foreach (string part in prizeParts)
                            {
                                mixPrize = string.Format("{0}:{1}", mixPrize, Convert.ToDouble(part) / Math.Pow(10.0, (double)(plan.Unit - 1)));
                            }

                            plan.mixPrize = mixPrize.TrimStart(new char[]
                            {
                                ':'
                            });
                        }
                    }
                    else
                    {
                        // The single-prize Mode and the IsBetsMoney1 reductions match the follow
                        // branch exactly.
                        plan.Mode = Convert.ToDouble(prize) / Math.Pow(10.0, (double)(plan.Unit - 1));

                        if (Class11.ptbase_0.IsBetsMoney1(plan.UnitType))
                        {
                            if (AppInfo.Biaoshi.Equals("LGZX") || AppInfo.Biaoshi.Equals("GAODE"))
                            {
                                plan.Mode = Math.Truncate(plan.Mode / 2.0 * 10000.0) / 10000.0;
                            }
                            else if (AppInfo.Biaoshi.Equals("DZYL") || AppInfo.Biaoshi.Equals("ZTYL") || AppInfo.Biaoshi.Equals("VELTERA") || AppInfo.Biaoshi.Equals("JALDALIX") || AppInfo.Biaoshi.Equals("JALVELIN") || Class11.ptbase_0 is VELTERIX || Class11.ptbase_0 is ZALLELOR || Class11.ptbase_0 is TORDALIX)
                            {
                                var planMode = (decimal)plan.Mode;
                                if (!VsFullPrecision) planMode = Math.Floor(planMode * new decimal(PlanEncryptCacheMs)) / new decimal(PlanEncryptCacheMs);
                                plan.Mode = (double)planMode;
                            }
                            else
                            {
                                plan.Mode /= 2.0;
                            }
                        }
                    }

                    List<string> numberList = new List<string>();
                    // method_76 fills numberList. A false return fails this scheme for the period,
                    // with the reason taken from ErrorState or, when that is empty, a default
                    // text.
                    if (!method_76(autoBets_0, plan, scheme, ref numberList))
                    {
                        // 產號失敗: 選號未能產生有效投注號碼
                        string __pfErr = autoBets_0.ErrorState;
                        if (string.IsNullOrEmpty(__pfErr)) __pfErr = "选号未能产生有效投注号码";
                        TestSkip.Trace(expect, plan.FNName, "產號失敗", __pfErr);
                        try { TestSkip.LogUnsuccess("產號失敗", plan.FNName, __pfErr); } catch {}
                        try { TestSkip.RecordFail(plan.FNName, "產號失敗: " + __pfErr); } catch {}
                        // 外接計劃方案: 附上最後讀到的內容與時間
                        bool __isWjjh = false;
                        // For an FNWJJH source the reason is replaced by the last line read, cut
                        // to 30 characters plus an ellipsis, and its read time as mm:ss.fff, or ?
                        // when no read time is set.
                        try { __isWjjh = (scheme.SchemeInfo != null && scheme.SchemeInfo.fnbase_0 is FNWJJH); } catch {}
                        if (__isWjjh)
                        {
                            try
                            {
                                FNWJJH __w = scheme.SchemeInfo.fnbase_0 as FNWJJH;
                                string __line = __w.LastReadLine ?? "";
                                if (__line.Length > 30) __line = __line.Substring(0, 30) + "…";
                                string __ts = __w.LastReadTime != DateTime.MinValue ? __w.LastReadTime.ToString("mm:ss.fff") : "?";
                                __pfErr = "【" + plan.FNName + "】窗口 " + __ts + " 仍显示「" + __line + "」";
                            }
                            catch {}
                        }
                        failedNames.Add(plan.FNName);
                        // The recorded reason carries a prefix that differs for FNWJJH sources, so
                        // these failures count under separate keys in the summary.
                        recordFailure((__isWjjh ? "外接计划产号失败:" : "产号失败:") + __pfErr);
                        continue;
                    }
                    plan.NumberList = numberList;
                    // Number is the bet count of the platform number list for this play and RXWZ.
                    // It is added to BetsNumber before the send, so failed sends are counted too.
                    plan.Number = Class1.GetBetsCodeCount(plan.GetPTNumberList(null), plan.Play, plan.RXWZ);
                    autoBets_0.BetsNumber += plan.Number;

                    // 金額墊高: 單期總額低於下限時按比例放大倍數
                    if (CaptureLog.Enabled && plan.Number > 0)
                    {
                        try
                        {
                            // The floor defaults to 0.1 and AUTOBET_BETFLOOR can replace it; a
                            // value of 0 or less turns the raise off.
                            double betFloor = 0.1;
                            try
                            {
                                string floorText = Environment.GetEnvironmentVariable("AUTOBET_BETFLOOR");
                                if (!string.IsNullOrEmpty(floorText)) betFloor = Convert.ToDouble(floorText);
                            }
                            catch {}
                            double totalMoney = 0.0;
                            try { totalMoney = plan.AutoTotalMoney("0", true); } catch {}
                            // The raise applies only when the total is positive, below the floor
                            // by more than 1e-9, and a times list exists under key "0".
                            if (betFloor > 0.0 && totalMoney > 0.0 && totalMoney < betFloor - 1e-9 && plan.TimesDic != null && plan.TimesDic.ContainsKey("0"))
                            {
                                // The factor is the ceiling of floor / total, with 1e-9 subtracted
                                // so float error does not push an exact ratio up a step: a total
                                // of 0.02 and a floor of 0.1 give 5. Only the positive entries of
                                // TimesDic["0"] are multiplied, in place.
                                int factor = (int)Math.Ceiling(betFloor / totalMoney - 1e-9);
                                if (factor > 1)
                                {
                                    List<double> timesList = plan.TimesDic["0"];
                                    for (int t = 0; t < timesList.Count; t++) if (timesList[t] > 0.0) timesList[t] = timesList[t] * factor;
                                    try { TestSkip.Trace(expect, plan.FNName, "金額墊高", "注" + plan.Number.ToString() + "×單注=" + totalMoney.ToString("0.###") + "<下限" + betFloor.ToString() + " → 倍率×" + factor.ToString()); } catch {}
                                }
                            }
                        }
                        catch {}
                    }

                    // 平台已進入下一期 → 本期剩餘方案封盤棄投
                    try
                    {
                        // The platform's current period comes from the countdown provider, or from
                        // ptbase_0.Expect when the provider gives nothing.
                        string platformCycle = null;
                        if (Class11.ptbase_0 != null)
                        {
                            CountdownProviderBase countdown = Class11.ptbase_0.CountdownProvider;
                            if (countdown != null) platformCycle = countdown.CurrentCycleValue;
                            if (string.IsNullOrEmpty(platformCycle)) platformCycle = Class11.ptbase_0.Expect;
                        }
                        // The check is skipped while Class11.bool_20 is set. Ordinal comparison of
                        // equal-length period strings orders them like numbers, so 1005 before
                        // 1006 means the platform has moved on; strings of different lengths are
                        // never compared.
                        if (!Class11.bool_20 && !string.IsNullOrEmpty(platformCycle) && !string.IsNullOrEmpty(expect) && platformCycle.Length == expect.Length && string.CompareOrdinal(expect, platformCycle) < 0)
                        {
                            TestSkip.Trace(expect, plan.FNName, "封盤棄投", "平台已在" + platformCycle + "期 剩" + RemainSecNow().ToString() + "s");
                            // The close stops the loop before this scheme is sent and takes back
                            // the slot counted for it. The close-out after the loop marks this
                            // scheme and every later one.
                            periodClosed = true;
                            periodClosedReason = "平台已进入第" + platformCycle + "期";
                            failedNames.Add(plan.FNName);
                            if (activeCount > 0) activeCount--;
                            break;
                        }
                    }
                    catch {}

                    if (CaptureLog.Enabled && MultiPositionExpander.IsMultiPosition(plan)) TestSkip.Trace(expect, plan.FNName, "多位置(投注,不驗證)", plan.Play);
                    // Under combined betting these plans are also sent at once and booked here,
                    // not in the final BetsMain.
                    if (MultiPositionExpander.IsMultiPosition(plan))
                    {
                        bool multiOk = BetMultiPositionCore(autoBets_0, plan, scheme, expect);
                        if (multiOk)
                        {
                            betsPlaced = true;
                            successCount++;
                            TestSkip.Trace(expect, plan.FNName, "投注成功", "多位置 剩" + RemainSecNow().ToString() + "s");
                            try { TestSkip.RecordOk(plan.FNName); } catch {}
                            SetPTLoginCountData();
                            if (!scheme.IsBetsYes)
                            {
                                autoBets_0.PlanList.Add(plan);
                                autoBets_0.int_3++;
                                autoBets_0.AddMTTZExpect(plan);
                                // In SendBets mode, a booked plan with non-zero total money is
                                // also queued in SendPlanList.
                                if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.SendBets && plan.AutoTotalMoney("0", true) != 0.0)
                                {
                                    autoBets_0.ShareBetsInfo.SendPlanList.Add(plan);
                                }
                            }
                            scheme.IsBetsYes = true;
                            if (!scheme.ExpectList.Contains(expect)) scheme.ExpectList.Add(expect);

                            // 平台回應期號與本期不同時補登
                            try
                            {
                                // If the send left a BeginExpect different from this period, that
                                // expect is also added to ExpectList, so the scheme is treated as
                                // done for both.
                                string __real = plan.BeginExpect;
                                if (!string.IsNullOrEmpty(__real) && __real != expect && !scheme.ExpectList.Contains(__real))
                                {
                                    scheme.ExpectList.Add(__real);
                                    TestSkip.Trace(expect, plan.FNName, "入帳期補登", __real + " (平台回應期號)");
                                }
                            } catch {}
                        }
                        else
                        {
                            failedNames.Add(plan.FNName);
                            // The text falls back to the raw PTState when vmethod_3 returns
                            // nothing. If vmethod_3 throws, __mpNote stays null and recordFailure
                            // stores 未知错误.
                            string __mpNote = null; try { __mpNote = Class11.ptbase_0.vmethod_3(autoBets_0.PTState); if (string.IsNullOrEmpty(__mpNote)) __mpNote = autoBets_0.PTState; } catch {}
                            TestSkip.Trace(expect, plan.FNName, "投注失敗", "多位置: " + __mpNote + " 剩" + RemainSecNow().ToString() + "s");
                            recordFailure(__mpNote);
                            // A message containing 此玩法 together with 无法 or 無法 writes a reason and
                            // bans the plan's name.
                            if (!string.IsNullOrEmpty(__mpNote) && __mpNote.Contains("此玩法") && (__mpNote.Contains("无法") || __mpNote.Contains("無法"))) { try { TestSkip.WriteReason(plan.FNName, "此玩法无法: " + __mpNote); TestSkip.Ban(plan.FNName); } catch {} }
                            try { TestSkip.RecordFail(plan.FNName, __mpNote); } catch {}
                        }
                        SchemeBetSleep();
                        continue;
                    }

                    // As in the follow branch, only a PTState changed by this BetPlan call counts
                    // for the permanent-error and closed-period checks.
                    string previousState = autoBets_0.PTState;
                    if (!BetPlan(autoBets_0, plan, scheme))
                    {
                        if (scheme.IsQQG)
                        {
                            method_82(scheme, expect);
                        }

                        failedNames.Add(plan.FNName);

                        if (!autoBets_0.IsCombinaBets)
                        {
                            string __errShow = null;
                            try { __errShow = Class11.ptbase_0.vmethod_3(autoBets_0.PTState); if (string.IsNullOrEmpty(__errShow)) __errShow = autoBets_0.PTState; } catch {}

                            if (autoBets_0.PTState != previousState && IsPermanentBetError(autoBets_0.PTState))
                            {
                                if (!scheme.ExpectList.Contains(expect)) scheme.ExpectList.Add(expect);
                                WebLogAgent.Info("方案【" + plan.FNName + "】永久性錯誤(维护/关闭), 本期跳過重試");
                                // IsPlayClosedError decides the ban here; any other permanent
                                // error only skips the scheme for this period.
                                if (IsPlayClosedError(autoBets_0.PTState)) { try { TestSkip.WriteReason(plan.FNName, "此玩法无法/维护/关闭: " + __errShow); TestSkip.Ban(plan.FNName); } catch {} }
                            }
                            TestSkip.Trace(expect, plan.FNName, "投注失敗", __errShow + " 剩" + RemainSecNow().ToString() + "s");
                            recordFailure(__errShow);
                            try { TestSkip.RecordFail(plan.FNName, __errShow); } catch {}
                            // 平台當前期已封: 本期剩餘方案不再送出
                            if (autoBets_0.PTState != previousState && IsPeriodClosedError(autoBets_0.PTState)) { periodClosed = true; periodClosedReason = __errShow; if (activeCount > 0) activeCount--; break; }
                            // The sleep is reached only when the error did not close the period. A
                            // closed-period error, detected like the permanent one through a
                            // changed PTState, breaks out instead, takes back this scheme's slot
                            // and leaves the close-out to mark it and every later pending scheme.
                            SchemeBetSleep();
                        }
                    }
                    else
                    {
                        SetPTLoginCountData();

                        if (autoBets_0.IsCombinaBets)
                        {
                            continue;
                        }

                        betsPlaced = true;
                        successCount++;
                        // The success trace lists the bet count, total money and number list size,
                        // with -1 when NumberList is null.
                        string __bstr = ""; try { __bstr = "Number=" + plan.Number.ToString() + " money=" + plan.AutoTotalMoney("0", true).ToString() + " NL=" + (plan.NumberList == null ? -1 : plan.NumberList.Count).ToString(); } catch {}
                        TestSkip.Trace(expect, plan.FNName, "投注成功", __bstr + " 剩" + RemainSecNow().ToString() + "s");
                        try { TestSkip.RecordOk(plan.FNName); } catch {}

                        // Source history is written with false here; the follow branch passes
                        // true.
                        WritePlanSourceHistory(expect, plan, scheme, false);

                        if (!scheme.IsBetsYes)
                        {
                            autoBets_0.PlanList.Add(plan);
                            autoBets_0.int_3++;
                            autoBets_0.AddMTTZExpect(plan);
                            if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.SendBets && plan.AutoTotalMoney("0", true) != 0.0)
                            {
                                autoBets_0.ShareBetsInfo.SendPlanList.Add(plan);
                            }
                        }

                        scheme.IsBetsYes = true;
                        if (!scheme.ExpectList.Contains(expect))
                        {
                            scheme.ExpectList.Add(expect);
                        }

                        // 平台回應期號與本期不同時補登
                        try
                        {
                            string __real = plan.BeginExpect;
                            if (!string.IsNullOrEmpty(__real) && __real != expect && !scheme.ExpectList.Contains(__real))
                            {
                                scheme.ExpectList.Add(__real);
                                TestSkip.Trace(expect, plan.FNName, "入帳期補登", __real + " (平台回應期號)");
                            }
                        } catch {}

                        SchemeBetSleep();
                    }
                    } catch (Exception __schemeEx) { try { TestSkip.Trace(expect, scheme.String_0, "方案例外", __schemeEx.GetType().Name + ": " + __schemeEx.Message); TestSkip.RecordFail(scheme.String_0, "處理時發生例外: " + __schemeEx.Message);
                            WebLogAgent.Warn(string.Format("[自動投注] 方案【{0}】處理例外, 已跳過: {1}", scheme.String_0, __schemeEx));
                        } catch {} }
                }
                // 封盤: 剩餘未送方案記入本期, 並統計棄投數
                if (periodClosed)
                {
                    // The close-out starts at scanIndex - 1, the scheme that stopped the loop, and
                    // marks it and every later pending scheme with periodExpect so none is retried
                    // this period. Only the schemes after it count in periodEnded: with 10 pending
                    // and a stop at the 4th, indexes 3 to 9 are marked and periodEnded is 6.
                    for (int __u = scanIndex - 1; __u < pendingSchemes.Count; __u++)
                    {
                        try { BetsScheme __s2 = pendingSchemes[__u]; if (__s2 == null) continue; if (!__s2.ExpectList.Contains(periodExpect)) __s2.ExpectList.Add(periodExpect); if (__u >= scanIndex) periodEnded++; } catch {}
                    }
                    TestSkip.Trace(periodExpect, "(統計)", "封盤棄投", periodClosedReason + " 未送=" + periodEnded.ToString());
                }
            }
            // _rotateOffset grows by the number of schemes that actually got a slot. It is not
            // reduced modulo the pool here; that happens where it is used.
            if (CaptureLog.Enabled)
            {
                // 期尾總結; 下期輪轉起點前移本期實投數
                _rotateOffset += activeCount;
                TestSkip.Trace(expect, "(統計)", "本期結束", string.Format("走完={0} 實投={1} 下期輪轉起點={2}", walkedCount, activeCount, _rotateOffset));
            }
            // Without combined betting every send has already happened, so only the summary is
            // written. When the period closed, it carries the close reason, the abandoned count
            // and a CombinaHintSuffix hint.
            if (!autoBets_0.IsCombinaBets)
            {
                WritePeriodSummaryHistory(periodExpect, successCount, __failCount, __failReasons, periodClosed ? periodClosedReason : null, periodEnded, periodClosed ? CombinaHintSuffix(autoBets_0) : null);
            }
            else
            {
                // Combined candidates are plans not yet marked for their BeginExpect, not booked
                // and not failed. In the follow branch these come from the filtered follow list;
                // in the scheme branch they are the plans added under combined betting.
                List<SCPlan> combinedPlans = new List<SCPlan>();

                for (int j = 0; j < planList.Count; j++)
                {
                    SCPlan candidatePlan = planList[j];
                    BetsScheme candidateScheme = candidatePlan.SchemeInfo;

                    if (!candidateScheme.ExpectList.Contains(candidatePlan.BeginExpect) && !candidateScheme.IsBetsYes && !failedNames.Contains(candidatePlan.FNName))
                    {
                        combinedPlans.Add(candidatePlan);
                    }
                }

                // After a close no combined send is tried: each candidate's scheme gets
                // periodExpect, and the candidates are added to periodEnded.
                if (periodClosed && combinedPlans.Count > 0)
                {
                    // 已封盤: 合併投注方案本期不再送出
                    foreach (SCPlan closedPlan in combinedPlans)
                    {
                        if (closedPlan.SchemeInfo != null && !closedPlan.SchemeInfo.ExpectList.Contains(periodExpect)) closedPlan.SchemeInfo.ExpectList.Add(periodExpect);
                    }
                    periodEnded += combinedPlans.Count;
                    WritePeriodSummaryHistory(periodExpect, successCount, __failCount, __failReasons, periodClosedReason, periodEnded, null);
                }
                else
                {
                    bool betsOk = true;
                    if (combinedPlans.Count > 0)
                    {
                        // All candidates go to the platform in one BetsMain call, which writes its
                        // state into PTState. With no candidates betsOk stays true, and only a
                        // summary with no new bookings follows.
                        betsOk = Class11.ptbase_0.BetsMain(combinedPlans, ref autoBets_0.PTState);
                    }

                    if (combinedPlans.Count > 0 && !betsOk)
                    {
                        string errorText = null;
                        try { errorText = Class11.ptbase_0.vmethod_3(autoBets_0.PTState); } catch {}
                        if (string.IsNullOrEmpty(errorText)) errorText = autoBets_0.PTState;
                        // A failed combined send records the same reason once per plan, so
                        // __failCount rises by the number of plans.
                        for (int f = 0; f < combinedPlans.Count; f++) recordFailure(errorText);
                        // 永久性錯誤(维护/关闭/封盤): 本期不重試, 延至下一期
                        if (IsPermanentBetError(autoBets_0.PTState))
                        {
                            // Only a permanent error marks the plans with periodExpect. Otherwise
                            // they stay unmarked, and a later call for the same expect can send
                            // them again.
                            foreach (SCPlan failedPlan in combinedPlans)
                            {
                                if (failedPlan.SchemeInfo != null && !failedPlan.SchemeInfo.ExpectList.Contains(periodExpect)) failedPlan.SchemeInfo.ExpectList.Add(periodExpect);
                            }
                            WebLogAgent.Info(string.Format("合并投注永久性錯誤(维护/关闭/封盘), {0} 個方案本期跳過重試", combinedPlans.Count));
                        }
                        // This summary passes no close reason and zero abandoned plans, even when
                        // a permanent error marked the plans.
                        WritePeriodSummaryHistory(periodExpect, successCount, __failCount, __failReasons, null, 0, null);
                    }
                    else
                    {
                        // followMode is passed to WritePlanSourceHistory, so combined entries
                        // carry the same flag that single sends use in the same branch.
                        bool followMode = autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.FollowBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.CloudBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.RelayBets;
                        foreach (SCPlan betPlan in combinedPlans)
                        {
                            BetsScheme betScheme = betPlan.SchemeInfo;
                            WritePlanSourceHistory(periodExpect, betPlan, betScheme, followMode);
                            autoBets_0.PlanList.Add(betPlan);
                            autoBets_0.int_3++;
                            autoBets_0.AddMTTZExpect(betPlan);
                            // Follow types update FollowPlanCountDic and CurrentBetsMoney, while
                            // SendBets instead queues plans with non-zero money in SendPlanList;
                            // this is the same split the single-send paths make.
                            if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.FollowBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.CloudBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.RelayBets)
                            {
                                string currentExpect = betPlan.CurrentExpect;
                                if (!autoBets_0.ShareBetsInfo.FollowPlanCountDic.ContainsKey(currentExpect))
                                {
                                    autoBets_0.ShareBetsInfo.FollowPlanCountDic[currentExpect] = 1;
                                }
                                else
                                {
                                    Dictionary<string, int> followPlanCountDic = autoBets_0.ShareBetsInfo.FollowPlanCountDic;
                                    string key = currentExpect;
                                    int planCount = followPlanCountDic[key];
                                    followPlanCountDic[key] = planCount + 1;
                                }
                                double betMoney = Convert.ToDouble(betPlan.AutoTotalMoney("0", true));
                                autoBets_0.ShareBetsInfo.CurrentBetsMoney += betMoney;
                            }
                            else if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.SendBets && betPlan.AutoTotalMoney("0", true) != 0.0)
                            {
                                autoBets_0.ShareBetsInfo.SendPlanList.Add(betPlan);
                            }
                            // Each booked plan gets IsBetsYes, the expect in ExpectList and the
                            // BeginExpect back-fill, so the period filter skips it on a repeated
                            // call.
                            betScheme.IsBetsYes = true;
                            if (!betScheme.ExpectList.Contains(expect))
                            {
                                betScheme.ExpectList.Add(expect);
                            }

                            // 平台回應期號與本期不同時補登
                            try
                            {
                                string __real = betPlan.BeginExpect;
                                if (!string.IsNullOrEmpty(__real) && __real != expect && !betScheme.ExpectList.Contains(__real))
                                {
                                    betScheme.ExpectList.Add(__real);
                                    TestSkip.Trace(expect, betPlan.FNName, "入帳期補登", __real + " (平台回應期號)");
                                }
                            } catch {}
                        }
                        if (combinedPlans.Count > 0)
                        {
                            betsPlaced = true;
                            // All combined plans count as successes together, and betsPlaced
                            // becomes true only if at least one was sent.
                            successCount += combinedPlans.Count;
                        }
                        WritePeriodSummaryHistory(periodExpect, successCount, __failCount, __failReasons, periodClosed ? periodClosedReason : null, periodEnded, null);
                    }
                }
            }
            // The bet loop (method_97) refreshes the balance and the plan view after a round that placed bets.
            autoBets_0.IsBetsYes = betsPlaced;
        }

    }
}

/*
 * Places bets for a plan that covers several positions: the plan is split into sub-plans, and each
 * sub-plan's prize string is rescaled by the plan's unit and saved on the parent plan. The subs
 * are then submitted, either in one batch call or one at a time depending on the platform type.
 * The overall result is true when any part succeeds. Partial failures are recorded on the plan,
 * logged and shown in the notice bar. A full failure writes scheme history and may mark the issue
 * as skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IntelligentPlanning.CustomControls;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : System.Windows.Forms.Form
    {
        private bool BetMultiPositionCore(ConfigurationStatus.AutoBets autoBets, ConfigurationStatus.SCPlan plan, ConfigurationStatus.BetsScheme betsScheme, string exepect)
        {
            bool result;
            // Combined betting is ignored for these plays, and the notice is logged only when it
            // differs from the current state text, so repeated calls do not flood the log.
            if (autoBets.IsCombinaBets)
            {
                string text = "多位置玩法 [" + plan.Play + "] 忽略「合并投注」自動走各自 batch 投注";
                if (autoBets.PTState != text)
                {
                    autoBets.PTState = text;
                    WebLog.WebLogAgent.Info(text);
                }
            }
            List<ConfigurationStatus.SCPlan> list = MultiPositionExpander.Expand(plan);
            try
            {
                // Example: Unit 1 gives a scale of 1, and Unit 3 gives 100, so a prize part of
                // 1950 becomes 19.5.
                double unitScale = Math.Pow(10.0, (double)(plan.Unit - 1));
                List<string> prizeList = new List<string>();
                foreach (ConfigurationStatus.SCPlan sub in list)
                {
                    string prize = BetContext.Platform.GetPrize(sub.Type, sub.Play);
                    // A sub with no prize still gets a "play|" entry, so the entries stay in the
                    // same order as the sub list.
                    if (string.IsNullOrEmpty(prize))
                    {
                        prizeList.Add(sub.Play + "|");
                    }
                    else
                    {
                        List<string> scaled = new List<string>();
                        foreach (string part in prize.Split(':'))
                        {
                            double value;
                            if (double.TryParse(part, out value)) scaled.Add((value / unitScale).ToString());
                            else scaled.Add(part);
                        }
                        prizeList.Add(sub.Play + "|" + string.Join(":", scaled));
                    }
                }
                // The stored form is "play|p1:p2@play|p1", with one entry per sub separated by
                // "@".
                plan.MultiPosScaledPrizes = string.Join("@", prizeList);
            }
            catch
            {
                // Any exception during rescaling leaves the field empty rather than half-built.
                plan.MultiPosScaledPrizes = "";
            }
            result = false;
            int count = list.Count;
            // For DDYL and FDYL the whole list goes in one call, and this branch does not reset
            // each sub's BetSuccess flag; that state comes from the call itself.
            if ((BetContext.Platform is DDYL) || (BetContext.Platform is FDYL))
            {
                result = BetContext.Platform.BetsMain(list, ref autoBets.PTState);
                if (!result && betsScheme != null && betsScheme.IsQQG)
                    this.method_82(betsScheme, exepect);
            }
            else
            {
                // On other platforms each sub is sent separately, and method_82 runs after every
                // failed sub when the scheme has IsQQG set.
                foreach (ConfigurationStatus.SCPlan scplan in list)
                {
                    scplan.BetSuccess = false;
                    bool flag2 = BetContext.Platform.BetsMain(scplan, ref autoBets.PTState);
                    scplan.BetSuccess = flag2;
                    if (flag2)
                        result = true;
                    else if (betsScheme != null && betsScheme.IsQQG)
                        this.method_82(betsScheme, exepect);
                }
            }
            if (result)
            {
                List<int> failures = new List<int>();
                // The failures list holds the zero-based indices of the rejected subs.
                for (int ix = 0; ix < list.Count; ix++) if (!list[ix].BetSuccess) failures.Add(ix);
                if (failures.Count > 0)
                {
                    plan.MultiPosSubFailures = string.Join(",", failures);
                    int successCount = 0;
                    foreach (var ok in list)
                    {
                        if (ok.BetSuccess) { int c = BetsHelper.GetBetsCodeCount(ok.GetPTNumberList(), ok.Play, ok.RXWZ); if (c > 0) successCount += c; }
                    }
                    // The plan's Number becomes the total code count of the accepted subs. It is
                    // changed only when that total is positive.
                    if (successCount > 0) plan.Number = successCount;
                    var failNames = failures.Select(ix2 => list[ix2].Play).ToList();
                    string text4 = string.Format("多位置 [{0}] 部分失敗: {1}/{2} 個 sub 被拒 ({3})", plan.Play, failures.Count, count, string.Join(",", failNames));
                    autoBets.PTState = text4;
                    WebLog.WebLogAgent.Info(text4);
                    string partialMsg = string.Format("第{0}期方案【{1}】多位置部分失败: {2}/{3} 個 sub 被拒 ({4})", exepect, plan.FNName, failures.Count, count, string.Join(",", failNames));
                    // The history grid is refreshed only when the dedup add actually stored the
                    // message; Invoke runs the refresh on the UI thread.
                    var addRes = AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory { Type = "投注失败", Message = partialMsg, DateTime = DateTime.Now });
                    if (addRes)
                    {
                        this.Invoke(new EventHandler(delegate (object o, EventArgs e)
                        {
                            RefreshHistoryGrid();
                        }));
                    }
                    AppStatus.WarnMessage = partialMsg;
                    // Any error while updating the notice control is swallowed, so the bet result
                    // is still returned.
                    try
                    {
                        this.Invoke(new EventHandler(delegate (object o, EventArgs e)
                        {
                            this.Sct_Notice.ScrollText = partialMsg;
                            this.Sct_Notice.ForeColor = Color.Red;
                        }));
                    }
                    catch { }
                }
                else
                {
                    // On full success any earlier failure list is cleared.
                    plan.MultiPosSubFailures = "";
                }
            }
            else
            {
                string failReason = string.IsNullOrEmpty(autoBets.PTState) ? "" : BetContext.Platform.GetBetResultMessage(autoBets.PTState);
                // A failure counts as real only when the platform message is non-empty and lacks
                // the success text. Otherwise, with at least one sub, the state is replaced by an
                // all-rejected note; with zero subs the state is left unchanged.
                bool reallyFailed = !string.IsNullOrEmpty(failReason) && !failReason.Contains("投注成功");
                if (!reallyFailed && count > 0)
                {
                    string note = string.Format("多位置 [{0}] 全部 {1} 個 sub 被拒", plan.Play, count);
                    autoBets.PTState = note;
                    WebLog.WebLogAgent.Info(note);
                }
                else if (reallyFailed) WebLog.WebLogAgent.Info("多位置 [" + plan.Play + "] 投注失敗: " + failReason);
                this.WriteSchemeFailHistory(plan.FNName, exepect, autoBets.PTState);
                // On a permanent error the issue is added to ExpectList at most once, and any
                // exception from the ban call is ignored.
                if (betsScheme != null && IsPermanentBetError(autoBets.PTState)) {
                    if (!betsScheme.ExpectList.Contains(exepect)) betsScheme.ExpectList.Add(exepect);
                    WebLog.WebLogAgent.Info("方案【" + plan.FNName + "】永久性錯誤(维护/关闭), 本期跳過重試");
                    try { TestSkip.Ban(plan.FNName); } catch { }
                }
            }
            // Returns true when at least one sub, or the batch call, was accepted.
            return result;
        }
    }
}

/*
 * Backtests one selected scheme over stored draw history and shows the results in two virtual-mode
 * grids: one row per day plus a total row, and one row per draw. A refresh click checks the
 * inputs, packs the scheme, prize, date and time range and reset flag into a TJData, and starts a
 * background thread with it. refreshTJData takes such a TJData, replays the scheme over the draws
 * chosen by GetTJOpenDataList, and rebuilds tjdataList1 and tjdataList2, which both
 * CellValueNeeded handlers index by row. It then runs refreshTJDataLater on the UI thread.
 * Selecting a day row lets the user jump to a recorded loss run in the draw grid through that
 * day's ZRDic.
 */
using static IntelligentPlanning.ConfigurationStatus;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using IntelligentPlanning;
using System.Security.Cryptography;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Xml.Serialization;
using static Class11;
using WebSocketSharp;


namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Sets up the eleven-column daily summary grid. Every list passed to initAll has one entry
        /// per column in the same order, so adding or removing a column means editing all five
        /// lists. That order must also match the column indexes used in
        /// Egv_TJDataList1_CellValueNeeded.
        /// </summary>
        private void initTJControl1()
        {
            // One entry per column, passed to initAll alongside the names, widths and flags below.
            var article = new List<int> {
                1,
                1,
                1,
                1,
                1,
                1,
                1,
                1,
                1,
                1,
                1
            };

            var articleName = new List<string> {
            "日期",
            "当天总投注次数",
            "当天中次数",
            "当天不中次数",
            "当天最多盈利金额",
            "当天最多亏损金额 ",
            "当天总投注额",
            "当天最终输赢金额",
            "当天最多连错次数",
            "当天总炸次数",
            "炸人凶手"
            };

            var articleWidth = new List<int> {
                90,
                10,
                10,
                10,
                10,
                10,
                10,
                10,
                10,
                10,
                10
            };

            var articleState = new List<bool> {
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };

            var articleAutomatic = new List<bool> {
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };

            Egv_TJDataList1.initAll(article, articleName, articleWidth, articleState, articleAutomatic);
            Egv_TJDataList1.MultiSelect = false;
            Egv_TJDataList1.VirtualMode = true;
            Class1.smethod_395(Egv_TJDataList1, 9);
            // The last column (index 10) holds the free-text ZRValue, so it takes the remaining
            // width and is left-aligned.
            Egv_TJDataList1.Columns[Egv_TJDataList1.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Egv_TJDataList1.Columns[Egv_TJDataList1.Columns.Count - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Egv_TJDataList1.CellValueNeeded += Egv_TJDataList1_CellValueNeeded;
            // Sorting is turned off so row N on screen stays tjdataList1[N], which both the value
            // handler and GetSelectTJControl1 rely on.
            for (int i = 0; i < Egv_TJDataList1.ColumnCount; i++)
                Egv_TJDataList1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            Egv_TJDataList1.AutoResizeColumns();
        }

        /// <summary>
        /// Fills each cell on demand from tjdataList1[e.RowIndex], choosing the field by column
        /// index in the same order as the headers in initTJControl1. Money fields go through
        /// Class1.smethod_254. An exception inside the try leaves e.Value unset, so the cell shows
        /// nothing.
        /// </summary>
        private void Egv_TJDataList1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The lists are cleared and refilled during a refresh while the grid may still
                // report rows; while a list is empty, cells are left blank instead of being
                // indexed.
                if (Egv_TJDataList1.RowCount == 0 || tjdataList1.Count == 0)
                    return;
                var cell = Egv_TJDataList1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                TJDataView1 tjdataView1 = tjdataList1[e.RowIndex];
                String str = "";
                if (e.ColumnIndex == 0)
                    str = tjdataView1.Date;
                else if (e.ColumnIndex == 1)
                    str = tjdataView1.BetsCount.ToString();
                else if (e.ColumnIndex == 2)
                    str = tjdataView1.YesCount.ToString();
                else if (e.ColumnIndex == 3)
                    str = tjdataView1.NoCount.ToString();
                else if (e.ColumnIndex == 4)
                    str = Class1.smethod_254(tjdataView1.MaxYL, true);
                else if (e.ColumnIndex == 5)
                    str = Class1.smethod_254(tjdataView1.MaxKS, true);
                else if (e.ColumnIndex == 6)
                    str = Class1.smethod_254(tjdataView1.XZMoney, true);
                else if (e.ColumnIndex == 7)
                {
                    str = Class1.smethod_254(tjdataView1.Gain, true);
                    // The formatted gain is parsed back to decide its colour: a result such as
                    // 12.5 turns the cell red, while 0 or -3 turns it gray. The same colour is
                    // used when the cell is selected.
                    cell.Style.SelectionForeColor = cell.Style.ForeColor = (Convert.ToDouble(str) > 0 ? Color.Red : Color.Gray);
                }
                else if (e.ColumnIndex == 8)
                    str = tjdataView1.MaxLC.ToString();
                else if (e.ColumnIndex == 9)
                    str = tjdataView1.ZRCount.ToString();
                else if (e.ColumnIndex == 10)
                    str = tjdataView1.ZRValue;
                e.Value = str;
            }
            catch { }
        }

        /// <summary>
        /// Sets up the eighteen-column per-draw grid. Columns 0–7 hold date, time, draw number and
        /// the five digit positions, columns 8–14 hold plan details, and columns 15–17 hold the
        /// draw, day and running gains. Egv_TJDataList2_CellValueNeeded depends on exactly these
        /// index ranges.
        /// </summary>
        private void initTJControl2()
        {
            // Must equal the total of the three name lists (8 + 7 + 3); the per-column flag lists
            // are built from this count.
            int colCount = 18;
            var article = new List<int>();

            var articleName = new List<String> {
            "日期",
            "时间",
            "期号",
            "万",
            "千",
            "百",
            "十",
            "个"
            };

            var frozenColName = new List<String> {
            "注数",
            "倍数",
            "轮次",
            "金额",
            "内容",
            "中挂",
            "错误"
            };

            var regionName = new List<String> {
            "当期盈亏",
            "当日盈亏",
            "累计盈亏"
            };

            var articleWidth = new List<int> {
                80,50,90,30,30,30,30,30
            };

            var frozenColWidth = new List<int> {
                50,50,50,50,50,50,50
            };

            var regionWidth = new List<int> {
                70,70,70
            };


            var articleState = new List<bool> {
            };

            var articleAutomatic = new List<bool> {
            };

            for (int i = 0; i < colCount; i++)
            {
                article.Add(1);
                articleState.Add(true);
                articleAutomatic.Add(true);
            }

            // Concatenation order fixes the column indexes: article names 0–7, frozen plan columns
            // 8–14, gain columns 15–17. The widths are joined in the same order so each width
            // stays with its column.
            articleName = articleName.Concat(frozenColName).ToList();
            articleName = articleName.Concat(regionName).ToList();

            articleWidth = articleWidth.Concat(frozenColWidth).ToList();
            articleWidth = articleWidth.Concat(regionWidth).ToList();

            Egv_TJDataList2.initAll(article, articleName, articleWidth, articleState, articleAutomatic);
            Egv_TJDataList2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            Egv_TJDataList2.MultiSelect = true;
            Egv_TJDataList2.VirtualMode = true;
            Class1.smethod_395(Egv_TJDataList2, 9);
            // Wrapping lets multi-line values show in full, such as the error-count text in column
            // 14, which can contain line breaks.
            Egv_TJDataList2.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            Egv_TJDataList2.CellValueNeeded += Egv_TJDataList2_CellValueNeeded;
            for (int i = 0; i < Egv_TJDataList2.ColumnCount; i++)
                Egv_TJDataList2.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Column 12 is the bet-content column, the widest value, so it takes the remaining
            // width.
            Egv_TJDataList2.Columns[12].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

        }


        /// <summary>
        /// Reads tjdataList2[e.RowIndex] and picks its value by column range. Gain columns are
        /// chosen by header text. Plan columns 8–14 are filled only when the row's ValueDic has a
        /// plan under key "0"; otherwise they stay empty. Colour follows win or cancel state.
        /// </summary>
        private void Egv_TJDataList2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (Egv_TJDataList2.RowCount == 0 || tjdataList2.Count == 0)
                    return;
                var cell = Egv_TJDataList2.Rows[e.RowIndex].Cells[e.ColumnIndex];

                TJDataView2 tjdataView2 = tjdataList2[e.RowIndex];
                String str = "";

                if (e.ColumnIndex == 0)
                    str = tjdataView2.Date;
                else if (e.ColumnIndex == 1)
                    str = tjdataView2.Time;
                else if (e.ColumnIndex == 2)
                    str = tjdataView2.Expect;
                else if (e.ColumnIndex >= 3 && e.ColumnIndex < 8)
                    str = tjdataView2.CodeList[e.ColumnIndex - 3];
                else if (e.ColumnIndex >= 15 && e.ColumnIndex <= 17)
                {
                    // The header text decides which gain to show, so the three gain columns keep
                    // working if regionName is reordered, as long as each header still contains
                    // its marker word.
                    String name = Egv_TJDataList2.Columns[e.ColumnIndex].HeaderText;
                    double value = 0;
                    if (name.Contains("当期"))
                        value = tjdataView2.Gain1;
                    else if (name.Contains("当日"))
                        value = tjdataView2.Gain2;
                    else if (name.Contains("累计"))
                        value = tjdataView2.Gain3;
                    str = Class1.smethod_254(value, true);
                    // The sign test uses the value truncated to three decimals. A gain of 0.0004
                    // becomes 0.4, truncates to 0, and stays gray instead of red.
                    double val = value == 0 ? 0 : Math.Truncate(value * 1000) / 1000;
                    cell.Style.SelectionForeColor = cell.Style.ForeColor = (val > 0 ? Color.Red : Color.Gray);
                }
                else if (tjdataView2.ValueDic.ContainsKey("0"))
                {
                    // Only the plan stored under ZuKey "0" appears in this grid. refreshTJData
                    // fills ValueDic with each plan's ZuKey, and plans under other keys are not
                    // shown here.
                    SCPlan scplan = tjdataView2.ValueDic["0"];
                    if (e.ColumnIndex == 8)
                        str = scplan.ViewFNAutoNumbe;
                    else if (e.ColumnIndex == 9)
                        str = scplan.ViewFNAutoTimes;
                    else if (e.ColumnIndex == 10)
                        str = scplan.ViewFNBTIndex;
                    else if (e.ColumnIndex == 11)
                        str = scplan.BetAmount;
                    else if (e.ColumnIndex == 12)
                    {
                        // Schemes marked IsViewFNEncrypt show a placeholder instead of their bet
                        // numbers.
                        Scheme sc = GetScheme(scplan.FNName);
                        if (sc.IsViewFNEncrypt)
                            str = "【密】";
                        else
                            str = scplan.ViewFNNumberString;
                    }
                    else if (e.ColumnIndex == 13)
                        str = scplan.String_6;
                    else if (e.ColumnIndex == 14)
                    {
                        str = scplan.TJBZCountString;
                        cell.Style.ForeColor = Color.White;
                        // An error-count string that is empty once line breaks are removed gets a
                        // white background, otherwise tomato. With white text, any count therefore
                        // shows only on the tomato background.
                        cell.Style.BackColor = str.Replace("\r\n", "") == "" ? Color.White : Color.Tomato;
                    }

                    // Column 14 keeps the colours set above. Every other plan column is red for a
                    // winning plan and gray otherwise, and a cancelled plan is gray even if IsWin
                    // is set.
                    if (!(e.ColumnIndex == 14))
                    {
                        cell.Style.ForeColor = cell.Style.SelectionForeColor = (scplan.IsWin ? Color.Red : Color.Gray);
                        if (scplan.IsCancel)
                            cell.Style.ForeColor = cell.Style.SelectionForeColor = Color.Gray;
                    }

                }
                else if (e.ColumnIndex == 14)
                    cell.Style.BackColor = Color.White;
                e.Value = str;
            }
            catch { }
        }

        /// <summary>
        /// Returns the day row selected in the first grid, or null when the grid is empty or
        /// nothing is selected. MultiSelect is off, so only the first selected row counts. The
        /// selection can be the trailing total row.
        /// </summary>
        private TJDataView1 GetSelectTJControl1()
        {
            TJDataView1 result = null;
            if (Egv_TJDataList1.Rows.Count != 0 && Egv_TJDataList1.SelectedRows.Count != 0)
            {
                int index = Egv_TJDataList1.SelectedRows[0].Index;
                result = tjdataList1[index];
            }
            return result;
        }

        private void initTJFN()
        {
            // The scheme choices come from Class11.list_8.
            Class1.smethod_386(Cbb_TJFN, Class11.list_8);
        }


        private void Cbb_TJFN_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bool_0)
                RefereshTJFNSelect();
        }
        /// <summary>
        /// Shows the play of the chosen scheme and then refreshes the prize, so the prize box
        /// matches the scheme before a run reads it.
        /// </summary>
        private void RefereshTJFNSelect()
        {
            var FNName = GetSelectTJFN();
            Scheme sc =GetScheme(FNName);
            Lbl_TJPlayValue.Text = sc.fnbase_0.ViewPlay;
            Lbl_TJPlayValue.Visible = true;
            TJRefereshPrize();
        }


        /// <summary>
        /// Changing the run number redoes the jump, as if the jump checkbox had been clicked.
        /// </summary>
        private void Nm_TJFindXS_ValueChanged(object sender, EventArgs e)
        {
            Ckb_TJFindXS_Click(null, null);
        }

        /// <summary>
        /// Uses the number box as a key into the selected day's ZRDic, whose values refreshTJData
        /// writes as "zukey|firstTime-lastTime|fromRow-toRow". Rows from fromRow up to toRow - 1
        /// are selected in plan columns 8–14, and the grid scrolls to the first of them.
        /// </summary>
        private void Ckb_TJFindXS_Click(object sender, EventArgs e)
        {
            #region 跳转
            var tjdataview1 = GetSelectTJControl1();
            if (tjdataview1 == null)
                return;

            Egv_TJDataList2.ClearSelection();

            var index = Nm_TJFindXS.Value.ToString();
            if (!tjdataview1.ZRDic.ContainsKey(index))
            {
                Class1.smethod_55("没有找到符合的凶手！");
                return;
            }

            // Takes the third segment as two row numbers. For the entry "…|17-20", skm is {17,
            // 20}, and the loop below selects rows 17, 18 and 19. Those are the three draws of
            // that run once tjdataList2 has been reversed.
            var skm = tjdataview1.ZRDic[index].Split('|')[2].Split('-').Select(int.Parse).ToList();
            List<int> list = new List<int> { 8, 9, 10, 11, 12, 13, 14 };
            for (int i = skm[0]; i < skm[1]; i++)
            {
                foreach (var item in list)
                {
                    Egv_TJDataList2.Rows[i].Cells[item].Selected = true;
                }
            }
            // Scrolls so the first selected row and the first plan column come into view.
            Egv_TJDataList2.FirstDisplayedScrollingRowIndex = skm[0];
            Egv_TJDataList2.FirstDisplayedScrollingColumnIndex = list[0];
            #endregion
        }

        private void Cbb_TJPrize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means the prize is fetched, so the box is read-only; any other choice lets
            // the user type it.
            Txt_TJPrize.ReadOnly = Cbb_TJPrize.SelectedIndex == 0 ? true : false;
            if (bool_0)
                TJRefereshPrize();
        }

        /// <summary>
        /// Fills the prize box only when index 0 is chosen, a scheme is selected and the platform
        /// is logged in. In every other case the existing text stays and is used as entered.
        /// </summary>
        private void TJRefereshPrize()
        {
            try
            {
                var PrizeIndex = Cbb_TJPrize.SelectedIndex;

                var FNName = GetSelectTJFN();
                if (FNName != "")
                {
                    if (PrizeIndex == 0 && ptbase_0.PTLoginStatus)
                    {
                        var sc = GetScheme(FNName);
                        // The prize depends on the current lottery type and the scheme's play.
                        string prize = ptbase_0.GetPrize(Class11.configurationStatus_0.Lottery.Type, sc.fnbase_0.Play);
                        Txt_TJPrize.Text = prize;
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Checks the inputs in this order: lottery ID, selected scheme, non-empty prize, and not a
        /// combination scheme. It then packs them into a TJData and starts the worker. A failed
        /// conversion or a missing dictionary key throws into the catch, and no thread starts.
        /// </summary>
        private void Btn_TJRefresh_Click(object sender, EventArgs e)
        {
            if (!Btn_TJRefresh.Enabled)
                return;
            try
            {
                var lotteryName = Lbl_TJLotteryValue.Text;
                // The lottery label text must be a key of dictionary_8; otherwise the lookup
                // throws and the refresh does nothing.
                var lotteryID = dictionary_8[lotteryName];
                var FNName = GetSelectTJFN();
                if (FNName == "")
                {
                    Class1.smethod_55("请选择一个方案进行统计！");
                    return;
                }
                // Runs before the prize is read, so with index 0 chosen Txt_TJPrize already holds
                // the platform prize.
                RefereshTJFNSelect();
                TJData tjdata = new TJData
                {
                    LotteryName = lotteryName,
                    LotteryID = lotteryID,
                    FNName = FNName
                };

                if (Txt_TJPrize.Text == "")
                {
                    Class1.smethod_55("请输入一个奖金！");
                    Txt_TJPrize.Focus();
                    return;
                }

                Scheme scheme = null;
                var schemeDictionary = GetScheme(FNName);
                scheme = schemeDictionary;
                if (scheme.Boolean_0)
                {
                    Class1.smethod_55("【" + FNName + "】属于组合方案类型，无法统计！");
                    return;
                }
                // Text that is not a number throws here, so no thread starts.
                tjdata.Prize = Convert.ToDouble(Txt_TJPrize.Text);
                tjdata.IsReset = Ckb_TJReset.Checked;
                // Only the date part is kept; the time-of-day window is handled separately by
                // StartTime, EndTime and TimeSelect.
                tjdata.StartDate = Dtp_TJDataRange1.Value.Date;
                tjdata.EndDate = Dtp_TJDataRange2.Value.Date;
                // Stored as short time strings and parsed again in GetTJOpenDataList, so both ends
                // use the same format.
                tjdata.StartTime = Dtp_TJTimeRange1.Value.ToShortTimeString();
                tjdata.EndTime = Dtp_TJTimeRange2.Value.ToShortTimeString();
                tjdata.TimeSelect = Ckb_TJTimeRange.Checked;
                tjdata.lsdata_0 = method_128();

                // The history object given to the worker has RefreshControl set to false.
                var lsdata = method_128();
                lsdata.RefreshControl = false;
                tjdata.lsdata_0 = lsdata;

                // The button stays disabled, and the guard above blocks a second run, until
                // refreshTJDataLater re-enables it.
                Btn_TJRefresh.Enabled = false;
                Pnl_TJRight3.Visible = true;
                // The thread is kept in a shared field so Ckb_TJStop_Click can reach it. As a
                // background thread it does not keep the process alive on exit.
                Class11.class24_0.thread_7 = new Thread(refreshTJDataDelegate_0.Invoke);
                Class11.class24_0.thread_7.IsBackground = true;
                Class11.class24_0.thread_7.Start(tjdata);
            }
            catch
            { }
        }

        /// <summary>
        /// Aborts the statistics thread if it has not stopped, then synchronously runs
        /// refreshTJDataLater on the UI thread to redraw and re-enable the refresh button.
        /// </summary>
        private void Ckb_TJStop_Click(object sender, EventArgs e)
        {
            var trd = Class11.class24_0.thread_7;
            if (trd.ThreadState != System.Threading.ThreadState.Stopped)
            {
                trd.Abort();
                this.Invoke(refreshTJDataLaterDelegate_0);
            }
        }

        private void Ckb_DownMore_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms the download prompt.
            if (!Class1.smethod_56("要下载最近的历史开奖号码么？", false, MessageBoxIcon.Asterisk, ""))
                return;
            // Both download buttons are disabled after the request.
            SetIsDownMore(true);
            Ckb_DownMore.Enabled = Ckb_DownMore1.Enabled = false;
        }

        /// <summary>
        /// Imports draw results from a tab-separated text file while the platform is logged out.
        /// Each line needs exactly three fields: the second (codes) and third (draw number) are
        /// normalised for the current lottery type, and the first is dropped. A line "a\tB\tC"
        /// becomes normalised B, a tab, then normalised C. The first line with a different field
        /// count ends the read, and lines that throw are skipped.
        /// </summary>
        private void Ckb_ImportCXG_Click(object sender, EventArgs e)
        {
            if (ptbase_0.PTLoginStatus)
            {
                Class1.smethod_55("请退出平台登录之后在导入CXG开奖数据！");
                return;
            }
            var filePath = "";
            if (!FileDialogs.SelectOpenFile(ref filePath, "文本文档(*.txt)|*.txt"))
                return;

            //检查导入的数据是否正确规范
            LotteryType type = Class11.configurationStatus_0.Lottery.Type;
            var lotteryName = Class11.configurationStatus_0.Lottery.Name;
            var list = Class1.smethod_41(filePath);
            var newList = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                try
                {
                    var data = list[i];
                    List<string> list1 = data.Split('\t').ToList();
                    if (list1.Count != 3)
                        break;
                    var codes = list1[1];
                    codes = Class1.smethod_301(codes, type);
                    var expect = list1[2];
                    expect = Class1.smethod_306(expect, type);

                    // For lottery names containing that word, the draw number also goes through
                    // Class1.smethod_313.
                    if (lotteryName.Contains("飞艇"))
                        expect = Class1.smethod_313(expect);

                    var result = codes + "\t" + expect;
                    newList.Add(result);
                }
                catch { }
            }
            // A file that yields no valid line is rejected, and ImportOpenData is left as it was.
            if (newList.Count == 0)
            {
                Class1.smethod_55("导入数据错误，请选择正确的文本！");
                return;
            }
            // The import button stays disabled once data has been accepted.
            ImportOpenData = newList;
            Ckb_ImportCXG.Enabled = false;
        }

        /// <summary>
        /// Walks Class11.list_0 from the start and keeps draws whose date falls within the range
        /// and, if enabled, within the time window. It stops at the first draw dated before the
        /// start, so the list is expected newest first; the result keeps that order.
        /// </summary>
        private List<OpenData> GetTJOpenDataList(TJData tjdata)
        {
            var result = new List<OpenData>();
            DateTime startDate = tjdata.StartDate;
            DateTime endDate = tjdata.EndDate;
            for (int i = 0; i < Class11.list_0.Count; i++)
            {
                OpenData opendata = Class11.list_0[i];
                DateTime date = opendata.Time.Date;
                // When a draw has no time, its date is derived from the draw number: the first
                // eight characters as yyyyMMdd, plus the remaining digits times OpenInterval
                // minutes. For example, a suffix of 045 with a 5-minute interval adds 225 minutes,
                // giving 03:45 on that day.
                if (date == default(DateTime))
                {
                    string day = opendata.Expect.Substring(0, 8);
                    string number = opendata.Expect.Substring(8, opendata.Expect.Length - 8);
                    double minutes = double.Parse(number) * Class11.configurationStatus_0.Lottery.OpenInterval;
                    date = DateTime.ParseExact(day, "yyyyMMdd", null);
                    date = date.AddMinutes(minutes);
                }
                if (date >= startDate && date <= endDate)
                {
                    if (tjdata.TimeSelect)
                    {
                        // Both the draw's time and the bounds are parsed as times on the same day,
                        // so only the time of day is compared. Both ends are inclusive.
                        DateTime time = DateTime.Parse(opendata.Time.ToLongTimeString());
                        DateTime startTime = DateTime.Parse(tjdata.StartTime);
                        DateTime endTime = DateTime.Parse(tjdata.EndTime);
                        if (time < startTime || time > endTime)
                            continue;
                    }
                    result.Add(opendata);
                }
                else if (date < startDate)
                    break;
            }
            return result;
        }

        /// <summary>
        /// FName:方案名称，Prize:奖金，StartDate:开始日期，EndDate:结束日期
        /// StartTime:开始时间，EndTime:结束时间，IsReset：是否重置
        /// </summary>
        /// <param name="tjdataObject"></param>
        private void refreshTJData(object tjdataObject)
        {
            // Runs in two passes. First it replays the scheme over the chosen draws, oldest first,
            // settling one SCPlan per draw into autoBets.PlanList. Then it walks those plans to
            // build per-draw rows, per-day summaries, loss runs and a total row. If the scheme is
            // not found it returns at once; otherwise the UI update is invoked at the end.
            try
            {
                var tjdata = tjdataObject as TJData;
                Scheme sc = null;
                FNBase fnbase = null;
                var dict = GetScheme(tjdata.FNName);

                sc = dict;
                if (sc == null)
                    return;
                fnbase = dict.fnbase_0;
                List<OpenData> list = GetTJOpenDataList(tjdata);
                int tjCount = list.Count;

                int opendataCount = Class11.list_0.Count;
                // Caps the number of replayed draws so that enough older draws remain for
                // CountNumber, which reads history from the index after the draw. With 500 draws
                // and a string_3 of length 10, at most 489 are replayed.
                int bettingCount = opendataCount - fnbase.string_3.Length - 1;
                if (tjCount > bettingCount)
                    tjCount = bettingCount;


                BetsScheme betsscheme = new BetsScheme();
                AutoBets autoBets = new AutoBets();
                string schemeName = sc.Name;
                betsscheme.SchemeInfo = sc;
                
                // All three checks must pass and report through autoBets.ErrorState; otherwise no
                // plans are built and the result lists are not rebuilt.
                if (method_87(betsscheme, ref autoBets.ErrorState) && method_88(betsscheme, ref autoBets.ErrorState) && betsscheme.SchemeInfo.fnbase_0.CheckCount(betsscheme, ref autoBets.ErrorState))
                {
                    betsscheme.lsdata_0 = tjdata.lsdata_0;
                    betsscheme.lsdata_0.SchemeInfo = betsscheme.SchemeInfo;
                    autoBets.BetsSchemeDic[schemeName] = betsscheme;
                    double yl = 0;
                    // The list is newest first, so counting down replays draws in time order and
                    // lets FNBTIndexDic and the running gain yl build up chronologically.
                    for (int index = tjCount - 1; index >= 0; index += -1)
                    {
                        OpenData opendata = list[index];
                        SCPlan scplan = new SCPlan
                        {
                            UploadTime = opendata.Time,
                            FNName = sc.Name,
                            FNCHType = sc.CHType,
                            LotteryName = tjdata.LotteryName,
                            LotteryID = tjdata.LotteryID,
                            PlayType = betsscheme.PlayType,
                            PlayName = betsscheme.PlayName,
                            RXWZ = betsscheme.RXWZ,
                            RXZJ = betsscheme.RXZJ
                        };
                        scplan.BeginExpect = scplan.EndExpect = opendata.Expect;
                        SCTimesCount scTimesCount = betsscheme.Times;

                        // When the unit is locked, the multiplier settings are forced to yuan at
                        // index 0 before the plan's unit and money are read.
                        if (Class1.ShouldLockUnitToYuan())
                        {
                            scTimesCount.Unit = SCUnitType.Yuan;
                            scTimesCount.UnitIndex = 0;
                        }

                        scplan.Unit = scTimesCount.UnitIndex;
                        scplan.UnitType = scTimesCount.Unit;
                        scplan.Money = (double)GetBetMoney(scTimesCount.Unit);
                        scplan.Cycle = 1;
                        scplan.CurrentCycle = 1;
                        scplan.TimesType = scTimesCount.BTType;
                        scplan.TimesDic = scTimesCount.GetBetsTimesList;
                        scplan.FBDic = scTimesCount.FBList;
                        scplan.BTFNName = scTimesCount.FNName;
                        // The prize is scaled by the unit index. With a prize of 1950, unit 1
                        // gives 1950, unit 2 gives 195, unit 3 gives 19.5 and unit 0 gives 19500.
                        scplan.Mode = tjdata.Prize / Math.Pow(10, scplan.Unit - 1);
                        // The mode is halved for platforms whose bet money for this unit matches
                        // IsBetsMoney1, except DZYL and VELTERIX.
                        if (ptbase_0.IsBetsMoney1(scplan.UnitType) && !(ptbase_0 is DZYL) && !(ptbase_0 is VELTERIX))
                            scplan.Mode /= 2;
                        // Bet numbers for a draw are counted from the history after its index,
                        // that is from earlier draws in the newest-first list. Draws with nothing
                        // older are skipped.
                        int openDataIndexByExpect = GetOpenDataIndexByExpect(opendata.Expect);
                        if (openDataIndexByExpect + 1 < Class11.list_0.Count)
                        {
                            // The dictionary is passed by reference through each step in order:
                            // method_77 only when IsBetsZJ is false, method_81 only for IsQQG,
                            // then method_78 with the running gain. Its final state becomes
                            // dictionary_1, which is converted into dictionary_2 for the plan.
                            Dictionary<string, BetsCode> dictionary = fnbase.CountNumber(betsscheme, Class11.list_0, openDataIndexByExpect + 1);
                            if (!betsscheme.SchemeInfo.fnbase_0.IsBetsZJ)
                                method_77(ref dictionary, betsscheme.SchemeInfo.fnbase_0);
                            if (betsscheme.IsQQG)
                                method_81(ref dictionary, betsscheme, scplan.CurrentExpect);
                            method_78(ref dictionary, autoBets, betsscheme, yl);
                            FNBase.AddFNBTIndex(dictionary, betsscheme.FNBTIndexDic);
                            betsscheme.dictionary_1 = dictionary;
                            betsscheme.dictionary_2 = betsscheme.ConvertFNBetsCode(autoBets, scplan, betsscheme, betsscheme.dictionary_1);
                            scplan.NumberList = betsscheme.GetPTNumberList;
                            scplan.Number = Class1.GetBetsCodeCount(scplan.GetPTNumberList(), scplan.Play, scplan.RXWZ);

                            // Automatic multipliers are only counted for a plan that passes
                            // SettlePlan, is not flagged as no-open or TXFFCCH, and holds at least
                            // one bet.
                            if (SettlePlan(autoBets, betsscheme, scplan, false) &&
                                !scplan.CheckPlanStringIsNoOpen() && 
                                !scplan.CheckPlanStringIsTXFFCCH() && 
                                scplan.Number != 0)
                            {
                                autoBets.CountAutoTimes(scplan);
                            }
                            // With reset on, when the next newer draw (list[index - 1]) falls on a
                            // different date, the scheme's multiplier indexes, ZuKey state and
                            // running gain are cleared.
                            if (tjdata.IsReset && index >= 1)
                            {
                                string shortDateString1 = opendata.Time.ToShortDateString();
                                string shortDateString2 = list[index - 1].Time.ToShortDateString();
                                if (shortDateString1 != shortDateString2)
                                {
                                    betsscheme.FNBTIndexDic.Clear();
                                    betsscheme.ZuKeyDic.Clear();
                                    yl = 0.0;
                                }
                            }
                            // PlanList ends up oldest first, which the second pass and its
                            // countdown counter j depend on.
                            yl += scplan.Gain;
                            autoBets.PlanList.Add(scplan);
                        }
                    }

                    this.tjdataList1.Clear();
                    this.tjdataList2.Clear();
                    this.dictionary_4.Clear();

                    // Per ZuKey, the current run of consecutive errors: dictZH holds the draw
                    // times and dictZH1 the matching j counters. A hit clears both.
                    var dictZH = new Dictionary<string, List<string>>();
                    var dictZH1 = new Dictionary<string, List<int>>();

                    double sumG = 0;
                    double sumG1 = 0;
                    var tjdataDict = new Dictionary<string, TJDataView1>();
                    // j counts down, so plan i gets Count - i. After tjdataList2 is reversed, that
                    // plan sits at row j - 1, which is what the row ranges in ZRDic rely on.
                    int j = autoBets.PlanList.Count;
                    for (var i = 0; i < autoBets.PlanList.Count; i++)
                    {
                        var data1 = autoBets.PlanList[i];
                        TJDataView2 tjdataview2 = new TJDataView2();
                        tjdataview2.Expect = data1.CurrentExpect;
                        OpenData opendata = GetOpenDataByExpect(data1.CurrentExpect);
                        tjdataview2.CodeList = opendata.CodeList;
                        tjdataview2.Date = opendata.Time.ToString("yyyy-MM-dd");

                        if (!tjdataDict.ContainsKey(tjdataview2.Date))
                            tjdataDict[tjdataview2.Date] = new TJDataView1(tjdataview2.Date);
                        TJDataView1 tjdataview1 = tjdataDict[tjdataview2.Date];

                        tjdataview2.Time = opendata.Time.ToString("HH:mm");
                        List<SCPlan> result = new List<SCPlan>();
                        // method_74 fills result with the SCPlans derived from this draw's plan,
                        // and each of them is tallied below.
                        method_74(data1, result);

                        var g = 0d;
                        foreach (var scheme1 in result)
                        {

                            foreach (var item in scheme1.ZuKeyDic.Keys)
                            {
                                string zukey = item;
                                if (!dictZH.ContainsKey(zukey))
                                    dictZH[zukey] = new List<string>();
                                if (!dictZH1.ContainsKey(zukey))
                                    dictZH1[zukey] = new List<int>();

                                if (!scheme1.CheckPlanStringIsTXFFCCH())
                                {
                                    // An error extends the run and counts as a miss; a hit empties
                                    // the run and counts as a hit.
                                    if (scheme1.FNAutoIsError(zukey))
                                    {
                                        dictZH[zukey].Add(tjdataview2.Time);
                                        dictZH1[zukey].Add(j);
                                        tjdataview1.NoCount++;
                                    }
                                    else
                                    {
                                        dictZH[zukey].Clear();
                                        dictZH1[zukey].Clear();
                                        tjdataview1.YesCount++;
                                    }

                                    // MaxLC keeps the longest run seen in rows of this date.
                                    var count = dictZH[zukey].Count;
                                    if (tjdataview1.MaxLC < count)
                                        tjdataview1.MaxLC = count;

                                    List<double> timesList = data1.GetTimes(zukey);
                                    // A run whose length is a whole multiple of the multiplier
                                    // list length counts as one loss run. With three multipliers
                                    // and j values 20, 19, 18, the entry is "zukey|t20-t18|17-20".
                                    // That entry selects rows 17–19 in Ckb_TJFindXS_Click.
                                    if (count > 0 && count % timesList.Count == 0)
                                    {
                                        tjdataview1.ZRCount++;
                                        var l1 = dictZH[zukey];
                                        var l2 = l1[l1.Count - timesList.Count];
                                        var l3 = l1[l1.Count - 1];

                                        var l11 = dictZH1[zukey];
                                        var l22 = l11[l11.Count - timesList.Count];
                                        var l33 = l11[l11.Count - 1] - 1;
                                        tjdataview1.ZRDic[tjdataview1.ZRCount.ToString()] = zukey + "|" + l2 + "-" + l3 + "|" + l33.ToString() + "-" + (l22.ToString());
                                    }
                                    // Records the current run length for this ZuKey on the plan.
                                    scheme1.TJBZCountDic[zukey] = dictZH[item].Count;
                                }
                            }
                            // Each derived plan counts as one bet and adds its total money.
                            // ValueDic is keyed by ZuKey, so a later plan with the same key
                            // replaces an earlier one in this row.
                            tjdataview1.BetsCount++;
                            tjdataview1.XZMoney += scheme1.FNAutoTotalMoney;
                            dictionary_4[scheme1.ZuKey] = 0;
                            tjdataview2.ValueDic[scheme1.ZuKey] = scheme1;
                            g += scheme1.Gain;
                        }
                        // g is the combined gain of every plan for this draw.
                        tjdataview1.Gain += g;
                        sumG += g;
                        sumG1 += g;
                        // Tracks the day's best positive and worst negative running totals. Totals
                        // of 5, -3 and 8 give MaxYL 8 and MaxKS -3.
                        if (sumG1 >= 0)
                        {
                            if (tjdataview1.MaxYL < sumG1)
                                tjdataview1.MaxYL = sumG1;
                        }
                        else
                        {
                            if (tjdataview1.MaxKS > sumG1)
                                tjdataview1.MaxKS = sumG1;
                        }
                        tjdataview2.Gain1 = g;
                        tjdataview2.Gain2 = sumG;
                        tjdataview2.Gain3 = sumG1;
                        tjdataList2.Add(tjdataview2);
                        // With reset on, a date change before the next plan zeroes both running
                        // totals and clears the error runs, so loss runs do not carry over into
                        // the next day.
                        if (tjdata.IsReset && i < autoBets.PlanList.Count - 1)
                        {
                            string dataString1 = tjdataview2.Date;
                            string dataString2 = autoBets.PlanList[i + 1].UploadTime.ToString("yyyy-MM-dd");
                            if (dataString1 != dataString2)
                            {
                                sumG = 0;
                                sumG1 = 0;
                                dictZH.Clear();
                                dictZH1.Clear();
                            }
                        }
                        j--;
                    }

                    // Builds the total row. Stake and gain are summed over days, but the counts
                    // and extremes take the largest single-day value: days with 30 and 45 bets
                    // give 45, and MaxKS takes the lowest.
                    TJDataView1 tjdataview3 = new TJDataView1("合计");
                    foreach (string item in tjdataDict.Keys)
                    {
                        TJDataView1 tjdataview1 = tjdataDict[item];
                        tjdataList1.Add(tjdataview1);
                        if (tjdataview1.BetsCount > tjdataview3.BetsCount)
                            tjdataview3.BetsCount = tjdataview1.BetsCount;
                        if (tjdataview1.YesCount > tjdataview3.YesCount)
                            tjdataview3.YesCount = tjdataview1.YesCount;
                        if (tjdataview1.NoCount > tjdataview3.NoCount)
                            tjdataview3.NoCount = tjdataview1.NoCount;
                        if (tjdataview1.MaxYL > tjdataview3.MaxYL)
                            tjdataview3.MaxYL = tjdataview1.MaxYL;
                        if (tjdataview1.MaxKS < tjdataview3.MaxKS)
                            tjdataview3.MaxKS = tjdataview1.MaxKS;
                        tjdataview3.XZMoney += tjdataview1.XZMoney;
                        tjdataview3.Gain += tjdataview1.Gain;
                        if (tjdataview1.MaxLC > tjdataview3.MaxLC)
                            tjdataview3.MaxLC = tjdataview1.MaxLC;
                        if (tjdataview1.ZRCount > tjdataview3.ZRCount)
                            tjdataview3.ZRCount = tjdataview1.ZRCount;
                    }
                    // The total row is appended after the day rows in dictionary order, so it is
                    // the last row of the first grid.
                    this.tjdataList1.Add(tjdataview3);

                    // Reversal puts the newest draw first and places plan i at row Count - 1 - i,
                    // matching the j - 1 mapping used in ZRDic.
                    tjdataList2.Reverse();
                }
            }
            catch (Exception e)
            {
                // Exceptions are handed to Class10.smethod_5, and the UI update below still runs.
                Class10.smethod_5(e);
            }
            // Switches to the UI thread to redraw from the rebuilt lists and re-enable the
            // controls.
            this.Invoke(refreshTJDataLaterDelegate_0);
        }
        /// <summary>
        /// Runs on the UI thread after a run or a stop: it calls method_145 and method_144,
        /// re-enables the refresh button and hides the progress panel.
        /// </summary>
        private void refreshTJDataLater()
        {
            method_145();
            method_144();
            Btn_TJRefresh.Enabled = true;
            Pnl_TJRight3.Visible= false;
        }
    }
}

/*
 * Builds the execution-history tab's filter bar and supplies the virtual-mode cell values and
 * colors for three grids: execution history, betting-platform lines, and the plan list. History
 * rows map to AppStatus.ErrorMessage in reverse order, so row 0 is the newest entry. The type and
 * time filters do not hide rows; HistoryMatches decides which rows are highlighted, counted and
 * visited by the previous/next buttons. Line speed tests run one background thread per line URL,
 * each writing results into SpeedLineDic under a lock, and the last thread to finish sorts
 * LineList and calls back to the UI. The plan grid reads PlanViewList, masks encrypted plans
 * through a one-second cached check, and fills reconcile columns from a single-entry cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Collections.Concurrent;
using System.Data;
using System.Web;

using System.Windows.Forms;
using static IntelligentPlanning.ConfigurationStatus;
using Models;
using Utility;


namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
        // 执行历程筛选栏(类型 / 时间 / 上下一筆)
        private void BuildHistoryFilterBar()
        {
            try
            {
                Panel panel = new Panel() { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4, 5, 4, 3) };
                Label lblType = new Label() { Text = "类型", AutoSize = true, Left = 6, Top = 9 };
                // Index 0 is always "全部", meaning no type filter; HistoryCriteriaActive and
                // HistoryMatches treat any SelectedIndex above 0 as an active type filter and
                // compare against the item text.
                Cbb_HistType = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Left = 40, Top = 5, Width = 110 };
                Cbb_HistType.Items.Add("全部");
                Cbb_HistType.SelectedIndex = 0;
                // 类型下拉按现有历程记录的 Type 派生: 下拉打开时按当前记录重建选项, 保留原有选择
                Cbb_HistType.DropDown += delegate
                {
                    try
                    {
                        // The current text is kept so the selection survives the rebuild. If that
                        // type no longer exists in the records, IndexOf returns -1 and the
                        // selection falls back to index 0, which is "全部".
                        string keep = Cbb_HistType.Text;
                        // Distinct keeps first-seen order, so the options follow the order in
                        // which each type first appears in ErrorMessage, not alphabetical order.
                        List<string> types = AppStatus.ErrorMessage
                            .Where(t => t != null && !string.IsNullOrEmpty(t.Type))
                            .Select(t => t.Type).Distinct().ToList();
                        Cbb_HistType.Items.Clear();
                        Cbb_HistType.Items.Add("全部");
                        foreach (string tp in types) Cbb_HistType.Items.Add(tp);
                        int i = Cbb_HistType.Items.IndexOf(keep);
                        Cbb_HistType.SelectedIndex = i < 0 ? 0 : i;
                    }
                    catch { }
                };
                // While unchecked, both time pickers are ignored by HistoryMatches, even though
                // their values still change and trigger a repaint.
                Ckb_HistTime = new CheckBox() { Text = "时间", AutoSize = true, Left = 162, Top = 8 };
                // 时间限定按时:分上下限; 起点晚于终点视为跨午夜
                Dtp_HistFrom = new DateTimePicker()
                {
                    Format = DateTimePickerFormat.Custom,
                    CustomFormat = "HH:mm",
                    ShowUpDown = true,
                    Left = 218,
                    Top = 5,
                    Width = 62,
                    Value = DateTime.Now.AddHours(-1)
                };
                Label lblTo = new Label() { Text = "～", AutoSize = true, Left = 284, Top = 9 };
                // Only the TimeOfDay of either picker is used; HistoryMatches places both ends on
                // today's date. The default window is the last hour.
                Dtp_HistTo = new DateTimePicker()
                {
                    Format = DateTimePickerFormat.Custom,
                    CustomFormat = "HH:mm",
                    ShowUpDown = true,
                    Left = 304,
                    Top = 5,
                    Width = 62,
                    Value = DateTime.Now
                };
                Button btnPrev = new Button() { Text = "▲ 上一笔", Left = 376, Top = 4, Width = 70, Height = 24 };
                Button btnNext = new Button() { Text = "▼ 下一笔", Left = 450, Top = 4, Width = 70, Height = 24 };
                // Text is written only by UpdateHistoryCountLabel, which checks for null because
                // this label exists only after this method has run.
                Lbl_HistCount = new Label() { AutoSize = true, Left = 530, Top = 9, ForeColor = Color.Gray };
                // 全部清除: 先确认, 再清空执行历程与逐笔摘要/明细
                Button btnClear = new Button() { Text = "全部清除", Width = 70, Height = 24, Top = 4, Anchor = AnchorStyles.Top | AnchorStyles.Right };
                // The left edge is computed from the panel's width at creation time. The right
                // anchor then keeps the button at the same distance from the right edge as the
                // docked panel resizes.
                btnClear.Left = panel.Width - btnClear.Width - 6;
                btnClear.Click += delegate
                {
                    try
                    {
                        // When the confirmation returns false, nothing is cleared.
                        if (!Class1.smethod_56("确定清除全部执行历程？", false, MessageBoxIcon.Asterisk, "")) return;
                        AppStatus.ErrorMessage.Clear();
                        // The short summaries, the details and the stored expect value are reset
                        // together inside one lock taken on _srcShort.
                        lock (_srcShort)
                        {
                            _srcShort.Clear();
                            _srcDetail.Clear();
                            _srcExpect = "";
                        }
                        // The grid's row count is reset to the now-empty list, so the virtual grid
                        // stops requesting values for rows that no longer exist.
                        RefreshHistoryGrid();
                    }
                    catch { }
                };
                // A filter change does not alter the row count. Invalidate makes CellFormatting
                // re-run HistoryMatches for every visible row, so highlighting follows the new
                // criteria, and the label is recounted.
                EventHandler reset = delegate
                {
                    try { egv_ExecutionHistory.Invalidate(); UpdateHistoryCountLabel(); }
                    catch { }
                };
                Cbb_HistType.SelectedIndexChanged += reset;
                Ckb_HistTime.CheckedChanged += reset;
                Dtp_HistFrom.ValueChanged += reset;
                Dtp_HistTo.ValueChanged += reset;
                // Rows are newest-first, so -1 moves toward row 0 and newer records, and +1 moves
                // toward older records.
                btnPrev.Click += delegate { JumpHistoryMatch(-1); };
                btnNext.Click += delegate { JumpHistoryMatch(1); };
                panel.Controls.AddRange(new Control[] { lblType, Cbb_HistType, Ckb_HistTime, Dtp_HistFrom, lblTo, Dtp_HistTo, btnPrev, btnNext, Lbl_HistCount, btnClear });
                // Docked controls at the back of the z-order are laid out first. Sending the panel
                // back gives it the top strip, and the grid fills the space that remains.
                egv_ExecutionHistory.Dock = DockStyle.Fill;
                Tap_ExecutionHistory.Controls.Add(panel);
                panel.SendToBack();
            }
            catch (Exception ex)
            {
                Class10.smethod_5(ex, "");
            }
        }

        // 是否有限定条件(类型 / 勾选时间任一即生效, 全空 = 不限定)
        private bool HistoryCriteriaActive()
        {
            try
            {
                bool typeSel = Cbb_HistType != null && Cbb_HistType.SelectedIndex > 0;
                bool actSel = Ckb_HistTime != null && Ckb_HistTime.Checked;
                // Either condition alone activates filtering. With both off this returns false,
                // and HistoryMatches then rejects every item, so nothing is highlighted and the
                // jump buttons only show a prompt.
                return typeSel || actSel;
            }
            catch { return false; }
        }

        // 历史记录 - 判断单笔是否符合筛选条件(类型 - 具体时间段区间判别; 起点晚于终点 视为跨午夜)
        private bool HistoryMatches(ExecutionHistory it)
        {
            try
            {
                // No active criteria means nothing matches, not everything. That is why an
                // unfiltered grid shows no highlighted rows.
                if (it == null || !HistoryCriteriaActive()) return false;
                if (Cbb_HistType != null && Cbb_HistType.SelectedIndex > 0)
                    if (it.Type != Cbb_HistType.Text) return false;
                if (Ckb_HistTime != null && Ckb_HistTime.Checked)
                {
                    DateTime from, to;
                    DateTime today = DateTime.Today;
                    // Both ends are anchored to today's date, so a record with the right clock
                    // time from an earlier day falls outside the window unless the midnight
                    // adjustment below moves an end.
                    from = today.Add(Dtp_HistFrom.Value.TimeOfDay);
                    // The extra minute makes the end minute inclusive. With 10:00～10:05, a record
                    // at 10:05:40 passes because the exclusive bound is 10:06:00.
                    to = today.Add(Dtp_HistTo.Value.TimeOfDay).AddMinutes(1);
                    // When the start is later than the end, the window crosses midnight. For
                    // example, 23:30～00:10 becomes today 23:30 to tomorrow 00:11, or yesterday
                    // 23:30 to today 00:11 while it is still before 23:30.
                    if (to < from)
                    {
                        if (DateTime.Now < from) from = from.AddDays(-1);
                        else to = to.AddDays(1);
                    }
                    // The window is half-open, [from, to). A record from yesterday at 10:02 fails
                    // the 10:00～10:05 window because its full date is compared.
                    if (it.DateTime < from || it.DateTime >= to) return false;
                }
                return true;
            }
            catch { return false; }
        }

        // 历史记录 - 按条件 上下查找符合条件的下一笔(命中后 定位选行、落条目到首行)
        private void JumpHistoryMatch(int dir)
        {
            try
            {
                int cnt = egv_ExecutionHistory.RowCount;
                if (cnt == 0) return;
                // 未设任何条件时 提示先选择条件
                if (!HistoryCriteriaActive()) { UpdateHistoryCountLabel("请先选择类型或勾选时间"); return; }
                // 起点: 已选行 优先 否则 自首行/自尾行算起
                int start = egv_ExecutionHistory.CurrentRow != null ? egv_ExecutionHistory.CurrentRow.Index : (dir > 0 ? -1 : cnt);
                // The current row is never re-tested; the search begins at the next row in the
                // chosen direction and stops at either end without wrapping.
                for (int i = start + dir; i >= 0 && i < cnt; i += dir)
                {
                    if (HistoryMatches(GetHistoryItem(i)))
                    {
                        egv_ExecutionHistory.ClearSelection();
                        egv_ExecutionHistory.Rows[i].Selected = true;
                        // Setting CurrentCell also moves CurrentRow, so the next press continues
                        // from this match.
                        egv_ExecutionHistory.CurrentCell = egv_ExecutionHistory.Rows[i].Cells[1];
                        // 居中取显: 首可视行 = i - 可视行数/2
                        int firstVis = egv_ExecutionHistory.FirstDisplayedScrollingRowIndex;
                        // The visible count is floored at 1 so centering still works when
                        // DisplayedRowCount reports none.
                        int vis = Math.Max(1, egv_ExecutionHistory.DisplayedRowCount(false));
                        // Scrolling only happens when the match is outside the visible rows. For
                        // example, with match 50 and 20 visible rows, the first displayed row
                        // becomes 40.
                        if (i < firstVis || i >= firstVis + vis)
                            egv_ExecutionHistory.FirstDisplayedScrollingRowIndex = Math.Max(0, i - vis / 2);
                        UpdateHistoryCountLabel();
                        return;
                    }
                }
                // Reaching an end without a match leaves the selection where it was and appends
                // the end message to the count text.
                UpdateHistoryCountLabel(dir > 0 ? "已是最后一笔" : "已是第一笔");
            }
            catch (Exception ex)
            {
                Class10.smethod_5(ex, "");
            }
        }

        // 历史记录 - 刷新下方 符合条数/总条数说明标签 (extra 附加短说明 例如 "已是第一笔")
        private void UpdateHistoryCountLabel(string extra = null)
        {
            try
            {
                if (Lbl_HistCount == null) return;
                int total = AppStatus.ErrorMessage.Count;
                if (!HistoryCriteriaActive())
                {
                    // Without criteria only the total is shown, and any extra message is dropped.
                    Lbl_HistCount.Text = string.Format("共 {0} 笔（上限 500）", total);
                    return;
                }
                int n = 0;
                // Matches are counted over a ToList copy rather than the live list. Each
                // HistoryMatches call re-reads the filter controls.
                List<ExecutionHistory> snap = AppStatus.ErrorMessage.ToList();
                foreach (ExecutionHistory it in snap)
                    if (HistoryMatches(it)) n++;
                // The optional message is separated by an ideographic space (U+3000).
                Lbl_HistCount.Text = string.Format("符合 {0} 笔 / 共 {1} 笔", n, total) + (string.IsNullOrEmpty(extra) ? "" : "\u3000" + extra);
            }
            catch { }
        }

        // 历史记录 - 修改筛选条件时 刷新表格行数 + 下方条数标签
        private void RefreshHistoryGrid()
        {
            try
            {
                Class1.smethod_397(egv_ExecutionHistory, AppStatus.ErrorMessage.Count);
                UpdateHistoryCountLabel();
            }
            catch { }
        }

        // 显示执行历程格值用的记录 反转索引(首行=最新)
        private ExecutionHistory GetHistoryItem(int rowIndex)
        {
            // Rows are the list reversed. With 10 records, row 0 reads index 9 and row 9 reads
            // index 0. Any index outside the list returns null, which every caller checks.
            int index = AppStatus.ErrorMessage.Count - rowIndex - 1;
            return (index >= 0 && index < AppStatus.ErrorMessage.Count) ? AppStatus.ErrorMessage[index] : null;
        }

        // 线路列表的虚拟数据绑定
        private void method_63()
        {
            // The five lists are parallel, one entry per column in the order 服务器 then 状态, and are
            // passed together to Egv_PTLineList.method_0.
            List<int> pColumnWidth = new List<int>{
                1,
                1
            };
            List<string> pHeaderStrList = new List<string>{
                "服务器",
                "状态"
            };
            List<int> pHeaderWidth = new List<int>{
                10,
                60
            };
            List<bool> pReadOnlyList = new List<bool>{
                true,
                true
            };
            List<bool> pHeaderReadOnly = new List<bool>{
                true,
                true
            };
            Egv_PTLineList.method_0(pColumnWidth, pHeaderStrList, pHeaderWidth, pReadOnlyList, pHeaderReadOnly, null);
            Egv_PTLineList.MultiSelect = false;
            // In virtual mode, cell text comes from Egv_PTLineList_CellValueNeeded, and the row
            // count is set separately by method_68 from LineList.Count.
            Egv_PTLineList.VirtualMode = true;
            Class1.smethod_395(Egv_PTLineList, 9);
            // Only the server column stretches; the status column keeps its set width.
            Egv_PTLineList.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Egv_PTLineList.CellValueNeeded += Egv_PTLineList_CellValueNeeded;
            //去掉DataGridView的列排序功能
            for (int i = 0; i < Egv_PTLineList.ColumnCount; i++)
            {
                Egv_PTLineList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            Egv_PTLineList.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }

        // 投注平台网址列表数据填充
        private void method_64()
        {
            try
            {
                // The platform is looked up by string_2. A missing key throws before ptbase_0 is
                // touched, and the exception is only written to the console.
                PTLine pTLine = this.dictionary_0[this.string_2];
                Class11.ptbase_0.PTID = pTLine.ID;
                string name = pTLine.Name;
                Class11.ptbase_0.PTName = name;
                // Old lines and old speed results are dropped before the new list is installed.
                // SpeedLineDic is cleared under the same lock the speed threads and the line grid
                // use.
                Class11.ptbase_0.LineList.Clear();
                lock (Class11.ptbase_0.SpeedLineDic) Class11.ptbase_0.SpeedLineDic.Clear();
                List<string> lineList = pTLine.LineList;
                Class11.ptbase_0.LineList = PTBase.GetSkipUrlList(lineList, Class11.ptbase_0);
                // Row count is synced before tests start. Rows show a blank status until each
                // line's result lands in SpeedLineDic.
                this.method_68();
                this.method_65();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        // 线路测速线程
        private void method_65()
        {
            if (!Class11.scaccountData_0.Configuration.IsSpeedLine) //是否线路测速  当一个或几个彩种同用一个线路被封时，请取消线路测速
            {
                return;
            }
            //中断测速
            method_67();
            //开始测速
            foreach (string pTLine in Class11.ptbase_0.LineList)
            {
                // The URL is both the thread key and the stop-flag key. A URL listed twice
                // overwrites its earlier entries in both dictionaries, although both threads still
                // start.
                string TaskName = pTLine;
                ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(method_66);
                Thread thread = new Thread(parameterizedThreadStart);
                thread.IsBackground = true;
                Class11.dictionary_0[TaskName] = thread;
                Class11.StopFlagDictionary[TaskName] = new StopFlag();
                // The URL becomes method_66's parameter.
                thread.Start(TaskName);//启动对应的线程
            }
        }

        /// <summary>
        /// 线路测速
        /// </summary>
        /// <param name="lineUrl">线路网址</param>
        private void method_66(object lineUrl)
        {
            try
            {
                string text = lineUrl.ToString();
                DateTime now = DateTime.Now;

                // -1 marks a test where SpeedLineMain returned false; timing is taken only around
                // a successful call.
                int num = -1;
                if (Class11.ptbase_0.SpeedLineMain(text))
                {
                    DateTime now2 = DateTime.Now;
                    num = (int)(now2 - now).TotalMilliseconds;
                }
                // Failures and results slower than int_9 are both stored as int_9. The line grid
                // shows "延迟" for exactly that value, so a failed test and a timeout look the same.
                if (num == -1 || num > Class11.int_9)
                {
                    num = Class11.int_9;
                }


                if (text == "" || text == null)
                {
                    return;
                }
                bool allDone = false;
                // The write, the completeness check and the sort happen under one lock. The thread
                // whose write brings the entry count up to LineList.Count sorts the list and sets
                // allDone.
                lock (Class11.ptbase_0.SpeedLineDic)
                {
                Class11.ptbase_0.SpeedLineDic[text] = num;
                if (Class11.ptbase_0.SpeedLineDic.Count == Class11.ptbase_0.LineList.Count)
                {
                    Class11.ptbase_0.LineList.Sort(delegate (string lineA, string lineB)
                    {
                        // A line containing the priority keyword sorts ahead of a line without it.
                        // The remaining lines sort by ascending milliseconds.
                        bool priorA = !string.IsNullOrEmpty(lineA) && !string.IsNullOrEmpty(AppInfo.FirstPriorityLineKeyword) && lineA.Contains(AppInfo.FirstPriorityLineKeyword);
                        bool priorB = !string.IsNullOrEmpty(lineB) && !string.IsNullOrEmpty(AppInfo.FirstPriorityLineKeyword) && lineB.Contains(AppInfo.FirstPriorityLineKeyword);
                        if (priorA != priorB)
                        {
                            return priorA ? -1 : 1;
                        }
                        // Empty names and lines without a result compare as equal. Otherwise the
                        // difference of milliseconds orders the lines; 120 ms against 450 ms gives
                        // -330, so the 120 ms line comes first.
                        bool flag = !string.IsNullOrEmpty(lineA) && !string.IsNullOrEmpty(lineB);
                        int result;
                        if (flag)
                        {
                            if (Class11.ptbase_0.SpeedLineDic.ContainsKey(lineA) && Class11.ptbase_0.SpeedLineDic.ContainsKey(lineB))
                            {
                                int intValueByLineHash = Class11.ptbase_0.SpeedLineDic[lineA];
                                int intValueByLineHash2 = Class11.ptbase_0.SpeedLineDic[lineB];
                                result = intValueByLineHash - intValueByLineHash2;
                            }
                            else
                            {
                                result = 0;
                            }
                        }
                        else
                        {
                            result = 0;
                        }
                        return result;
                    });
                    allDone = true;
                }
                }
                // Invoke is made after the lock is released. Invoke waits for the UI thread, and
                // the UI thread's Egv_PTLineList_CellValueNeeded takes the same SpeedLineDic lock,
                // so calling it inside the lock could leave both threads waiting.
                if (allDone) this.Invoke(Class11.speedLineLaterDelegate_0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resyncs the line grid's row count through method_68.
        /// </summary>
        private void RefreshLineListAfterSpeedTest()
        {
            method_68();
        }

        // 中断全部测速线程
        private void method_67()
        {
            // For each recorded thread whose flag is not yet set, the thread is aborted, its flag
            // is set, and Join waits for it to end; the flag set inside the body ends the while
            // after one pass. Threads already flagged are skipped without a Join.
            foreach (string key in Class11.dictionary_0.Keys)
            {
                Thread thread = Class11.dictionary_0[key];
                while (!Class11.StopFlagDictionary[key].ShouldStop)
                {
                    thread.Abort();
                    Class11.StopFlagDictionary[key].ShouldStop = true;
                    thread.Join();
                }
            }
            // Only the thread table is cleared; stop flags remain until method_65 replaces them
            // per URL.
            Class11.dictionary_0.Clear();
        }

        // 执行历程行着色: 符合筛选条件的行高亮加粗, 告警/投注失败/提示各有底色
        private void egv_ExecutionHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A negative RowIndex is the header row, which has no record.
                if (e.RowIndex < 0) return;
                ExecutionHistory item = GetHistoryItem(e.RowIndex);
                if (item == null) return;
                string type = item.Type ?? "";
                // The filter highlight takes precedence over the type colors. A matching warning
                // or 跳期 row keeps only its dark red text on the yellow highlight.
                if (HistoryMatches(item))
                {
                    e.CellStyle.BackColor = Color.FromArgb(255, 245, 120);
                    // The bold font is created once, on first use, and then shared by every
                    // highlighted cell.
                    if (_histBoldFont == null) _histBoldFont = new Font(egv_ExecutionHistory.Font, FontStyle.Bold);
                    e.CellStyle.Font = _histBoldFont;
                    if (type.StartsWith("⚠") || type == "跳期") e.CellStyle.ForeColor = Color.FromArgb(160, 0, 0);
                    return;
                }
                if (type.StartsWith("⚠") || type == "跳期")
                {
                    e.CellStyle.BackColor = Color.FromArgb(255, 220, 220);
                    e.CellStyle.ForeColor = Color.FromArgb(160, 0, 0);
                }
                else if (type == "投注失败")
                {
                    e.CellStyle.BackColor = Color.FromArgb(255, 236, 214);
                }
                else if (type == "提示")
                {
                    e.CellStyle.BackColor = Color.FromArgb(255, 250, 205);
                }
            }
            catch { }
        }

        // 执行历程的虚拟数据绑定(类型 / 内容 / 时间)
        private void egv_ExecutionHistory_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Columns 0–2 carry text. Column 3 gets an empty string, and any higher index is left
            // without a value.
            if (egv_ExecutionHistory.RowCount == 0 || e.ColumnIndex > 3)
            {
                return;
            }
            string text = string.Empty;
            ExecutionHistory item = GetHistoryItem(e.RowIndex);
            if (item != null)
            {
                if (e.ColumnIndex == 0)
                {
                    text = item.Type;
                }
                else if (e.ColumnIndex == 1)
                {
                    text = item.Message;
                }
                else if (e.ColumnIndex == 2)
                {
                    text = item.DateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            e.Value = text;
        }

        // 线路列表单元格取值(线路名 / 使用中 / 测速结果)
        private void Egv_PTLineList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (Egv_PTLineList.RowCount == 0 || Class11.ptbase_0.LineList.Count == 0)
            {
                return;
            }
            DataGridViewCell cell = Egv_PTLineList.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string text = "";
            if (e.ColumnIndex == 0)
            {
                // The raw URL goes through GetLineString. When the result is not in
                // AppStatus.NewLines, a generic label with the zero-based row index is shown, so
                // row 2 reads "线路2".
                text = Class11.ptbase_0.LineList[e.RowIndex];
                text = Class11.ptbase_0.GetLineString(text);
                if (!AppStatus.NewLines.Contains(text))
                {
                    text = string.Format("线路{0}", e.RowIndex);
                }
            }
            else if (e.ColumnIndex == 1)
            {
                // The row whose URL equals LoginUrl shows the login state instead of a speed, in
                // the smethod_4 color while logging in and the smethod_1 color while in use.
                if (Class11.ptbase_0.LoginUrl == Class11.ptbase_0.LineList[e.RowIndex])
                {
                    text = Class11.ptbase_0.IsLoginRun ? "登录中..." : "使用";
                    Color color = Class11.ptbase_0.IsLoginRun ? Class11.smethod_4() : Class11.smethod_1();
                    cell.Style.ForeColor = color;
                    cell.Style.SelectionForeColor = color;
                }
                else
                {
                    string line = Class11.ptbase_0.LineList[e.RowIndex];
                    int speed;
                    bool found;
                    // Reading happens under the lock because speed threads may still be writing
                    // results.
                    lock (Class11.ptbase_0.SpeedLineDic) found = Class11.ptbase_0.SpeedLineDic.TryGetValue(line, out speed);
                    if (found)
                    {
                        text = string.Format("{0}ms", speed);
                        Color color = Class11.smethod_1();
                        // Equality with int_9 means a failed or clamped test. Other results of
                        // 1000 ms or more use color_18, so 850 ms shows in the normal color and
                        // 1200 ms in color_18.
                        if (speed == Class11.int_9)
                        {
                            text = "延迟";
                            color = Class11.smethod_4();
                        }
                        else if (speed >= 1000)
                        {
                            color = Class11.color_18;
                        }
                        cell.Style.ForeColor = color;
                        cell.Style.SelectionForeColor = color;
                    }
                    else
                    {
                        // No result yet, for example while a test is still running or when speed
                        // testing is off, leaves the status blank.
                        text = "";
                    }
                }
            }
            e.Value = text;
        }

        // 线路列表行数同步
        private void method_68()
        {
            Class1.smethod_397(this.Egv_PTLineList, Class11.ptbase_0.LineList.Count);
        }


        // 平台排序
        private void method_69(List<string> platformList)
        {
            try
            {
                // Each name gets a rank and the list sorts by rank descending. A name in
                // XYPTNameList takes priority over dictionary_10 and CXGLMNameList. With three
                // CXGLM names, those rank MaxValue, MaxValue-1 and MaxValue-2, the first XY name
                // ranks MaxValue-3, and the rest use dictionary_10 values, defaulting to 0.
                platformList.Sort(delegate (string platform1, string platform2)
                {
                    int num = Class11.dictionary_10.ContainsKey(platform1) ? Class11.dictionary_10[platform1] : 0;
                    if (Class11.scaccountData_0.Configuration.XYPTNameList.Contains(platform1))
                    {
                        num = int.MaxValue - Class11.scaccountData_0.Configuration.XYPTNameList.IndexOf(platform1) - Class11.scaccountData_0.Configuration.CXGLMNameList.Count;
                    }
                    else
                    {
                        if (Class11.scaccountData_0.Configuration.CXGLMNameList.Contains(platform1))
                        {
                            num = int.MaxValue - Class11.scaccountData_0.Configuration.CXGLMNameList.IndexOf(platform1);
                        }
                    }
                    int num2 = Class11.dictionary_10.ContainsKey(platform2) ? Class11.dictionary_10[platform2] : 0;
                    if (Class11.scaccountData_0.Configuration.XYPTNameList.Contains(platform2))
                    {
                        num2 = int.MaxValue - Class11.scaccountData_0.Configuration.XYPTNameList.IndexOf(platform2) - Class11.scaccountData_0.Configuration.CXGLMNameList.Count;
                    }
                    else
                    {
                        if (Class11.scaccountData_0.Configuration.CXGLMNameList.Contains(platform2))
                        {
                            num2 = int.MaxValue - Class11.scaccountData_0.Configuration.CXGLMNameList.IndexOf(platform2);
                        }
                    }
                    return num2 - num;
                });
            }
            catch
            {
            }
        }

        // 彩种排序
        private void method_70(List<string> pLotteryList, Dictionary<string, int> pExtendCountDic)
        {
            try
            {
                // Lotteries sort by dictionary_11 count, highest first. pExtendCountDic is added
                // only when those counts tie. With 5 and 5 plus extras 2 and 0, the result is 7
                // against 5. With 6 against 5, the extras are ignored.
                pLotteryList.Sort(delegate (string lottery1, string lottery2)
                {
                    int extendCount1 = Class11.dictionary_11.ContainsKey(lottery1) ? Class11.dictionary_11[lottery1] : 0;
                    int extendCount2 = Class11.dictionary_11.ContainsKey(lottery2) ? Class11.dictionary_11[lottery2] : 0;
                    if (extendCount1 == extendCount2)
                    {
                        if (pExtendCountDic.ContainsKey(lottery1))
                        {
                            extendCount1 += pExtendCountDic[lottery1];
                        }
                        if (pExtendCountDic.ContainsKey(lottery2))
                        {
                            extendCount2 += pExtendCountDic[lottery2];
                        }
                    }
                    return extendCount2 - extendCount1;
                });
            }
            catch
            {
            }
        }

        // 方案列表初始化
        private void method_71()
        {
            // These five parallel lists describe 17 columns, indices 0–16, which
            // Egv_PlanList_CellValueNeeded fills by index. Column 13, 内容, has width factor 2 and
            // becomes the fill column.
            List<int> pColumnWidth = new List<int>{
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
                1,
                1,
                1,
                2,
                1,
                1,
                1
            };
            List<string> pHeaderStrList = new List<string>{
                "投注时间",
                "投注彩种",
                "期数",
                "方案",
                "玩法",
                "注数",
                "倍数",
                "轮次",
                "金额",
                "盈亏",
                "方案盈亏",
                "连挂",
                "连中",
                "内容",
                "开奖号码",
                "中挂",
                "投注"
            };
            List<int> pHeaderWidth = new List<int>{
                75,
                90,
                130,
                70,
                130,
                45,
                45,
                45,
                80,
                80,
                80,
                70,
                70,
                10,
                65,
                45,
                45
            };
            List<bool> pReadOnlyList = new List<bool>{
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
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            List<bool> pHeaderReadOnly = new List<bool>{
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
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            this.ReconcileColumnStartIndex = -1; // 列重建后对账列暂为无效
            this.Egv_PlanList.method_0(pColumnWidth, pHeaderStrList, pHeaderWidth, pReadOnlyList, pHeaderReadOnly, null);
            this.Egv_PlanList.MultiSelect = true;
            this.Egv_PlanList.VirtualMode = true;
            // 双向滚动条
            this.Egv_PlanList.ScrollBars = ScrollBars.Both;
            Class1.smethod_395(this.Egv_PlanList, 11);
            //改变文本的颜色
            this.Egv_PlanList.RowsDefaultCellStyle.ForeColor = Class11.color_2;
            // The content column absorbs spare width. That is why it can start at width 10 in
            // pHeaderWidth.
            this.Egv_PlanList.Columns[13].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Row heights are recomputed only for displayed rows, which keeps auto-sizing cheap in
            // virtual mode.
            this.Egv_PlanList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.Egv_PlanList.CellValueNeeded += this.Egv_PlanList_CellValueNeeded;
            //去掉DataGridView的列排序功能
            for (int i = 0; i < this.Egv_PlanList.ColumnCount; i++)
            {
                this.Egv_PlanList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            ((Class17)Egv_PlanList.Columns[13]).Event_0 += this.PlanContentColumn_Click;
            // 方案列表可拖动调整列宽
            Egv_PlanList.AllowUserToResizeColumns = true;
        }

        // 方案内容是否需加密显示(结果缓存 1 秒)
        private bool isPlanEncrypt()
        {
            // Up to four cells per row (columns 5, 6, 7 and 13) ask for this value, so the result
            // is reused until PlanEncryptCacheMs elapses. int.MinValue marks a cache that has
            // never been filled.
            int now = Environment.TickCount;
            if (planEncryptCacheTick != int.MinValue && now - planEncryptCacheTick < PlanEncryptCacheMs)
            {
                return planEncryptCacheValue;
            }
            planEncryptCacheValue = ComputePlanEncrypt();
            planEncryptCacheTick = now;
            return planEncryptCacheValue;
        }

        // 返回真 = 加密方案需隐藏内容
        private bool ComputePlanEncrypt()
        {
            // 当前账户在该分享码的加密跟单名单内时显示明文
            if (Class11.scaccountData_0.CJEncryptFollowDic != null && Class11.scaccountData_0.CJEncryptFollowDic.Count > 0)
            {
                string shareCode = Class1.smethod_10(string_6, "ShareCode", "");
                string encryptUsers;
                // The stored users are a comma list; only an exact entry unmasks the plans.
                if (Class11.scaccountData_0.CJEncryptFollowDic.TryGetValue(shareCode, out encryptUsers) && !string.IsNullOrEmpty(encryptUsers)
                    && encryptUsers.Split(',').Contains(Class11.scaccountData_0.SendUserID))
                {
                    return false;
                }
            }

            // Plans stay masked unless the dictionary has an entry for this share code whose comma
            // list contains SendUserID exactly; an empty or missing dictionary always masks.
            return true;
        }

        /// <summary>
        /// Cell values come from the current AutoBets' PlanViewList, indexed directly by row. This
        /// only works while the row count equals the list length.
        /// </summary>
        private void Egv_PlanList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (this.Egv_PlanList.RowCount == 0)
                {
                    return;
                }
                AutoBets autoBets = this.GetAutoBets("");
                List<SCPlan> planViewList = autoBets.PlanViewList;

                // 行数与 PlanViewList 不一致时, 异步回到 UI 线程触发 method_72 重新同步(同一时刻最多排队一次)
                if (planViewList.Count == 0 || this.Egv_PlanList.RowCount != planViewList.Count)
                {
                    // Every visible cell hits this branch during a mismatch. The flag keeps at
                    // most one RefreshPlanView queued, and the handle check avoids BeginInvoke on
                    // a form without a window handle.
                    if (!_planViewResyncPosted && this.IsHandleCreated && !this.IsDisposed)
                    {
                        _planViewResyncPosted = true;
                        try
                        {
                            this.BeginInvoke((EventHandler)delegate (object o, EventArgs ev)
                            {
                                // The flag is cleared before the refresh runs, so a mismatch that
                                // remains afterward can queue another refresh.
                                _planViewResyncPosted = false;
                                try
                                {
                                    this.RefreshPlanView();
                                }
                                catch
                                {
                                }
                            });
                        }
                        catch
                        {
                            // If queuing fails, the flag is reset so a later cell request can try
                            // again.
                            _planViewResyncPosted = false;
                        }
                    }
                    return;
                }
                if (e.RowIndex >= planViewList.Count)
                {
                    return;
                }
                DataGridViewCell cell = this.Egv_PlanList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                SCPlan sCPlan = planViewList[e.RowIndex];
                string text = "";
                if (!sCPlan.IsNull)
                {
                    // 按期号取背景色
                    Color color;
                    // Plans with the same CurrentExpect share one background color from
                    // ExpectBackColorDic, and color_1 is used when the expect has no entry.
                    if (!autoBets.ExpectBackColorDic.TryGetValue(sCPlan.CurrentExpect, out color))
                    {
                        color = Class11.color_1;
                    }
                    cell.Style.BackColor = color;
                    if (e.ColumnIndex == 0)
                    {
                        text = sCPlan.UploadTime.ToString("HH:mm:ss");
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        text = sCPlan.LotteryName;
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        text = sCPlan.CurrentExpect;
                    }
                    else if (e.ColumnIndex == 3)
                    {
                        text = sCPlan.FNName;
                    }
                    else if (e.ColumnIndex == 4)
                    {
                        text = sCPlan.ViewPlay;
                    }
                    else if (e.ColumnIndex == 5)
                    {
                        // 加密方案: 注数显示"密"
                        if (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt())
                        {
                            text = "密";
                        }
                        else
                        {
                            text = sCPlan.ViewFNAutoNumbe;
                        }
                    }
                    else if (e.ColumnIndex == 6)
                    {
                        // 加密方案: 倍数显示"密"
                        if (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt())
                        {
                            text = "密";
                        }
                        else
                        {
                            text = sCPlan.ViewFNAutoTimes;
                        }
                    }
                    else if (e.ColumnIndex == 7)
                    {
                        // 加密方案: 轮次显示"密"
                        if (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt())
                        {
                            text = "密";
                        }
                        else
                        {
                            text = sCPlan.ViewFNBTIndex;
                        }
                    }
                    else if (e.ColumnIndex == 8)
                    {
                        text = sCPlan.BetAmount;
                    }
                    else if (e.ColumnIndex == 9)
                    {
                        text = sCPlan.BetGain;
                        Color aa = cell.Style.ForeColor = sCPlan.FNAutoGainForeColor;
                        Color bb = cell.Style.SelectionForeColor = aa;
                        Color getColor = bb;
                    }
                    else if (e.ColumnIndex == 10)
                    {
                        // 方案盈亏: 截断保留三位小数
                        decimal fngain = sCPlan.GetSingleFNGain;
                        // Truncation is toward zero: 1.23456 becomes 1.234, and -1.23456 becomes
                        // -1.234, with no rounding up.
                        text = (Math.Truncate(fngain * 1000m) / 1000m).ToString("0.000");
                        // Only a strictly positive gain uses the smethod_4 color; zero and losses
                        // use smethod_0.
                        Color color2 = (fngain > 0.0m) ? Class11.smethod_4() : Class11.smethod_0();
                        Color color3 = cell.Style.ForeColor = color2;
                        Color color4 = cell.Style.SelectionForeColor = color3;
                        Color getColor = color4;
                    }
                    else if (e.ColumnIndex == 11)
                    {
                        // 连挂
                        text = sCPlan.String_0;
                    }
                    else if (e.ColumnIndex == 12)
                    {
                        // 连中
                        text = sCPlan.String_1;
                    }
                    else if (e.ColumnIndex == 13)
                    {
                        if (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt())
                        {
                            text = "密";
                        }
                        else
                        {
                            // For an unmasked plan, the numbers are shown when smethod_259 rejects
                            // ViewPlay or the plan is an encrypted one that this account may see;
                            // otherwise the cell shows a click prompt handled by
                            // PlanContentColumn_Click.
                            text = (!Class1.smethod_259(sCPlan.ViewPlay) || sCPlan.IsViewFNEncrypt) ? sCPlan.ViewFNNumberString : "详细请点击";
                        }
                    }
                    else if (e.ColumnIndex == 14)
                    {
                        text = sCPlan.Code;
                    }
                    else if (e.ColumnIndex == 15)
                    {
                        text = sCPlan.State;
                    }
                    else if (e.ColumnIndex == 16)
                    {
                        text = sCPlan.BetsState;
                    }
                    else if (ReconcileColumnStartIndex >= 0 && e.ColumnIndex >= ReconcileColumnStartIndex && e.ColumnIndex < ReconcileColumnStartIndex + 4)
                    {
                        // 对账动态列
                        text = GetReconcileCellText(sCPlan, e.ColumnIndex - ReconcileColumnStartIndex, cell);
                    }
                }
                e.Value = text;
            }
            catch
            {
            }
        }

        // 刷新方案列表对账列: 清除对账缓存并重绘
        public void RefreshReconcileColumns()
        {
            try
            {
                // Nothing happens when no reconcile columns exist or the grid is empty or
                // disposed.
                if (this.ReconcileColumnStartIndex < 0 || this.Egv_PlanList == null || this.Egv_PlanList.IsDisposed || this.Egv_PlanList.RowCount == 0)
                {
                    return;
                }
                // Clearing the key forces the next GetReconcileCached call to recompute.
                // Invalidate then makes the virtual grid request every visible value again.
                this.reconcileCacheKey = null;
                this.reconcileCacheValue = null;
                this.Egv_PlanList.Invalidate();
            }
            catch
            {
            }
        }

        // 对账数据按方案对象缓存(单一条目)
        private ReconcileCell GetReconcileCached(SCPlan pPlan)
        {
            if (pPlan == null)
            {
                return null;
            }
            // The cache holds one plan, matched by reference. Consecutive cells of the same row
            // reuse the result, while a different object, even one with equal content, triggers
            // recomputation.
            if (ReferenceEquals(this.reconcileCacheKey, pPlan))
            {
                return this.reconcileCacheValue;
            }
            // A null ZuKey is passed as an empty string.
            this.reconcileCacheValue = pPlan.GetReconcile(pPlan.ZuKey ?? "");
            this.reconcileCacheKey = pPlan;
            return this.reconcileCacheValue;
        }
    }
}

/*
 * Single-window UI for profit/loss reconciliation, reached through the static ShowWindow. The
 * constructor ensures the configuration exists, builds the controls, then copies the
 * ReconcileHooks and ServerTime settings into them. Each later control change writes every setting
 * back and saves it; loadingUi suppresses this while the form is populating itself. A manual run
 * snapshots the rows on the UI thread and hands them to ReconcileHooks.RunAsync, whose completion
 * callback returns to the UI thread through BeginInvoke. A two-second timer repaints the status
 * line and log from ReconcileHooks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// 盈亏对账视窗。
    /// 开启单一实例 (已开时再开则把焦点拉回)。
    /// </summary>
    public class FrmReconcile : Form
    {
        static FrmReconcile instance = null;
        /// <summary>
        /// A window that exists but is hidden counts as not open.
        /// </summary>
        public static bool IsOpen { get { return instance != null && !instance.IsDisposed && instance.Visible; } }

        /// <summary>
        /// The dictionary is used only when a new instance is created. Reopening a live window
        /// keeps the dictionary it was first built with, while a closed, disposed window is rebuilt
        /// with the new one.
        /// </summary>
        public static void ShowWindow(Dictionary<string, ConfigurationStatus.AutoBets> dict)
        {
            if (instance == null || instance.IsDisposed)
                instance = new FrmReconcile(dict);
            instance.Show();
            instance.Activate();
        }

        /// <summary>
        /// The form reads this dictionary only when the Run button snapshots plan rows.
        /// </summary>
        readonly Dictionary<string, ConfigurationStatus.AutoBets> betsDict;
        Button btnRun, btnOpenReport, btnOpenDir, btnReset;
        CheckBox ckbAuto, ckbSrvTime, ckbVerify;
        NumericUpDown nmInterval, nmVerifyExpects;
        Label lblStatus;
        TextBox txtLog;
        Timer refreshTimer;
        bool loadingUi = false;

        FrmReconcile(Dictionary<string, ConfigurationStatus.AutoBets> dict)
        {
            this.betsDict = dict;
            // BuildUi must run before LoadStateToUi, because LoadStateToUi assigns values to the
            // controls that BuildUi creates.
            ReconcileHooks.EnsureConfig();
            BuildUi();
            LoadStateToUi();
        }

        void BuildUi()
        {
            Text = "盈亏对账 (F9)";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimizeBox = true;
            ClientSize = new Size(960, 620);
            MinimumSize = new Size(700, 420);
            Font = new Font("Microsoft YaHei", 9f);

            btnRun = new Button(); btnRun.Text = "立即对账"; btnRun.SetBounds(12, 12, 110, 34);
            btnRun.Click += BtnRun_Click; Controls.Add(btnRun);
            btnOpenReport = new Button(); btnOpenReport.Text = "网页"; btnOpenReport.SetBounds(132, 12, 110, 34);
            btnOpenReport.Click += BtnOpenReport_Click; Controls.Add(btnOpenReport);
            btnOpenDir = new Button(); btnOpenDir.Text = "开启报表资料夹"; btnOpenDir.SetBounds(252, 12, 130, 34);
            btnOpenDir.Click += BtnOpenDir_Click; Controls.Add(btnOpenDir);
            btnReset = new Button(); btnReset.Text = "重置"; btnReset.SetBounds(392, 12, 90, 34);
            btnReset.Click += BtnReset_Click; Controls.Add(btnReset);

            // The auto-run checkbox, nmInterval and lbl2 read as one sentence across the row, so
            // their x positions must stay aligned.
            ckbAuto = new CheckBox(); ckbAuto.Text = "每期开奖自动对账; 若无开奖, 最多每";
            ckbAuto.SetBounds(14, 58, 240, 24); ckbAuto.CheckedChanged += Setting_Changed; Controls.Add(ckbAuto);
            nmInterval = new NumericUpDown(); nmInterval.Minimum = 1; nmInterval.Maximum = 720;
            nmInterval.SetBounds(256, 58, 52, 24); nmInterval.ValueChanged += Setting_Changed; Controls.Add(nmInterval);
            Label lbl2 = new Label(); lbl2.Text = "分钟补跑一次"; lbl2.SetBounds(312, 62, 90, 20); Controls.Add(lbl2);

            // 新平台验证模式
            ckbVerify = new CheckBox(); ckbVerify.Text = "新平台验证模式, 连续";
            ckbVerify.SetBounds(14, 86, 155, 24); ckbVerify.CheckedChanged += Setting_Changed; Controls.Add(ckbVerify);
            nmVerifyExpects = new NumericUpDown(); nmVerifyExpects.Minimum = 1; nmVerifyExpects.Maximum = 9999;
            nmVerifyExpects.SetBounds(170, 86, 60, 24); nmVerifyExpects.ValueChanged += Setting_Changed; Controls.Add(nmVerifyExpects);
            Label lblAlt = new Label(); lblAlt.Text = "期全对即通过"; lblAlt.SetBounds(234, 90, 110, 20); Controls.Add(lblAlt);

            ckbSrvTime = new CheckBox(); ckbSrvTime.Text = "奖期倒数使用平台校准时间 (关闭=用本机时钟, 可对照观察)";
            // This checkbox is placed on its own row at y=114, below the verify-mode row at y=86.
            ckbSrvTime.SetBounds(14, 114, 420, 24); ckbSrvTime.CheckedChanged += Setting_Changed; Controls.Add(ckbSrvTime);

            // Widths come from the 960x620 ClientSize set above: the status label is 932 wide, and
            // the log is 932 by 418. The anchors then stretch both when the window is resized.
            lblStatus = new Label(); lblStatus.SetBounds(14, 142, ClientSize.Width - 28, 40);
            lblStatus.AutoSize = false; lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right; lblStatus.Text = "";
            Controls.Add(lblStatus);

            txtLog = new TextBox(); txtLog.Multiline = true; txtLog.ReadOnly = true; txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.SetBounds(14, 190, ClientSize.Width - 28, ClientSize.Height - 202);
            txtLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtLog.Font = new Font("Consolas", 9.5f);
            Controls.Add(txtLog);

            // This WinForms Timer ticks on the UI thread, so RefreshStatus can set control
            // properties directly.
            refreshTimer = new Timer();
            refreshTimer.Interval = 2000;
            refreshTimer.Tick += (s, a) => { RefreshStatus(); };
            refreshTimer.Start();
            FormClosed += (s, a) => { refreshTimer.Stop(); };
        }

        void LoadStateToUi()
        {
            loadingUi = true;
            ckbAuto.Checked = ReconcileHooks.AutoEnabled;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum and
            // Maximum, so stored values are clamped to 1..720 here and 1..9999 below.
            nmInterval.Value = Math.Min(720, Math.Max(1, ReconcileHooks.IntervalMinutes));
            ckbSrvTime.Checked = ServerTime.UseForCountdown;
            ckbVerify.Checked = ReconcileHooks.VerifyMode;
            nmVerifyExpects.Value = Math.Min(9999, Math.Max(1, ReconcileHooks.VerifyExpects));
            loadingUi = false;
            RefreshStatus();
        }

        void Setting_Changed(object sender, EventArgs e)
        {
            // Assigning the controls during LoadStateToUi fires these handlers; without this
            // guard, partly loaded values would be written back and saved.
            if (loadingUi) return;
            ReconcileHooks.AutoEnabled = ckbAuto.Checked;
            ReconcileHooks.IntervalMinutes = (int)nmInterval.Value;
            ServerTime.UseForCountdown = ckbSrvTime.Checked;
            // The previous flag is captured before it is overwritten, so progress is cleared only
            // on an off-to-on change, not when the count changes while the mode is already on.
            bool oldVerify = ReconcileHooks.VerifyMode;
            ReconcileHooks.VerifyMode = ckbVerify.Checked;
            ReconcileHooks.VerifyExpects = (int)nmVerifyExpects.Value;
            if (!oldVerify && ckbVerify.Checked) ReconcileHooks.ResetVerify(); // 启用验证模式时清零进度
            // Every control event saves the whole configuration, including each single step of a
            // NumericUpDown.
            ReconcileHooks.SaveConfig();
        }

        void BtnRun_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the completion callback or a refused start
            // re-enables it, which blocks repeat clicks during a run.
            btnRun.Enabled = false;
            btnRun.Text = "对账中...";
            List<ReconcilePlanRow> rows = ReconcileHooks.SnapshotRows(betsDict);
            ReconcileDoneHandler handler = delegate(ReconcileRunResult r, string path)
            {
                // The callback may arrive on another thread, so the button is restored through
                // BeginInvoke. If the form has closed, BeginInvoke throws, and the empty catch
                // drops that.
                try { this.BeginInvoke(new MethodInvoker(delegate { btnRun.Enabled = true; btnRun.Text = "立即对账"; RefreshStatus(); })); }
                catch { }
            };
            // A false result means no run was started; the message tells the user another round is
            // in progress.
            bool started = ReconcileHooks.RunAsync(rows, handler);
            if (!started)
            {
                btnRun.Enabled = true;
                btnRun.Text = "立即对账";
                MessageBox.Show(this, "另一轮对账正在执行中, 请稍后再试。", "盈亏对账");
            }
        }

        void BtnReset_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show(this, "确定要重置对账状态吗？\r\n将清空：执行纪录、馀额轨迹、已计入期号、验证进度。\r\n(已产出的报表档案不会被删除)", "盈亏对账", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (r == DialogResult.Yes) { ReconcileHooks.ResetAll(); RefreshStatus(); }
        }

        void BtnOpenReport_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ReconcileHooks.LastReportPath)) OpenPath(ReconcileHooks.LastReportPath);
            else MessageBox.Show(this, "尚未产出报表, 请先执行一次对账。", "盈亏对账");
        }

        void BtnOpenDir_Click(object sender, EventArgs e)
        {
            try
            {
                PTBase pt = AppSession.CurrentPlatform;
                // Empty strings stand in when no platform or no account is set.
                string dir = ReconcileReportWriter.GetReportDir(pt != null ? pt.PTName : "", AppSession.CurrentAccount != null ? AppSession.CurrentAccount.ID : "");
                OpenPath(dir);
            }
            catch (Exception ex) { MessageBox.Show(this, ex.Message, "盈亏对账"); }
        }

        void RefreshStatus()
        {
            lblStatus.Text = "🕒 " + ServerTime.StatusText + "\r\n" + ReconcileHooks.LastSummary;
            ReconcileRunResult r = ReconcileHooks.LastResult;
            // Any mismatch shows Firebrick even if AllOk is also set; with no result yet, the text
            // stays black.
            lblStatus.ForeColor = (r != null && r.MismatchCount > 0) ? Color.Firebrick : ((r != null && r.AllOk) ? Color.SeaGreen : Color.Black);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The log list is locked while it is copied, and the loop writes it in reverse so the
            // newest entry appears at the top.
            lock (ReconcileHooks.RecentLog)
            {
                for (int i = ReconcileHooks.RecentLog.Count - 1; i >= 0; i--) sb.AppendLine(ReconcileHooks.RecentLog[i]);
            }
            string txt = sb.ToString();
            // Text is reassigned only when it changed, since every assignment resets the scroll
            // position and would do so every two seconds.
            if (txtLog.Text != txt) txtLog.Text = txt;
        }

        static void OpenPath(string path)
        {
            // The path is opened with its shell association, and any failure, such as a missing
            // folder, is dropped without a message.
            try { System.Diagnostics.Process.Start(path); }
            catch { }
        }
    }
}

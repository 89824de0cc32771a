using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;

namespace IntelligentPlanning
{
    /// <summary>
    /// Gain per period of the bet list (Class11.dictionary_13, filled by the window's
    /// RefreshQSGain), newest period first. Closing it clears Class11.frmQSGain_0 so the next
    /// request opens a new one.
    /// </summary>
    public class FrmQSGain : ExForm
    {
        private EgvGridView Egv_QSGain;

        public FrmQSGain()
        {
            Text = "期数盈亏";
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = true;
            ClientSize = new Size(560, 400);
            Egv_QSGain = new EgvGridView { Dock = DockStyle.Fill, ReadOnly = true };
            Egv_QSGain.method_0(new List<int> { 1, 1, 1, 1, 1, 1 }, new List<string> { "期号", "方案数", "投注金额", "盈亏", "累计投注", "累计盈亏" }, new List<int> { 130, 60, 80, 80, 80, 80 }, new List<bool> { true, true, true, true, true, true }, new List<bool> { false, false, false, false, false, false }, null);
            Egv_QSGain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(Egv_QSGain);
            FormClosed += delegate
            {
                Class11.frmQSGain_0 = null;
            };
            RefreshAllData(false);
        }

        public void RefreshAllData(bool pAutoRefresh)
        {
            int firstRow = Egv_QSGain.FirstDisplayedScrollingRowIndex;
            Egv_QSGain.Rows.Clear();
            foreach (string expect in Class11.dictionary_13.Keys.OrderByDescending(key => key))
            {
                ConfigurationStatus.QSGain qSGain = Class11.dictionary_13[expect];
                int row = Egv_QSGain.Rows.Add(expect, qSGain.FNCount, qSGain.Money.ToString("0.###"), qSGain.Gain.ToString("0.###"), qSGain.TotalMoney.ToString("0.###"), qSGain.TotalGain.ToString("0.###"));
                Egv_QSGain.Rows[row].Cells[3].Style.ForeColor = qSGain.Gain >= 0 ? Color.Red : Color.Green;
                Egv_QSGain.Rows[row].Cells[5].Style.ForeColor = qSGain.TotalGain >= 0 ? Color.Red : Color.Green;
            }
            // An automatic refresh keeps the user's scroll position.
            if (pAutoRefresh && firstRow > 0 && firstRow < Egv_QSGain.RowCount)
            {
                Egv_QSGain.FirstDisplayedScrollingRowIndex = firstRow;
            }
        }
    }
}

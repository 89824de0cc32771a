using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// 推波投数: bets in rounds of TBCycle periods. A round starts with the times whose win covers
    /// the first bets of all earlier rounds plus the gain ratio; each win puts the whole prize
    /// into the next bet of the round, and a loss moves on to the next round. The result can be
    /// put into the selected times scheme (Class11.tbtoBTFNDelegate_0).
    /// </summary>
    public class TBMain : ToolLine
    {
        private NumTextBox Txt_Prize;
        private NumericUpDown Nm_Number;
        private ComboBox Cbb_Unit;
        private NumericUpDown Nm_StartTimes;
        private NumericUpDown Nm_TBCycle;
        private NumericUpDown Nm_Cycle;
        private NumTextBox Txt_GainRatio;
        private EgvGridView Egv_TimesList;

        private ConfigurationStatus.TimesCount timesCount;

        private List<ConfigurationStatus.TimesData> timesList = new List<ConfigurationStatus.TimesData>();

        public TBMain()
        {
            AddLabel("单注奖金：", 5, 8);
            Txt_Prize = Add(new NumTextBox { IsIntNum = false, Text = "19.6", Name = "Txt_Prize" }, 75, 8, 140);
            AddLabel("注数：", 5, 38);
            Nm_Number = Add(new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 1, Name = "Nm_Number" }, 75, 38, 140);
            AddLabel("金额模式：", 5, 68);
            Cbb_Unit = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "Cbb_Unit" }, 75, 68, 140);
            Cbb_Unit.Items.AddRange(new object[] { "元", "角", "分", "厘", "毫" });
            Cbb_Unit.SelectedIndex = 0;
            AddLabel("起始倍数：", 5, 98);
            Nm_StartTimes = Add(new NumericUpDown { Minimum = 1, Maximum = 1000000, Value = 1, Name = "Nm_StartTimes" }, 75, 98, 140);
            AddLabel("推波期数：", 5, 128);
            Nm_TBCycle = Add(new NumericUpDown { Minimum = 1, Maximum = 20, Value = 3, Name = "Nm_TBCycle" }, 75, 128, 140);
            AddLabel("轮数：", 5, 158);
            Nm_Cycle = Add(new NumericUpDown { Minimum = 1, Maximum = 100, Value = 5, Name = "Nm_Cycle" }, 75, 158, 140);
            AddLabel("盈利率%：", 5, 188);
            Txt_GainRatio = Add(new NumTextBox { IsIntNum = false, Text = "10", Name = "Txt_GainRatio" }, 75, 188, 140);
            AddButton("计算", 5, 222, delegate { CountMoneyMain(); });
            AddButton("导入倍投方案", 100, 222, Btn_ImportBTFN_Click).Width = 115;
            Egv_TimesList = NewGrid(new List<string> { "轮次", "期数", "倍数", "当期投入", "累计投入", "中奖奖金", "盈利" });
            Egv_TimesList.Location = new System.Drawing.Point(225, 5);
            Egv_TimesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(Egv_TimesList);
            Resize += delegate { Egv_TimesList.Size = new System.Drawing.Size(Math.Max(100, Width - 230), Math.Max(100, Height - 10)); };
            saveControlList.AddRange(new Control[] { Txt_Prize, Nm_Number, Nm_StartTimes, Nm_TBCycle, Nm_Cycle, Txt_GainRatio });
            saveOptionList.Add(Cbb_Unit);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CountMoneyMain();
        }

        /// <summary>
        /// Rows of round k, period s (both from 1) come at index (k - 1) * TBCycle + s - 1, the order
        /// ImportTimesToScheme expects. Times are fractions once prizes are put back in.
        /// </summary>
        public static List<ConfigurationStatus.TimesData> CountTBList(ConfigurationStatus.TimesCount pInfo)
        {
            List<ConfigurationStatus.TimesData> list = new List<ConfigurationStatus.TimesData>();
            double cost = pInfo.Number * pInfo.Money * pInfo.Mode;
            double prize = pInfo.MaxPrize * pInfo.Mode;
            double ratio = 1 + pInfo.GainRatio / 100;
            double lost = 0.0;
            double startTimes = pInfo.StartTimes;
            for (int k = 0; k < pInfo.Cycle; k++)
            {
                if (prize - cost * ratio <= 0)
                {
                    break;
                }
                startTimes = Math.Max(startTimes, Math.Ceiling(Math.Round(lost * ratio / (prize - cost * ratio), 6)));
                double times = startTimes;
                for (int s = 1; s <= pInfo.TBCycle; s++)
                {
                    ConfigurationStatus.TimesData timesData = new ConfigurationStatus.TimesData();
                    timesData.Expect = (k + 1).ToString();
                    timesData.TBCycle = s;
                    timesData.Times = Math.Round(times, 2);
                    timesData.Output = timesData.Times * cost;
                    timesData.TotalOutput = lost + startTimes * cost;
                    timesData.Input = timesData.Times * prize;
                    timesData.Gain = timesData.Input - timesData.TotalOutput;
                    timesData.GainRatio = timesData.Gain / timesData.TotalOutput * 100;
                    list.Add(timesData);
                    times = timesData.Input / cost;
                }
                lost += startTimes * cost;
            }
            pInfo.TotalOutput = lost;
            return list;
        }

        public void CountMoneyMain()
        {
            timesCount = new ConfigurationStatus.TimesCount();
            timesCount.MaxPrize = BTMain.ToDouble(Txt_Prize.Text);
            timesCount.Number = Convert.ToInt32(Nm_Number.Value);
            timesCount.Money = 2.0;
            timesCount.Mode = BTMain.UnitModeList[Math.Max(0, Cbb_Unit.SelectedIndex)];
            timesCount.StartTimes = Convert.ToInt32(Nm_StartTimes.Value);
            timesCount.TBCycle = Convert.ToInt32(Nm_TBCycle.Value);
            timesCount.Cycle = Convert.ToInt32(Nm_Cycle.Value);
            timesCount.GainRatio = BTMain.ToDouble(Txt_GainRatio.Text);
            timesList = CountTBList(timesCount);
            // Rounds that cannot be reached are left out of the import as well.
            timesCount.Cycle = timesList.Count / timesCount.TBCycle;
            Egv_TimesList.Rows.Clear();
            foreach (ConfigurationStatus.TimesData timesData in timesList)
            {
                Egv_TimesList.Rows.Add(timesData.Expect, timesData.TBCycle, timesData.Times, timesData.Output.ToString("0.####"), timesData.TotalOutput.ToString("0.####"), timesData.Input.ToString("0.####"), timesData.Gain.ToString("0.####"));
            }
        }

        private void Btn_ImportBTFN_Click(object sender, EventArgs e)
        {
            if (timesList.Count > 0)
            {
                Class11.tbtoBTFNDelegate_0(timesList, timesCount);
            }
        }
    }
}

/*
 * Builds a per-period table of bet times and shows it in a grid. The constructor lays out the
 * inputs, and OnLoad fills the scheme choice and runs a first calculation. CountMoneyMain reads
 * the inputs into a TimesCount through GetTimesCount, passes it to the static CountTimesList,
 * keeps the result in timesList and fills the grid. Both import buttons send only that last
 * result, so edits made after 计算 take effect only once the table is recalculated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// 倍投计算: works out the times of each period so that a win in that period meets the chosen
    /// target (gain ratio, fixed gain, gain rising by a step each period, or times typed in), and
    /// lists cost, total cost, prize and gain. The result can be put into a scheme's times plan
    /// (Class11.btimportDelegate_0) or into the selected times scheme (Class11.bttoBTFNDelegate_0).
    /// </summary>
    public class BTMain : ToolLine
    {
        /// <summary>
        /// Indexed by Cbb_Unit.SelectedIndex, so its order must match the items 元, 角, 分, 厘, 毫, each
        /// a tenth of the one before. For example, 角 is index 1, giving 0.1, so a 2-unit bet costs
        /// 0.2.
        /// </summary>
        public static readonly double[] UnitModeList = new double[] { 1, 0.1, 0.01, 0.001, 0.0001 };

        private ComboBox Cbb_Scheme;
        private NumTextBox Txt_Prize;
        private NumericUpDown Nm_Number;
        private ComboBox Cbb_Unit;
        private NumericUpDown Nm_StartTimes;
        private NumericUpDown Nm_Cycle;
        private RadioButton Rdb_GainRatio;
        private NumTextBox Txt_GainRatio;
        private RadioButton Rdb_GainFix;
        private NumTextBox Txt_GainFix;
        private RadioButton Rdb_Sum;
        private NumTextBox Txt_SumBegin;
        private NumTextBox Txt_SumStep;
        private RadioButton Rdb_Free;
        private TextBox Txt_Free;
        private EgvGridView Egv_TimesList;

        /// <summary>
        /// Holds the result of the last CountMoneyMain and stays empty until that runs; the import
        /// handlers read it, not the current inputs.
        /// </summary>
        private List<ConfigurationStatus.TimesData> timesList = new List<ConfigurationStatus.TimesData>();

        public BTMain()
        {
            AddLabel("方案：", 5, 8);
            Cbb_Scheme = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 75, 8, 140);
            AddLabel("单注奖金：", 5, 38);
            Txt_Prize = Add(new NumTextBox { IsIntNum = false, Text = "19.6", Name = "Txt_Prize" }, 75, 38, 140);
            AddLabel("注数：", 5, 68);
            Nm_Number = Add(new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 1, Name = "Nm_Number" }, 75, 68, 140);
            AddLabel("金额模式：", 5, 98);
            Cbb_Unit = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "Cbb_Unit" }, 75, 98, 140);
            Cbb_Unit.Items.AddRange(new object[] { "元", "角", "分", "厘", "毫" });
            Cbb_Unit.SelectedIndex = 0;
            AddLabel("起始倍数：", 5, 128);
            Nm_StartTimes = Add(new NumericUpDown { Minimum = 1, Maximum = 1000000, Value = 1, Name = "Nm_StartTimes" }, 75, 128, 140);
            AddLabel("期数：", 5, 158);
            Nm_Cycle = Add(new NumericUpDown { Minimum = 1, Maximum = 200, Value = 10, Name = "Nm_Cycle" }, 75, 158, 140);
            Rdb_GainRatio = Add(new RadioButton { Text = "盈利率%", AutoSize = true, Checked = true, Name = "Rdb_GainRatio" }, 5, 190);
            Txt_GainRatio = Add(new NumTextBox { IsIntNum = false, Text = "10", Name = "Txt_GainRatio" }, 110, 188, 105);
            Rdb_GainFix = Add(new RadioButton { Text = "固定盈利", AutoSize = true, Name = "Rdb_GainFix" }, 5, 220);
            Txt_GainFix = Add(new NumTextBox { IsIntNum = false, Text = "10", Name = "Txt_GainFix" }, 110, 218, 105);
            Rdb_Sum = Add(new RadioButton { Text = "累加盈利", AutoSize = true, Name = "Rdb_Sum" }, 5, 250);
            Txt_SumBegin = Add(new NumTextBox { IsIntNum = false, Text = "10", Name = "Txt_SumBegin" }, 110, 248, 50);
            Txt_SumStep = Add(new NumTextBox { IsIntNum = false, Text = "5", Name = "Txt_SumStep" }, 165, 248, 50);
            Rdb_Free = Add(new RadioButton { Text = "自由倍投", AutoSize = true, Name = "Rdb_Free" }, 5, 280);
            Txt_Free = Add(new TextBox { Text = "1,2,4,8", Name = "Txt_Free" }, 110, 278, 105);
            AddButton("计算", 5, 312, delegate { CountMoneyMain(); });
            AddButton("导入方案", 100, 312, Btn_ImportScheme_Click);
            AddButton("导入倍投方案", 5, 344, Btn_ImportBTFN_Click).Width = 185;
            Egv_TimesList = NewGrid(new List<string> { "期数", "倍数", "当期投入", "累计投入", "中奖奖金", "盈利", "盈利率" });
            Egv_TimesList.Location = new System.Drawing.Point(225, 5);
            Egv_TimesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(Egv_TimesList);
            // Puts the grid to the right of the 225-pixel input column and keeps it at least 100
            // by 100 when the control shrinks.
            Resize += delegate { Egv_TimesList.Size = new System.Drawing.Size(Math.Max(100, Width - 230), Math.Max(100, Height - 10)); };
            saveControlList.AddRange(new Control[] { Txt_Prize, Nm_Number, Nm_StartTimes, Nm_Cycle, Rdb_GainRatio, Txt_GainRatio, Rdb_GainFix, Txt_GainFix, Rdb_Sum, Txt_SumBegin, Txt_SumStep, Rdb_Free, Txt_Free });
            saveOptionList.Add(Cbb_Unit);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshBTList();
            CountMoneyMain();
        }

        /// <summary>
        /// Fills the scheme choice from the scheme list, keeping the current choice.
        /// </summary>
        public void RefreshBTList()
        {
            // The text is saved first because clearing the items drops the selection. If the old
            // name is no longer in the list, SelectedItem leaves the index at -1, and the first
            // scheme is then picked.
            string text = Cbb_Scheme.Text;
            Cbb_Scheme.Items.Clear();
            Cbb_Scheme.Items.AddRange(Class11.list_8.Cast<object>().ToArray());
            Cbb_Scheme.SelectedItem = text;
            if (Cbb_Scheme.SelectedIndex == -1 && Cbb_Scheme.Items.Count > 0)
            {
                Cbb_Scheme.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Opens the calculator on a scheme with its times plan as typed-in times.
        /// </summary>
        public void SetSelectBTFN(string pName, string pValue)
        {
            // Refreshing first lets pName be found among items added since the last fill.
            RefreshBTList();
            Cbb_Scheme.SelectedItem = pName;
            Rdb_Free.Checked = true;
            Txt_Free.Text = pValue;
            CountMoneyMain();
        }

        /// <summary>
        /// Money is fixed at 2.0 per bet before the unit is applied. Math.Max guards index -1 when
        /// no unit is selected. The type is the first checked of GainFix, Sum and Free; otherwise
        /// it is GainRatio.
        /// </summary>
        public ConfigurationStatus.TimesCount GetTimesCount()
        {
            ConfigurationStatus.TimesCount timesCount = new ConfigurationStatus.TimesCount();
            timesCount.MaxPrize = ToDouble(Txt_Prize.Text);
            timesCount.Number = Convert.ToInt32(Nm_Number.Value);
            timesCount.Money = 2.0;
            timesCount.Mode = UnitModeList[Math.Max(0, Cbb_Unit.SelectedIndex)];
            timesCount.StartTimes = Convert.ToInt32(Nm_StartTimes.Value);
            timesCount.Cycle = Convert.ToInt32(Nm_Cycle.Value);
            timesCount.GainRatio = ToDouble(Txt_GainRatio.Text);
            timesCount.GainFix = ToDouble(Txt_GainFix.Text);
            timesCount.SumBegin = ToDouble(Txt_SumBegin.Text);
            timesCount.SumStep = ToDouble(Txt_SumStep.Text);
            timesCount.Type = Rdb_GainFix.Checked ? ConfigurationStatus.TimesType.GainFix : (Rdb_Sum.Checked ? ConfigurationStatus.TimesType.Sum : (Rdb_Free.Checked ? ConfigurationStatus.TimesType.Free : ConfigurationStatus.TimesType.GainRatio));
            // Full-width commas are accepted. Entries that are not positive whole numbers are
            // dropped, so "1，2,x,0,4" gives 1, 2, 4. FreeList is filled in every mode.
            foreach (string value in Txt_Free.Text.Replace("，", ",").Split(','))
            {
                if (int.TryParse(value.Trim(), out int times) && times > 0)
                {
                    timesCount.FreeList.Add(times);
                }
            }
            // In Free mode the period count becomes the list length, which keeps FreeList[i] in
            // range in CountTimesList. An empty list gives zero periods and an empty table.
            if (timesCount.Type == ConfigurationStatus.TimesType.Free)
            {
                timesCount.Cycle = timesCount.FreeList.Count;
            }
            return timesCount;
        }

        /// <summary>
        /// Text that does not parse gives 0, because TryParse sets the result to 0 on failure.
        /// </summary>
        public static double ToDouble(string pValue)
        {
            double.TryParse(pValue, out double result);
            return result;
        }

        /// <summary>
        /// Times of each period: the smallest whole times, not below the times before, for which a
        /// win covers everything spent so far plus the target gain. The list stops early when no
        /// times can reach the target (the prize does not exceed the cost).
        /// </summary>
        public static List<ConfigurationStatus.TimesData> CountTimesList(ConfigurationStatus.TimesCount pInfo)
        {
            List<ConfigurationStatus.TimesData> list = new List<ConfigurationStatus.TimesData>();
            // Cost and prize are for one times. For example, 1 bet at 2 in 元 costs 2, and the
            // prize is 19.6.
            double cost = pInfo.Number * pInfo.Money * pInfo.Mode;
            double prize = pInfo.MaxPrize * pInfo.Mode;
            double total = 0.0;
            double times = pInfo.StartTimes;
            for (int i = 0; i < pInfo.Cycle; i++)
            {
                if (pInfo.Type == ConfigurationStatus.TimesType.Free)
                {
                    times = pInfo.FreeList[i];
                }
                else
                {
                    double need;
                    if (pInfo.Type == ConfigurationStatus.TimesType.GainRatio)
                    {
                        double ratio = 1 + pInfo.GainRatio / 100;
                        // A win must cover all spending so far times the ratio: prize·t ≥ (total +
                        // cost·t)·ratio, so t ≥ total·ratio / (prize − cost·ratio). With 10%, cost
                        // 2 and prize 19.6, the divisor is 17.4. Period 1 has total 0 and needs 0.
                        // Period 2 has total 2 and needs 2.2/17.4 ≈ 0.13, so the times stay 1.
                        need = (prize - cost * ratio > 0) ? total * ratio / (prize - cost * ratio) : -1;
                    }
                    else
                    {
                        // In Sum mode the target grows by SumStep per period from SumBegin, with i
                        // counted from 0, so begin 10 and step 5 give 10, 15, 20.
                        double gain = (pInfo.Type == ConfigurationStatus.TimesType.GainFix) ? pInfo.GainFix : (pInfo.SumBegin + pInfo.SumStep * i);
                        // From prize·t − (total + cost·t) ≥ gain. For example, gain 10, cost 2 and
                        // prize 19.6 give (0+10)/17.6 ≈ 0.57 in period 1, so the times are 1.
                        need = (prize - cost > 0) ? (total + gain) / (prize - cost) : -1;
                    }
                    // When the prize does not exceed the cost, need is −1 and the loop stops,
                    // keeping the rows already built. Free mode never stops early.
                    if (need < 0)
                    {
                        break;
                    }
                    // Rounding to 6 places before Ceiling keeps floating-point noise such as
                    // 3.0000000001 from becoming 4. Max keeps the times from falling below
                    // StartTimes or the previous period.
                    times = Math.Max(times, Math.Ceiling(Math.Round(need, 6)));
                }
                total += times * cost;
                ConfigurationStatus.TimesData timesData = new ConfigurationStatus.TimesData();
                timesData.Expect = (i + 1).ToString();
                timesData.Times = times;
                timesData.Output = times * cost;
                timesData.TotalOutput = total;
                timesData.Input = times * prize;
                timesData.Gain = timesData.Input - total;
                // The ratio is relative to everything spent so far, not to this period's cost.
                timesData.GainRatio = timesData.Gain / total * 100;
                list.Add(timesData);
            }
            // The total is also written back into the TimesCount that was passed in.
            pInfo.TotalOutput = total;
            return list;
        }

        public void CountMoneyMain()
        {
            timesList = CountTimesList(GetTimesCount());
            Egv_TimesList.Rows.Clear();
            foreach (ConfigurationStatus.TimesData timesData in timesList)
            {
                // Amounts show up to four decimals and the ratio up to two.
                Egv_TimesList.Rows.Add(timesData.Expect, timesData.Times, timesData.Output.ToString("0.####"), timesData.TotalOutput.ToString("0.####"), timesData.Input.ToString("0.####"), timesData.Gain.ToString("0.####"), timesData.GainRatio.ToString("0.##") + "%");
            }
        }

        private void Btn_ImportScheme_Click(object sender, EventArgs e)
        {
            // Nothing is sent without a scheme name or a computed table; the times go out as
            // strings, one per period.
            if (Cbb_Scheme.Text == "" || timesList.Count == 0)
            {
                return;
            }
            Class11.btimportDelegate_0(Cbb_Scheme.Text, timesList.ConvertAll(timesData => timesData.Times.ToString()));
        }

        private void Btn_ImportBTFN_Click(object sender, EventArgs e)
        {
            // The list itself is passed, not a copy of its values.
            if (timesList.Count > 0)
            {
                Class11.bttoBTFNDelegate_0(timesList);
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// One-line editor of a scheme's betting time: a time range (范围) with optional begin and end,
    /// or a countdown (倒计时) after which betting ends; each with its own action taken at the end.
    /// </summary>
    public class BetsTimeLine : UserControl
    {
        private CheckBox Ckb_BetsTime;
        private ComboBox Cbb_TimeType;
        private CheckBox Ckb_FWBeginTime;
        private DateTimePicker Dtp_FWBeginTime;
        private CheckBox Ckb_FWEndTime;
        private DateTimePicker Dtp_FWEndTime;
        private Label Lbl_DJSEndTime;
        private DateTimePicker Dtp_DJSEndTime;
        private ComboBox Cbb_FWEndType;
        private ComboBox Cbb_DJSEndType;

        public BetsTimeLine()
        {
            Ckb_BetsTime = new CheckBox { Text = "投注时间", AutoSize = true, Location = new Point(3, 7) };
            Cbb_TimeType = NewComboBox(new object[] { "范围", "倒计时" }, 85, 60);
            // A line scaled down by font keeps its check boxes' and labels' own width: each time box starts far enough right
            // of the one before it not to lie under it.
            Ckb_FWBeginTime = new CheckBox { Text = "开始", AutoSize = true, Location = new Point(147, 7) };
            Dtp_FWBeginTime = NewTimePicker(207);
            Ckb_FWEndTime = new CheckBox { Text = "停止", AutoSize = true, Location = new Point(279, 7) };
            Dtp_FWEndTime = NewTimePicker(339);
            Lbl_DJSEndTime = new Label { Text = "倒计时", AutoSize = true, Location = new Point(147, 9) };
            Dtp_DJSEndTime = NewTimePicker(207);
            Cbb_FWEndType = NewComboBox(new object[] { "停止投注", "跑完当轮停止" }, 412, 108);
            Cbb_DJSEndType = NewComboBox(new object[] { "停止投注", "跑完当轮停止" }, 412, 108);
            Controls.AddRange(new Control[] { Ckb_BetsTime, Cbb_TimeType, Ckb_FWBeginTime, Dtp_FWBeginTime, Ckb_FWEndTime, Dtp_FWEndTime, Cbb_FWEndType, Lbl_DJSEndTime, Dtp_DJSEndTime, Cbb_DJSEndType });
            Size = new Size(520, 35);
            Cbb_TimeType.SelectedIndexChanged += Cbb_TimeType_SelectedIndexChanged;
            Ckb_BetsTime.CheckedChanged += Cbb_TimeType_SelectedIndexChanged;
            Cbb_TimeType.SelectedIndex = 0;
            Cbb_FWEndType.SelectedIndex = 0;
            Cbb_DJSEndType.SelectedIndex = 0;
        }

        private ComboBox NewComboBox(object[] pItems, int pX, int pWidth)
        {
            ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(pX, 4), Width = pWidth };
            comboBox.Items.AddRange(pItems);
            return comboBox;
        }

        private DateTimePicker NewTimePicker(int pX)
        {
            return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Location = new Point(pX, 4), Width = 70 };
        }

        private void Cbb_TimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isFW = Cbb_TimeType.SelectedIndex == 0;
            Ckb_FWBeginTime.Visible = Dtp_FWBeginTime.Visible = Ckb_FWEndTime.Visible = Dtp_FWEndTime.Visible = Cbb_FWEndType.Visible = isFW;
            Lbl_DJSEndTime.Visible = Dtp_DJSEndTime.Visible = Cbb_DJSEndType.Visible = !isFW;
            foreach (Control control in Controls)
            {
                if (control != Ckb_BetsTime)
                {
                    control.Enabled = Ckb_BetsTime.Checked;
                }
            }
        }

        private static DateTime ParseTime(string pValue)
        {
            DateTime result;
            return DateTime.TryParse(pValue, out result) ? result : DateTime.Today;
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            Ckb_BetsTime.Checked = pInfo.BetsTime;
            Cbb_TimeType.SelectedIndex = (int)pInfo.BetsTimeType;
            Ckb_FWBeginTime.Checked = pInfo.FWBeginTimeSelect;
            Dtp_FWBeginTime.Value = ParseTime(pInfo.FWBeginTimeValue);
            Ckb_FWEndTime.Checked = pInfo.FWEndTimeSelect;
            Dtp_FWEndTime.Value = ParseTime(pInfo.FWEndTimeValue);
            Dtp_DJSEndTime.Value = ParseTime(pInfo.DJSEndTimeValue);
            Cbb_FWEndType.SelectedIndex = (int)pInfo.FWEndType;
            Cbb_DJSEndType.SelectedIndex = (int)pInfo.DJSEndType;
            Cbb_TimeType_SelectedIndexChanged(null, null);
        }

        public void GetControlValue(ref ConfigurationStatus.FNBase pInfo)
        {
            pInfo.BetsTime = Ckb_BetsTime.Checked;
            pInfo.BetsTimeType = (ConfigurationStatus.TimeType)Cbb_TimeType.SelectedIndex;
            pInfo.FWBeginTimeSelect = Ckb_FWBeginTime.Checked;
            pInfo.FWBeginTimeValue = Dtp_FWBeginTime.Value.ToString("HH:mm");
            pInfo.FWEndTimeSelect = Ckb_FWEndTime.Checked;
            pInfo.FWEndTimeValue = Dtp_FWEndTime.Value.ToString("HH:mm");
            pInfo.DJSEndTimeValue = Dtp_DJSEndTime.Value.ToString("HH:mm");
            pInfo.FWEndType = (ConfigurationStatus.StopBetsType)Cbb_FWEndType.SelectedIndex;
            pInfo.DJSEndType = (ConfigurationStatus.StopBetsType)Cbb_DJSEndType.SelectedIndex;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Edits one row of a times scheme: the round number, its multiplier and the rounds to go to
    /// after a win and after a loss. OK writes the values into the row given and leaves it in
    /// OutValue; the round number can only be chosen when adding.
    /// </summary>
    public class FrmTimesInput : ExForm
    {
        public static ConfigurationStatus.TimesScheme OutValue;

        private readonly ConfigurationStatus.TimesScheme timesScheme;

        public NumericUpDown Nm_ID;
        public NumericUpDown Nm_Times;
        public NumericUpDown Nm_YesAfter;
        public NumericUpDown Nm_NoAfter;
        private Button Btn_Ok;
        private Button Btn_Cancel;

        public FrmTimesInput(ConfigurationStatus.TimesScheme pTimesScheme, bool pIsAdd)
        {
            timesScheme = pTimesScheme;
            Text = pIsAdd ? "添加倍投" : "修改倍投";
            ClientSize = new Size(230, 170);
            Nm_ID = AddRow("局数：", 10, pTimesScheme.ID);
            Nm_Times = AddRow("倍数：", 40, pTimesScheme.Times);
            Nm_YesAfter = AddRow("中后跳转：", 70, pTimesScheme.YesAfter);
            Nm_NoAfter = AddRow("挂后跳转：", 100, pTimesScheme.NoAfter);
            Nm_ID.Enabled = pIsAdd;
            Btn_Ok = new Button { Text = "确定", Location = new Point(60, 135), Size = new Size(70, 26) };
            Btn_Cancel = new Button { Text = "取消", Location = new Point(140, 135), Size = new Size(70, 26), DialogResult = DialogResult.Cancel };
            Btn_Ok.Click += Btn_Ok_Click;
            Controls.Add(Btn_Ok);
            Controls.Add(Btn_Cancel);
            AcceptButton = Btn_Ok;
            CancelButton = Btn_Cancel;
            ControlList = new System.Collections.Generic.List<Control> { this };
        }

        private NumericUpDown AddRow(string pText, int pY, int pValue)
        {
            Controls.Add(new Label { Text = pText, AutoSize = true, Location = new Point(15, pY + 3) });
            NumericUpDown numericUpDown = new NumericUpDown { Location = new Point(100, pY), Width = 110, Minimum = 1, Maximum = 9999999 };
            numericUpDown.Value = Math.Max(1, pValue);
            Controls.Add(numericUpDown);
            return numericUpDown;
        }

        public void Btn_Ok_Click(object sender, EventArgs e)
        {
            timesScheme.ID = Convert.ToInt32(Nm_ID.Value);
            timesScheme.Times = Convert.ToInt32(Nm_Times.Value);
            timesScheme.YesAfter = Convert.ToInt32(Nm_YesAfter.Value);
            timesScheme.NoAfter = Convert.ToInt32(Nm_NoAfter.Value);
            OutValue = timesScheme;
            DialogResult = DialogResult.OK;
        }
    }
}

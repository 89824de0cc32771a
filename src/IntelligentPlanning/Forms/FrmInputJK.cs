using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Builds a watch pattern from 中 (1) and 挂 (0) clicks. OK leaves it in OutValue.
    /// </summary>
    public class FrmInputJK : ExForm
    {
        public static string OutValue;

        private TextBox Txt_JK;

        public FrmInputJK()
        {
            Text = "输入监控形态";
            ClientSize = new Size(300, 110);
            Txt_JK = new TextBox { ReadOnly = true, Location = new Point(15, 12), Width = 270 };
            Controls.Add(Txt_JK);
            AddButton("中", 15, 45, delegate { Txt_JK.Text += "1"; });
            AddButton("挂", 85, 45, delegate { Txt_JK.Text += "0"; });
            AddButton("退格", 155, 45, delegate
            {
                if (Txt_JK.Text != "")
                {
                    Txt_JK.Text = Txt_JK.Text.Substring(0, Txt_JK.Text.Length - 1);
                }
            });
            AddButton("清空", 225, 45, delegate { Txt_JK.Text = ""; });
            Button btnOk = AddButton("确定", 155, 78, Btn_Ok_Click);
            Button btnCancel = AddButton("取消", 225, 78, delegate { Close(); });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ControlList = new List<Control> { this };
        }

        private Button AddButton(string pText, int pX, int pY, EventHandler pClick)
        {
            Button button = new Button { Text = pText, Location = new Point(pX, pY), Size = new Size(60, 26) };
            button.Click += pClick;
            Controls.Add(button);
            return button;
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            if (Txt_JK.Text == "")
            {
                Class1.smethod_55("至少要输入一个监控形态！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            OutValue = Txt_JK.Text;
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Shows one text box filled from the registry value ShareCode under regPath. On OK the code is
 * checked in three steps: it must be non-empty, it must decode to a user ID, and that ID's follow
 * list must contain this account's ID. Only after all three pass is the code saved and OK
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Enters the upline's share code for downloading shared schemes. The code must decode and
    /// this account must be in the upline's allowed list (Class21.GetFollowUserList); it is then
    /// kept in the registry under ShareCode.
    /// </summary>
    public class FrmFollowFN : ExForm
    {
        private readonly string regPath;

        private TextBox Txt_ShareCode;

        public FrmFollowFN(string pRegPath)
        {
            regPath = pRegPath;
            Text = "下载共享方案";
            ClientSize = new Size(330, 80);
            Controls.Add(new Label { Text = "上级共享码：", AutoSize = true, Location = new Point(12, 14) });
            Txt_ShareCode = new TextBox { Location = new Point(100, 11), Width = 218, Text = Class1.smethod_10(regPath, "ShareCode", "") };
            Button btnOk = new Button { Text = "确定", Location = new Point(168, 44), Size = new Size(70, 26) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(248, 44), Size = new Size(70, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += Btn_Ok_Click;
            Controls.AddRange(new Control[] { Txt_ShareCode, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ControlList = new List<Control> { this };
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            string shareCode = Txt_ShareCode.Text.Trim();
            // Decoding runs before the empty check, so it is called even for empty input; its
            // result is only used once that check has passed.
            string userId = ConfigurationStatus.ShareBets.GetDecodeShareCode(shareCode);
            if (shareCode == "")
            {
                Class1.smethod_55("请输入上级发给你的共享码！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            if (userId == "")
            {
                Class1.smethod_55("您输入的共享码错误，请重新输入！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            // The follow list is split on commas and matched exactly, with no trimming. For
            // example, "a,b" contains "b" but "a, b" does not.
            if (!new List<string>(Class21.GetFollowUserList(userId).Split(',')).Contains(Class11.scaccountData_0.ID))
            {
                Class1.smethod_55("您不在上级允许的清单中！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            Class1.smethod_13(regPath, "ShareCode", shareCode);
            DialogResult = DialogResult.OK;
        }
    }
}

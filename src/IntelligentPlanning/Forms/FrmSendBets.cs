using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Sharing side of bets (pIsBets) or schemes: shows this account's share code for the
    /// downline and the vendor cloud's list of account ids allowed to follow
    /// (ClientManageMode.Default) or allowed to see encrypted scheme content (CJEncrypt). For
    /// shared bets the 加入排行榜 choice is kept in the registry under JoinFNPH.
    /// </summary>
    public class FrmSendBets : ExForm
    {
        private readonly string regPath;

        private TextBox Txt_ShareCode;
        private TextBox Txt_UserList;
        private CheckBox Ckb_JoinFNPH;

        public FrmSendBets(bool pIsBets, string pRegPath, ClientManageMode pMode)
        {
            regPath = pRegPath;
            Text = pMode == ClientManageMode.CJEncrypt ? "加密方案查看名单" : (pIsBets ? "共享投注管理" : "共享方案管理");
            ClientSize = new Size(360, 300);
            Controls.Add(new Label { Text = "我的共享码：", AutoSize = true, Location = new Point(12, 14) });
            Txt_ShareCode = new TextBox { ReadOnly = true, Location = new Point(100, 11), Width = 180, Text = ConfigurationStatus.ShareBets.GetEncodeShareCode("") };
            Button btnCopy = new Button { Text = "复制", Location = new Point(288, 9), Size = new Size(60, 26) };
            btnCopy.Click += delegate
            {
                Clipboard.SetText(Txt_ShareCode.Text);
            };
            Controls.Add(new Label { Text = pMode == ClientManageMode.CJEncrypt ? "可查看加密内容的账号：" : "允许跟单的账号：", AutoSize = true, Location = new Point(12, 45) });
            Txt_UserList = new TextBox { Multiline = true, ReadOnly = true, BackColor = Color.White, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 68), Size = new Size(336, 160) };
            string userList = pMode == ClientManageMode.CJEncrypt ? Class21.getCJEncrypt(Class11.scaccountData_0.SendUserID) : Class21.GetFollowUserList(Class11.scaccountData_0.SendUserID);
            Txt_UserList.Text = (userList ?? "").Replace(",", "\r\n");
            Ckb_JoinFNPH = new CheckBox { Text = "加入排行榜", AutoSize = true, Location = new Point(12, 238) };
            Ckb_JoinFNPH.Visible = pIsBets && pMode == ClientManageMode.Default && Class11.scaccountData_0.Configuration.bool_5;
            Ckb_JoinFNPH.Checked = Class1.smethod_8(regPath, "JoinFNPH", "False");
            Button btnOk = new Button { Text = "确定", Location = new Point(198, 264), Size = new Size(70, 26) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(278, 264), Size = new Size(70, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += Btn_Ok_Click;
            Controls.AddRange(new Control[] { Txt_ShareCode, btnCopy, Txt_UserList, Ckb_JoinFNPH, btnOk, btnCancel });
            CancelButton = btnCancel;
            ControlList = new List<Control> { this };
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            if (Ckb_JoinFNPH.Visible)
            {
                Class1.smethod_13(regPath, "JoinFNPH", Ckb_JoinFNPH.Checked.ToString());
            }
            DialogResult = DialogResult.OK;
        }
    }
}

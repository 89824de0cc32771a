/*
 * Builds a dialog with three radio choices: share code, ranking key and 方案大师 key. Each has a text
 * box, and the last two each have an optional bet-money cap. All values are loaded from the
 * registry under regPath through Class1.smethod_10 and smethod_8. On OK only the chosen input is
 * validated. Then every field is written back with Class1.smethod_13, including the fields of the
 * choices not selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Chooses what to follow and keeps it in the registry keys the bet loop reads: the upline's
    /// share code (FollowSelect, ShareCode), a ranking entry (FNPHSelect, FollowFNPHKey,
    /// MaxBetsMoneySelect/Value) or a 方案大师 entry (FollowFNDSKey, FNDSMaxBetsMoneySelect/Value).
    /// pValue, when given, is a ranking key and selects the ranking choice.
    /// </summary>
    public class FrmFollowBets : ExForm
    {
        /// <summary>
        /// Registry location given by the caller; every read and write in this form uses it.
        /// </summary>
        private readonly string regPath;

        private RadioButton Rdb_Follow;
        private TextBox Txt_ShareCode;
        private RadioButton Rdb_FNPH;
        private TextBox Txt_FNPHKey;
        private CheckBox Ckb_MaxBetsMoney;
        private NumTextBox Txt_MaxBetsMoney;
        private RadioButton Rdb_FNDS;
        private TextBox Txt_FNDSKey;
        private CheckBox Ckb_FNDSMaxBetsMoney;
        private NumTextBox Txt_FNDSMaxBetsMoney;

        public FrmFollowBets(string pRegPath, string pValue)
        {
            regPath = pRegPath;
            Text = "跟单设置";
            ClientSize = new Size(380, 280);
            Rdb_Follow = AddRadio("共享码跟单", 10);
            Txt_ShareCode = AddText(35, Class1.smethod_10(regPath, "ShareCode", ""));
            Rdb_FNPH = AddRadio("方案排行跟单", 70);
            // A non-empty pValue is shown in place of the stored FollowFNPHKey, and it also forces
            // the ranking choice below.
            Txt_FNPHKey = AddText(95, pValue != "" ? pValue : Class1.smethod_10(regPath, "FollowFNPHKey", ""));
            Ckb_MaxBetsMoney = AddMoney(125, "MaxBetsMoney", out Txt_MaxBetsMoney);
            Rdb_FNDS = AddRadio("方案大师跟单", 155);
            Txt_FNDSKey = AddText(180, Class1.smethod_10(regPath, "FollowFNDSKey", ""));
            Ckb_FNDSMaxBetsMoney = AddMoney(210, "FNDSMaxBetsMoney", out Txt_FNDSMaxBetsMoney);
            // The defaults differ: FNPHSelect defaults to False and FollowSelect to True, so when
            // nothing is stored the share-code choice is picked.
            if (pValue != "" || Class1.smethod_8(regPath, "FNPHSelect", "False"))
            {
                Rdb_FNPH.Checked = true;
            }
            else if (Class1.smethod_8(regPath, "FollowSelect", "True"))
            {
                Rdb_Follow.Checked = true;
            }
            else
            {
                Rdb_FNDS.Checked = true;
            }
            Button btnOk = new Button { Text = "确定", Location = new Point(220, 246), Size = new Size(70, 26) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(298, 246), Size = new Size(70, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += Btn_Ok_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ControlList = new List<Control> { this };
        }

        private RadioButton AddRadio(string pText, int pY)
        {
            RadioButton radioButton = new RadioButton { Text = pText, AutoSize = true, Location = new Point(12, pY) };
            Controls.Add(radioButton);
            return radioButton;
        }

        private TextBox AddText(int pY, string pValue)
        {
            TextBox textBox = new TextBox { Location = new Point(30, pY), Width = 338, Text = pValue };
            Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Builds the cap check box and its number box from pKey. For example, "MaxBetsMoney" reads
        /// MaxBetsMoneySelect (default False) and MaxBetsMoneyValue (default empty). Btn_Ok_Click
        /// saves with the same suffixes.
        /// </summary>
        private CheckBox AddMoney(int pY, string pKey, out NumTextBox pTextBox)
        {
            CheckBox checkBox = new CheckBox { Text = "投注金额上限", AutoSize = true, Location = new Point(30, pY + 2), Checked = Class1.smethod_8(regPath, pKey + "Select", "False") };
            pTextBox = new NumTextBox { IsIntNum = false, Location = new Point(140, pY), Width = 70, Text = Class1.smethod_10(regPath, pKey + "Value", "") };
            Controls.Add(checkBox);
            Controls.Add(pTextBox);
            return checkBox;
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            if (Rdb_Follow.Checked)
            {
                string shareCode = Txt_ShareCode.Text.Trim();
                // The code is rejected when it is blank or when GetDecodeShareCode gives an empty
                // result for it.
                if (shareCode == "" || ConfigurationStatus.ShareBets.GetDecodeShareCode(shareCode) == "")
                {
                    Class1.smethod_55("您输入的共享码错误，请重新输入！", true, MessageBoxIcon.Asterisk, "");
                    return;
                }
                // ShareCode is saved only for the share-code choice; the other choices leave the
                // stored code untouched.
                Class1.smethod_13(regPath, "ShareCode", shareCode);
            }
            else if ((Rdb_FNPH.Checked ? Txt_FNPHKey : Txt_FNDSKey).Text.Trim() == "")
            {
                Class1.smethod_55("请输入跟单的上级！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            // Both flags are stored. FollowSelect and FNPHSelect both False means 方案大师, which
            // matches how the constructor reads them back.
            Class1.smethod_13(regPath, "FollowSelect", Rdb_Follow.Checked.ToString());
            Class1.smethod_13(regPath, "FNPHSelect", Rdb_FNPH.Checked.ToString());
            Class1.smethod_13(regPath, "FollowFNPHKey", Txt_FNPHKey.Text.Trim());
            Class1.smethod_13(regPath, "MaxBetsMoneySelect", Ckb_MaxBetsMoney.Checked.ToString());
            // Cap values are saved as typed, even when the cap box is unticked or the text is
            // empty; no number check is made here.
            Class1.smethod_13(regPath, "MaxBetsMoneyValue", Txt_MaxBetsMoney.Text);
            Class1.smethod_13(regPath, "FollowFNDSKey", Txt_FNDSKey.Text.Trim());
            Class1.smethod_13(regPath, "FNDSMaxBetsMoneySelect", Ckb_FNDSMaxBetsMoney.Checked.ToString());
            Class1.smethod_13(regPath, "FNDSMaxBetsMoneyValue", Txt_FNDSMaxBetsMoney.Text);
            DialogResult = DialogResult.OK;
        }
    }
}

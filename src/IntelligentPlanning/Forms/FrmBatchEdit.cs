/*
 * Builds in code a dialog that lists every scheme in the account's SchemeDic whose IsViewFNEncrypt
 * is false, all ticked, next to five optional settings, each gated by its own check box. The
 * constructor fills the editors from the given scheme's fnbase_0 when there is one. On OK the
 * inputs are checked in a fixed order, and the first failure is shown and stops the save.
 * Otherwise each ticked setting is written into the fnbase_0 of every ticked scheme, and the
 * dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Copies chosen settings (money mode, times plan or times scheme, profit and loss stops) to
    /// the ticked schemes. The editors start from the scheme given (none when it is encrypted).
    /// Schemes whose content is encrypted are not offered. OK changes the schemes in
    /// SchemeDic; the caller then saves them.
    /// </summary>
    public class FrmBatchEdit : ExForm
    {
        public CheckedListBox Ckl_Scheme;
        public CheckBox Ckb_Unit;
        public ComboBox Cbb_Unit;
        public CheckBox Ckb_BTPlan;
        public TextBox Txt_BTPlan;
        public CheckBox Ckb_BTFN;
        public ComboBox Cbb_BTFN;
        public CheckBox Ckb_YLStop;
        public NumTextBox Txt_YLStop;
        public CheckBox Ckb_KSStop;
        public NumTextBox Txt_KSStop;

        /// <summary>
        /// Holds the schemes in the same order as Ckl_Scheme's items, because both are filled
        /// together in the loop below; a checked index from the list therefore picks its scheme
        /// directly.
        /// </summary>
        private readonly List<ConfigurationStatus.Scheme> schemeList = new List<ConfigurationStatus.Scheme>();

        public FrmBatchEdit(ConfigurationStatus.Scheme pScheme)
        {
            Text = "批量修改方案";
            ClientSize = new Size(470, 300);
            Ckl_Scheme = new CheckedListBox { Location = new Point(10, 10), Size = new Size(170, 244), CheckOnClick = true };
            foreach (ConfigurationStatus.Scheme scheme in Class11.scaccountData_0.SchemeDic.Values)
            {
                if (!scheme.IsViewFNEncrypt)
                {
                    schemeList.Add(scheme);
                    Ckl_Scheme.Items.Add(scheme.Name, true);
                }
            }
            Controls.Add(Ckl_Scheme);
            Ckb_Unit = AddCheckBox("金额模式", 10);
            Cbb_Unit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(290, 8), Width = 160 };
            Cbb_Unit.Items.AddRange(new object[] { "元", "角", "分", "厘", "毫" });
            Ckb_BTPlan = AddCheckBox("计划倍投", 45);
            Txt_BTPlan = new TextBox { Location = new Point(290, 43), Width = 160 };
            Ckb_BTFN = AddCheckBox("倍投方案", 80);
            Cbb_BTFN = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(290, 78), Width = 160 };
            // The items come from Class11.list_7, so setting SelectedItem to a BTFNName that is
            // not among them leaves nothing selected.
            Cbb_BTFN.Items.AddRange(Class11.list_7.Cast<object>().ToArray());
            Ckb_YLStop = AddCheckBox("盈利停止", 115);
            Txt_YLStop = new NumTextBox { IsIntNum = false, Location = new Point(290, 113), Width = 160 };
            Ckb_KSStop = AddCheckBox("亏损停止", 150);
            Txt_KSStop = new NumTextBox { IsIntNum = false, Location = new Point(290, 148), Width = 160 };
            Controls.AddRange(new Control[] { Cbb_Unit, Txt_BTPlan, Cbb_BTFN, Txt_YLStop, Txt_KSStop });
            // Plan and scheme times exclude each other.
            Ckb_BTPlan.CheckedChanged += delegate { if (Ckb_BTPlan.Checked) Ckb_BTFN.Checked = false; };
            Ckb_BTFN.CheckedChanged += delegate { if (Ckb_BTFN.Checked) Ckb_BTPlan.Checked = false; };
            // With no scheme, or a scheme whose fnbase_0 is null, the editors stay empty and
            // neither ComboBox has a selection.
            ConfigurationStatus.FNBase fNBase = (pScheme != null) ? pScheme.fnbase_0 : null;
            if (fNBase != null)
            {
                // Unit is used as the item index, so the order of the Cbb_Unit items must match
                // SCUnitType's order; the write-back in Btn_Ok_Click casts the index back through
                // the same mapping.
                Cbb_Unit.SelectedIndex = (int)fNBase.Unit;
                Txt_BTPlan.Text = Class1.smethod_95(fNBase.BTPlanList, ",");
                Cbb_BTFN.SelectedItem = fNBase.BTFNName;
                Txt_YLStop.Text = fNBase.YLStopValue;
                Txt_KSStop.Text = fNBase.KSStopValue;
            }
            Button btnOk = new Button { Text = "确定", Location = new Point(300, 262), Size = new Size(70, 26) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(380, 262), Size = new Size(70, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += Btn_Ok_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            // ControlList holds only the form, so ExForm.OnLoad sets just the form's own font,
            // which child controls pick up as their ambient font; CheckBoxList stays empty, so no
            // hot colour is applied here.
            ControlList = new List<Control> { this };
        }

        /// <summary>
        /// Places a check box in the middle column two pixels below pY, while its editor sits two
        /// pixels above; for example, pY 10 gives the check box y 12 and the unit combo y 8.
        /// </summary>
        private CheckBox AddCheckBox(string pText, int pY)
        {
            CheckBox checkBox = new CheckBox { Text = pText, AutoSize = true, Location = new Point(195, pY + 2) };
            Controls.Add(checkBox);
            return checkBox;
        }

        public void Btn_Ok_Click(object sender, EventArgs e)
        {
            // The plan is parsed once, before validation, so the check and the write-back use the
            // same list. Full-width commas are first turned into ASCII commas to match the
            // separator passed to smethod_86.
            List<string> planList = Class1.smethod_86(Txt_BTPlan.Text.Replace("，", ","), ",", -1);
            string error = "";
            if (Ckl_Scheme.CheckedItems.Count == 0)
            {
                error = "请至少选择一个方案！";
            }
            else if (Ckb_Unit.Checked && Cbb_Unit.SelectedIndex == -1)
            {
                error = "请选择金额模式！";
            }
            else if (Ckb_BTPlan.Checked && (planList.Count == 0 || planList.Any(value => !int.TryParse(value, out int times) || times <= 0)))
            {
                error = "计划倍投只能输入正整数，用逗号隔开！";
            }
            else if (Ckb_BTFN.Checked && Cbb_BTFN.SelectedIndex == -1)
            {
                error = "请选择倍投方案！";
            }
            else if ((Ckb_YLStop.Checked && !double.TryParse(Txt_YLStop.Text, out double yl)) || (Ckb_KSStop.Checked && !double.TryParse(Txt_KSStop.Text, out double ks)))
            {
                error = "停止金额输入错误！";
            }
            // Only the first failing check in the chain above sets error, so at most one message
            // is shown per click.
            if (error != "")
            {
                Class1.smethod_55(error, true, MessageBoxIcon.Asterisk, "");
                return;
            }
            // CheckedIndices line up with schemeList, so each index selects the scheme whose name
            // was ticked.
            foreach (int index in Ckl_Scheme.CheckedIndices)
            {
                ConfigurationStatus.FNBase fNBase = schemeList[index].fnbase_0;
                if (Ckb_Unit.Checked)
                {
                    fNBase.Unit = (ConfigurationStatus.SCUnitType)Cbb_Unit.SelectedIndex;
                }
                if (Ckb_BTPlan.Checked)
                {
                    // Choosing the plan also switches BTType to Plan. The two times boxes untick
                    // each other, so at most one of these two blocks runs.
                    fNBase.BTType = ConfigurationStatus.SCTimesType.Plan;
                    fNBase.BTPlanList = planList;
                }
                if (Ckb_BTFN.Checked)
                {
                    fNBase.BTType = ConfigurationStatus.SCTimesType.FN;
                    fNBase.BTFNName = Cbb_BTFN.Text;
                }
                // A ticked stop turns its Select flag on. An unticked one leaves the existing flag
                // and value as they were, so this dialog never switches a stop off.
                if (Ckb_YLStop.Checked)
                {
                    fNBase.YLStopSelect = true;
                    fNBase.YLStopValue = Txt_YLStop.Text;
                }
                if (Ckb_KSStop.Checked)
                {
                    fNBase.KSStopSelect = true;
                    fNBase.KSStopValue = Txt_KSStop.Text;
                }
            }
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}

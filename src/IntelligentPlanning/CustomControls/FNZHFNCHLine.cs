using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the combined scheme (FNZHFNCH): its member schemes, picked with FrmInputFN, and
    /// the hit counts (e.g. 1-3) that count as a hit; empty means all members.
    /// </summary>
    public class FNZHFNCHLine : FNBaseLine
    {
        private ListBox Lst_FNName;
        private TextBox Txt_ZJ;

        public FNZHFNCHLine()
            : base("组合方案出号", 180)
        {
            AddControl(Pnl_Main, NewButton("添加方案", null, Ckb_AddFN_Click), 3, 5);
            AddControl(Pnl_Main, NewButton("删除方案", null, Ckb_DeleteFN_Click), 90, 5);
            AddControl(Pnl_Main, NewLabel("中几=中："), 200, 8);
            Txt_ZJ = AddControl(Pnl_Main, new TextBox(), 277, 5, 110);
            Lst_FNName = AddControl(Pnl_Main, new ListBox { IntegralHeight = false }, 3, 40, 515);
            Lst_FNName.Height = 135;
        }

        private List<string> GetFNNameList()
        {
            List<string> list = new List<string>();
            foreach (object item in Lst_FNName.Items)
            {
                list.Add(item.ToString());
            }
            return list;
        }

        /// <summary>
        /// Schemes already in the combination are not offered again.
        /// </summary>
        private void Ckb_AddFN_Click(object sender, EventArgs e)
        {
            FrmInputFN frmInputFN = new FrmInputFN(GetFNNameList(), true);
            if (frmInputFN.ShowDialog() == DialogResult.OK)
            {
                Lst_FNName.Items.Add(FrmInputFN.OutValue);
            }
        }

        private void Ckb_DeleteFN_Click(object sender, EventArgs e)
        {
            if (Lst_FNName.SelectedIndex >= 0)
            {
                Lst_FNName.Items.RemoveAt(Lst_FNName.SelectedIndex);
            }
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNZHFNCH fNZHFNCH = (ConfigurationStatus.FNZHFNCH)pInfo;
            Lst_FNName.Items.Clear();
            foreach (string item in Class1.smethod_86(fNZHFNCH.ZHFNName, ",", -1))
            {
                Lst_FNName.Items.Add(item);
            }
            Txt_ZJ.Text = fNZHFNCH.ZJ;
        }

        public ConfigurationStatus.FNZHFNCH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNZHFNCH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNZHFNCH fNZHFNCH = (ConfigurationStatus.FNZHFNCH)pInfo;
            if (Lst_FNName.Items.Count == 0)
            {
                pError = "至少要添加一个方案！";
                return null;
            }
            fNZHFNCH.ZHFNName = Class1.smethod_95(GetFNNameList(), ",");
            fNZHFNCH.ZJ = Txt_ZJ.Text.Trim();
            return fNZHFNCH;
        }
    }
}

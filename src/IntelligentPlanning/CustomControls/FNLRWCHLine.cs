using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the hot/warm/cold scheme (FNLRWCH): the draws counted, which of hot (0), warm (1)
    /// and cold (2) numbers are bet, and the tolerance range.
    /// </summary>
    public class FNLRWCHLine : FNBaseLine
    {
        private NumericUpDown Nm_LRWExpect;
        private List<CheckBox> typeCheckBoxList = new List<CheckBox>();
        private TextBox Txt_LRWRC;

        public FNLRWCHLine()
            : base("冷热温出号", 110)
        {
            AddControl(Pnl_Main, NewLabel("统计期数："), 3, 8);
            Nm_LRWExpect = AddControl(Pnl_Main, new NumericUpDown { Minimum = 1, Maximum = 1000 }, 80, 5, 70);
            AddControl(Pnl_Main, NewLabel("期"), 155, 8);
            AddControl(Pnl_Main, NewLabel("出号类型："), 3, 43);
            string[] names = new string[] { "热", "温", "冷" };
            for (int i = 0; i < names.Length; i++)
            {
                CheckBox checkBox = AddControl(Pnl_Main, NewCheckBox(names[i]), 80 + 60 * i, 41);
                checkBox.Tag = i;
                typeCheckBoxList.Add(checkBox);
            }
            AddControl(Pnl_Main, NewLabel("容错个数："), 3, 78);
            Txt_LRWRC = AddControl(Pnl_Main, new TextBox(), 80, 75, 110);
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNLRWCH fNLRWCH = (ConfigurationStatus.FNLRWCH)pInfo;
            Nm_LRWExpect.Value = fNLRWCH.LRWExpect;
            foreach (CheckBox checkBox in typeCheckBoxList)
            {
                checkBox.Checked = fNLRWCH.LRWTypeList.Contains((int)checkBox.Tag);
            }
            Txt_LRWRC.Text = fNLRWCH.LRWRC;
        }

        public ConfigurationStatus.FNLRWCH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNLRWCH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNLRWCH fNLRWCH = (ConfigurationStatus.FNLRWCH)pInfo;
            fNLRWCH.LRWExpect = Convert.ToInt32(Nm_LRWExpect.Value);
            fNLRWCH.LRWTypeList = new List<int>();
            foreach (CheckBox checkBox in typeCheckBoxList)
            {
                if (checkBox.Checked)
                {
                    fNLRWCH.LRWTypeList.Add((int)checkBox.Tag);
                }
            }
            if (fNLRWCH.LRWTypeList.Count == 0)
            {
                pError = "至少要选择一个出号类型！";
                return null;
            }
            fNLRWCH.LRWRC = Txt_LRWRC.Text.Trim();
            if (fNLRWCH.LRWRCList.Count == 0)
            {
                pError = "请输入容错个数，例如1-2！";
                Txt_LRWRC.Focus();
                return null;
            }
            return fNLRWCH;
        }
    }
}

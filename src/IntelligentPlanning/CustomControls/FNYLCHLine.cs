using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the omission scheme (FNYLCH): bet the numbers whose current omission compares
    /// with the given draw count as chosen.
    /// </summary>
    public class FNYLCHLine : FNBaseLine
    {
        private ComboBox Cbb_YLType;
        private NumTextBox Txt_YLValue;

        public FNYLCHLine()
            : base("遗漏出号", 40)
        {
            AddControl(Pnl_Main, NewLabel("遗漏期数："), 3, 8);
            // The item order follows YLCHType; the index is cast both ways.
            Cbb_YLType = AddControl(Pnl_Main, NewComboBox("大于", "小于", "大于等于", "小于等于", "等于"), 80, 5, 110);
            Txt_YLValue = AddControl(Pnl_Main, NewNumTextBox(true, "", "5"), 200, 5, 80);
            AddControl(Pnl_Main, NewLabel("期"), 285, 8);
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNYLCH fNYLCH = (ConfigurationStatus.FNYLCH)pInfo;
            Cbb_YLType.SelectedIndex = (int)fNYLCH.ylchType;
            Txt_YLValue.Text = fNYLCH.YLValue;
        }

        public ConfigurationStatus.FNYLCH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNYLCH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNYLCH fNYLCH = (ConfigurationStatus.FNYLCH)pInfo;
            fNYLCH.ylchType = (ConfigurationStatus.YLCHType)Cbb_YLType.SelectedIndex;
            fNYLCH.YLValue = Txt_YLValue.Text.Trim();
            if (!fNYLCH.CheckCount(null, ref pError))
            {
                Txt_YLValue.Focus();
                return null;
            }
            return fNYLCH;
        }
    }
}

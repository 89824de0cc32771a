using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the fixed-number rotation scheme (FNDMLH): the number groups, one group a line,
    /// bet in turn, and whether they are bet as a single group.
    /// </summary>
    public class FNDMLHLine : FNBaseLine
    {
        private RichTextBox Txt_DMLHValue;
        private CheckBox Ckb_DMLHSingle;

        public FNDMLHLine()
            : base("定码轮换", 150)
        {
            AddControl(Pnl_Main, NewLabel("轮换号码："), 3, 8);
            Ckb_DMLHSingle = AddControl(Pnl_Main, NewCheckBox("单组"), 430, 6);
            Txt_DMLHValue = AddControl(Pnl_Main, new RichTextBox { ScrollBars = RichTextBoxScrollBars.Vertical }, 3, 35, 515);
            Txt_DMLHValue.Height = 110;
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNDMLH fNDMLH = (ConfigurationStatus.FNDMLH)pInfo;
            Txt_DMLHValue.Text = fNDMLH.DMLHValue;
            Ckb_DMLHSingle.Checked = fNDMLH.DMLHSingle;
        }

        public ConfigurationStatus.FNDMLH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNDMLH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNDMLH fNDMLH = (ConfigurationStatus.FNDMLH)pInfo;
            fNDMLH.DMLHValue = Txt_DMLHValue.Text.Trim();
            fNDMLH.DMLHSingle = Ckb_DMLHSingle.Checked;
            if (fNDMLH.DMLHValue == "")
            {
                pError = "请输入投注的号码！";
                Txt_DMLHValue.Focus();
                return null;
            }
            // The groups are checked the way the scheme checks them before betting.
            if (!fNDMLH.CheckCount(null, ref pError))
            {
                Txt_DMLHValue.Focus();
                return null;
            }
            return fNDMLH;
        }
    }
}

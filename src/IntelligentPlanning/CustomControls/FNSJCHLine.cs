namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the random-pick scheme (FNSJCH): how many numbers are picked at random.
    /// </summary>
    public class FNSJCHLine : FNBaseLine
    {
        private NumTextBox Txt_SJCount;

        public FNSJCHLine()
            : base("随机出号", 40)
        {
            AddControl(Pnl_Main, NewLabel("出号个数："), 3, 8);
            Txt_SJCount = AddControl(Pnl_Main, NewNumTextBox(true, "", "5"), 80, 5, 110);
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            Txt_SJCount.Text = ((ConfigurationStatus.FNSJCH)pInfo).SJCount;
        }

        public ConfigurationStatus.FNSJCH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNSJCH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNSJCH fNSJCH = (ConfigurationStatus.FNSJCH)pInfo;
            fNSJCH.SJCount = Txt_SJCount.Text.Trim();
            if (!fNSJCH.CheckCount(null, ref pError))
            {
                Txt_SJCount.Focus();
                return null;
            }
            return fNSJCH;
        }
    }
}

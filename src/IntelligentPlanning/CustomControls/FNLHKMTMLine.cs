namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the dragon/tiger "open some, bet some" scheme (FNLHKMTM), which has the same rule
    /// rows as FNGJKMTM.
    /// </summary>
    public class FNLHKMTMLine : FNGJKMTMLine
    {
        public FNLHKMTMLine()
            : base("龙虎开某投某")
        {
        }

        public new void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNLHKMTM fNLHKMTM = (ConfigurationStatus.FNLHKMTM)pInfo;
            SetRuleValue(fNLHKMTM.KCIndexList, fNLHKMTM.KCValueList, fNLHKMTM.BetsValue1List, fNLHKMTM.BetsValue2List, fNLHKMTM.KMTMModeInfo);
        }

        public new ConfigurationStatus.FNLHKMTM GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNLHKMTM();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNLHKMTM fNLHKMTM = (ConfigurationStatus.FNLHKMTM)pInfo;
            if (!GetRuleValue(fNLHKMTM.KCIndexList, fNLHKMTM.KCValueList, fNLHKMTM.BetsValue1List, fNLHKMTM.BetsValue2List, ref pError))
            {
                return null;
            }
            fNLHKMTM.KMTMModeInfo = GetKMTMMode();
            return fNLHKMTM;
        }
    }
}

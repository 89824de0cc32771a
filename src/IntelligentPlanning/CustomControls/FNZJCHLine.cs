using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the footprint scheme (FNZJCH): bet the numbers most recently drawn at the play's
    /// position, how many of them, from all draws or only even/odd-numbered draws, or the numbers
    /// not among them (anti-set).
    /// </summary>
    public class FNZJCHLine : FNBaseLine
    {
        private ComboBox Cbb_ZJType;
        private NumTextBox Txt_ZJCount;
        private CheckBox Ckb_IsAntiSet;

        public FNZJCHLine()
            : base("足迹出号", 75)
        {
            AddControl(Pnl_Main, NewLabel("出号类型："), 3, 8);
            // The item order follows ZJCHType (Normal, Even, Odd); the index is cast both ways.
            Cbb_ZJType = AddControl(Pnl_Main, NewComboBox("全部期号", "双数期号", "单数期号"), 80, 5, 110);
            AddControl(Pnl_Main, NewLabel("号码个数："), 3, 43);
            Txt_ZJCount = AddControl(Pnl_Main, NewNumTextBox(true, "", "3"), 80, 40, 110);
            Ckb_IsAntiSet = AddControl(Pnl_Main, NewCheckBox("反集"), 200, 42);
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNZJCH fNZJCH = (ConfigurationStatus.FNZJCH)pInfo;
            Cbb_ZJType.SelectedIndex = (int)fNZJCH.zjchType;
            Txt_ZJCount.Text = fNZJCH.ZJCount;
            Ckb_IsAntiSet.Checked = fNZJCH.IsAntiSet;
        }

        public ConfigurationStatus.FNZJCH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNZJCH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNZJCH fNZJCH = (ConfigurationStatus.FNZJCH)pInfo;
            fNZJCH.zjchType = (ConfigurationStatus.ZJCHType)Cbb_ZJType.SelectedIndex;
            fNZJCH.ZJCount = Txt_ZJCount.Text.Trim();
            int count;
            if (!int.TryParse(fNZJCH.ZJCount, out count) || count <= 0)
            {
                pError = "号码个数必须大于0！";
                Txt_ZJCount.Focus();
                return null;
            }
            fNZJCH.IsAntiSet = Ckb_IsAntiSet.Checked;
            return fNZJCH;
        }

        /// <summary>
        /// Walks the draws newest first and collects the distinct numbers at position pIndex (the
        /// sum for PC28) until ZJCount are found. Even/Odd only reads draws whose number ends in
        /// an even/odd digit. The anti-set is the group's legal numbers not collected.
        /// </summary>
        public static List<string> GetPlanValue(ConfigurationStatus.FNZJCH pInfo, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
        {
            List<string> result = new List<string>();
            int count = Convert.ToInt32(pInfo.ZJCount);
            bool isPC28 = Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28);
            foreach (ConfigurationStatus.OpenData item in pDataList)
            {
                if (pInfo.zjchType != ConfigurationStatus.ZJCHType.Normal)
                {
                    bool isEven = (item.Expect[item.Expect.Length - 1] - '0') % 2 == 0;
                    if (isEven != (pInfo.zjchType == ConfigurationStatus.ZJCHType.Even))
                    {
                        continue;
                    }
                }
                string code = isPC28 ? item.CodeList.Sum((string t) => int.Parse(t)).ToString() : item.CodeList[pIndex];
                if (!result.Contains(code))
                {
                    result.Add(code);
                }
                if (result.Count == count)
                {
                    break;
                }
            }
            if (pInfo.IsAntiSet)
            {
                result = GetLegalBetList().Except(result).ToList();
            }
            return result;
        }

        /// <summary>
        /// The numbers a position can hold: 01-10 for PK10, 01-06 for PK6 and 0-9 otherwise, as
        /// in FNZGCHLine.
        /// </summary>
        private static List<string> GetLegalBetList()
        {
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                return new List<string> { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10" };
            }
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                return new List<string> { "01", "02", "03", "04", "05", "06" };
            }
            return new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        }
    }
}

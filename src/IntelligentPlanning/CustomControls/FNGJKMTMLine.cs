/*
 * Edits an advanced "open some, bet some" scheme. The grid has one row per rule, and a combo holds
 * the KMTMMode. SetRuleValue and GetRuleValue move four parallel lists between the model and the
 * rows, with entry i of every list describing row i. GetKMTMMode and SetRuleValue map the mode to
 * the combo index through the same Enum.GetValues order. The protected constructor and helpers let
 * a derived line show its own title over the same controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the advanced "open some, bet some" scheme (FNGJKMTM): one row a rule (on/off, the
    /// number opened, the forward and the reverse numbers bet) and the KMTMMode that picks between
    /// forward and reverse. FNLHKMTMLine edits the same fields through the helpers here.
    /// </summary>
    public class FNGJKMTMLine : FNBaseLine
    {
        private DataGridView Egv_KMTM;
        private ComboBox Cbb_KMTMMode;

        /// <summary>
        /// The public constructor fixes the title; derived lines pass their own through the
        /// protected one.
        /// </summary>
        public FNGJKMTMLine()
            : this("高级开某投某")
        {
        }

        protected FNGJKMTMLine(string pName)
            : base(pName, 250)
        {
            AddControl(Pnl_Main, NewLabel("投注方式："), 3, 8);
            Cbb_KMTMMode = AddControl(Pnl_Main, NewComboBox(), 80, 5, 120);
            // Items are added in Enum.GetValues order, the same order that SetRuleValue and
            // GetKMTMMode use to map between a mode and an index.
            foreach (ConfigurationStatus.KMTMMode mode in Enum.GetValues(typeof(ConfigurationStatus.KMTMMode)))
            {
                Cbb_KMTMMode.Items.Add(GetModeName(mode));
            }
            // Column 0 holds the rule's on/off flag, which GetRuleValue reads as a bool.
            Egv_KMTM = AddControl(Pnl_Main, NewGrid("*选择", "开出号码", "正投号码", "反投号码"), 3, 40, 515);
            Egv_KMTM.Height = 205;
        }

        /// <summary>
        /// ZT bets the forward numbers, FT the reverse ones; ZFT and FZT switch between the two,
        /// starting forward or reverse.
        /// </summary>
        private static string GetModeName(ConfigurationStatus.KMTMMode pMode)
        {
            switch (pMode)
            {
                case ConfigurationStatus.KMTMMode.ZT:
                    return "正投";
                case ConfigurationStatus.KMTMMode.FT:
                    return "反投";
                case ConfigurationStatus.KMTMMode.ZFT:
                    return "正反投";
                // Every value not listed above falls to this name.
                default:
                    return "反正投";
            }
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNGJKMTM fNGJKMTM = (ConfigurationStatus.FNGJKMTM)pInfo;
            SetRuleValue(fNGJKMTM.KCIndexList, fNGJKMTM.KCValueList, fNGJKMTM.BetsValue1List, fNGJKMTM.BetsValue2List, fNGJKMTM.KMTMModeInfo);
        }

        public ConfigurationStatus.FNGJKMTM GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNGJKMTM();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNGJKMTM fNGJKMTM = (ConfigurationStatus.FNGJKMTM)pInfo;
            if (!GetRuleValue(fNGJKMTM.KCIndexList, fNGJKMTM.KCValueList, fNGJKMTM.BetsValue1List, fNGJKMTM.BetsValue2List, ref pError))
            {
                return null;
            }
            // The mode is read only after the rules pass, so a failure returns before it is
            // needed.
            fNGJKMTM.KMTMModeInfo = GetKMTMMode();
            return fNGJKMTM;
        }

        protected void SetRuleValue(List<string> pIndexList, List<string> pValueList, List<string> pBets1List, List<string> pBets2List, ConfigurationStatus.KMTMMode pMode)
        {
            // Because the combo items follow the same Enum.GetValues order, the mode's index in
            // that array is its combo index. A mode third in that order selects index 2.
            Cbb_KMTMMode.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(ConfigurationStatus.KMTMMode)), pMode);
            Egv_KMTM.Rows.Clear();
            // The value list sets the row count. Shorter flag or bet lists leave the row
            // unselected or its bet cells empty instead of failing.
            for (int i = 0; i < pValueList.Count; i++)
            {
                // The flag is matched against "True", the text that bool.ToString gives in
                // GetRuleValue.
                bool selected = i < pIndexList.Count && pIndexList[i] == "True";
                Egv_KMTM.Rows.Add(selected, pValueList[i], i < pBets1List.Count ? pBets1List[i] : "", i < pBets2List.Count ? pBets2List[i] : "");
            }
        }

        /// <summary>
        /// Fills the four lists (cleared first) from the rows; entry i of each describes row i.
        /// </summary>
        protected bool GetRuleValue(List<string> pIndexList, List<string> pValueList, List<string> pBets1List, List<string> pBets2List, ref string pError)
        {
            Egv_KMTM.EndEdit();
            pIndexList.Clear();
            pValueList.Clear();
            pBets1List.Clear();
            pBets2List.Clear();
            bool hasSelected = false;
            foreach (DataGridViewRow row in Egv_KMTM.Rows)
            {
                // Convert.ToBoolean turns a null cell, as in a row whose box was never ticked,
                // into false.
                bool selected = Convert.ToBoolean(row.Cells[0].Value);
                // Unselected rows are still stored, so the four lists stay aligned with the rows.
                pIndexList.Add(selected.ToString());
                pValueList.Add(GetCellText(row, 1));
                pBets1List.Add(GetCellText(row, 2));
                pBets2List.Add(GetCellText(row, 3));
                if (selected)
                {
                    hasSelected = true;
                    // Only selected rules must have all three numbers. Empty text in unselected
                    // rows is kept as it is.
                    if (GetCellText(row, 1) == "" || GetCellText(row, 2) == "" || GetCellText(row, 3) == "")
                    {
                        pError = string.Format("第{0}行的号码不能为空！", row.Index + 1);
                        // Returns at the first bad row, leaving the lists partly filled. The
                        // caller discards them because it returns null.
                        return false;
                    }
                }
            }
            if (!hasSelected)
            {
                pError = "至少要选择一个开出号码！";
                return false;
            }
            return true;
        }

        protected ConfigurationStatus.KMTMMode GetKMTMMode()
        {
            // Turns the combo index back into the mode at that position of Enum.GetValues.
            return (ConfigurationStatus.KMTMMode)Enum.GetValues(typeof(ConfigurationStatus.KMTMMode)).GetValue(Cbb_KMTMMode.SelectedIndex);
        }
    }
}

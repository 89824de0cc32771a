/*
 * Edits an "open some, bet some" scheme. The check boxes pick the watched positions, one text box
 * holds the trigger numbers, and another holds the numbers bet. The constructor builds three or
 * five position boxes, whose tags are indexes 0 to n-1 and are stored in KMTMTypeList.
 * SetControlValue ticks the boxes whose tags are in that list, and GetControlValue rebuilds it.
 * GetControlValue checks the fields in screen order, stopping at the first failure with null and a
 * reason in pError, and ends with the scheme's CheckCount.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the "open some, bet some" scheme (FNKMTM): the watched positions, the trigger
    /// numbers and the numbers bet. The window builds it with true for the three-digit groups
    /// (GPTD, GPPC28), which watch 百十个 only.
    /// </summary>
    public class FNKMTMLine : FNBaseLine
    {
        /// <summary>
        /// Boxes are added in display order, so list position and tag are the same number.
        /// </summary>
        private List<CheckBox> typeCheckBoxList = new List<CheckBox>();
        private TextBox Txt_KMTMCode;
        private TextBox Txt_KMTMValue;

        public FNKMTMLine(bool pIsThree)
            : base("开某投某", 150)
        {
            // With pIsThree, only the last three names are used, and their tags are 0 to 2.
            string[] names = pIsThree ? new string[] { "百位", "十位", "个位" } : new string[] { "万位", "千位", "百位", "十位", "个位" };
            AddControl(Pnl_Main, NewLabel("开出位置："), 3, 8);
            // Boxes sit 65 px apart from x = 80, so with five names, the last box, 个位, is placed
            // at x = 340.
            for (int i = 0; i < names.Length; i++)
            {
                // The tag is the index into the draw's CodeList that GetBetsCode reads.
                CheckBox checkBox = AddControl(Pnl_Main, NewCheckBox(names[i]), 80 + 65 * i, 6);
                checkBox.Tag = i;
                typeCheckBoxList.Add(checkBox);
            }
            AddControl(Pnl_Main, NewLabel("开出号码："), 3, 43);
            Txt_KMTMCode = AddControl(Pnl_Main, new TextBox(), 80, 40, 200);
            AddControl(Pnl_Main, NewLabel("投注号码："), 3, 78);
            Txt_KMTMValue = AddControl(Pnl_Main, new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 80, 75, 430);
            Txt_KMTMValue.Height = 70;
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNKMTM fNKMTM = (ConfigurationStatus.FNKMTM)pInfo;
            foreach (CheckBox checkBox in typeCheckBoxList)
            {
                // A box is ticked exactly when the stored list holds its tag; tags absent from the
                // list leave the box clear.
                checkBox.Checked = fNKMTM.KMTMInfo.KMTMTypeList.Contains((int)checkBox.Tag);
            }
            Txt_KMTMCode.Text = fNKMTM.KMTMInfo.KMTMCode;
            Txt_KMTMValue.Text = fNKMTM.KMTMInfo.KMTMValue;
        }

        public ConfigurationStatus.FNKMTM GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNKMTM();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNKMTM fNKMTM = (ConfigurationStatus.FNKMTM)pInfo;
            // A new list is built so that only the boxes ticked now are saved, in ascending tag
            // order.
            fNKMTM.KMTMInfo.KMTMTypeList = new List<int>();
            foreach (CheckBox checkBox in typeCheckBoxList)
            {
                if (checkBox.Checked)
                {
                    fNKMTM.KMTMInfo.KMTMTypeList.Add((int)checkBox.Tag);
                }
            }
            if (fNKMTM.KMTMInfo.KMTMTypeList.Count == 0)
            {
                pError = "至少要选择一个开出位置！";
                return null;
            }
            fNKMTM.KMTMInfo.KMTMCode = Txt_KMTMCode.Text.Trim();
            // The emptiness test reads KMTMCodeList after KMTMCode is assigned, so it judges that
            // list and not the raw text.
            if (fNKMTM.KMTMInfo.KMTMCodeList.Count == 0)
            {
                pError = "请输入开出号码！";
                Txt_KMTMCode.Focus();
                return null;
            }
            // Trimmed so that bet text made only of spaces counts as empty in the next check.
            fNKMTM.KMTMInfo.KMTMValue = Txt_KMTMValue.Text.Trim();
            if (fNKMTM.KMTMInfo.KMTMValue == "")
            {
                pError = "请输入投注的号码！";
                Txt_KMTMValue.Focus();
                return null;
            }
            // The bet numbers are checked the way the scheme checks them before betting.
            if (!fNKMTM.CheckCount(null, ref pError))
            {
                Txt_KMTMValue.Focus();
                return null;
            }
            return fNKMTM;
        }
    }
}

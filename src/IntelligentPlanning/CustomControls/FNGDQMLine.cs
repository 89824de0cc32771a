/*
 * Edits a fixed-pick scheme as a grid with one row per group. SetControlValue splits the model's
 * GDQMValue text into rows, and GetControlValue joins the rows back into that text and then lets
 * the scheme's CheckCount judge it. Any failure returns null with the reason in pError. The Add
 * and Delete buttons only change rows, so nothing is checked until GetControlValue runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the fixed-pick scheme (FNGDQM): one row a group of watched positions (0-based,
    /// e.g. 0-4), trigger numbers and numbers bet, kept in the model's GDQMValue text.
    /// </summary>
    public class FNGDQMLine : FNBaseLine
    {
        private DataGridView Egv_GDQM;

        public FNGDQMLine()
            : base("固定取码", 250)
        {
            AddControl(Pnl_Main, NewButton("添加", null, Ckb_Add_Click), 3, 5);
            AddControl(Pnl_Main, NewButton("删除", null, Ckb_Delete_Click), 90, 5);
            Egv_GDQM = AddControl(Pnl_Main, NewGrid("开出位置", "开出号码", "投注号码"), 3, 40, 515);
            Egv_GDQM.Height = 205;
        }

        private void Ckb_Add_Click(object sender, EventArgs e)
        {
            // A new row starts with three empty cells, which GetControlValue rejects until every
            // one is filled.
            Egv_GDQM.Rows.Add("", "", "");
        }

        private void Ckb_Delete_Click(object sender, EventArgs e)
        {
            if (Egv_GDQM.CurrentRow != null)
            {
                Egv_GDQM.Rows.Remove(Egv_GDQM.CurrentRow);
            }
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNGDQM fNGDQM = (ConfigurationStatus.FNGDQM)pInfo;
            // Cleared first so loading replaces the rows instead of adding to them. Empty groups
            // from ';;' are dropped by RemoveEmptyEntries.
            Egv_GDQM.Rows.Clear();
            // Groups are ';'-separated and each holds "positions|trigger numbers|bet numbers".
            foreach (string group in fNGDQM.GDQMValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = group.Split('|');
                // Missing fields become empty cells and fields past the third are ignored. For
                // example, "0-4|12|345" fills all three cells, while "2" gives "2", "", "".
                Egv_GDQM.Rows.Add(fields[0], fields.Length > 1 ? fields[1] : "", fields.Length > 2 ? fields[2] : "");
            }
        }

        public ConfigurationStatus.FNGDQM GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNGDQM();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNGDQM fNGDQM = (ConfigurationStatus.FNGDQM)pInfo;
            // Commits a cell that is still being edited, so its text is read below.
            Egv_GDQM.EndEdit();
            List<string> groupList = new List<string>();
            foreach (DataGridViewRow row in Egv_GDQM.Rows)
            {
                if (GetCellText(row, 0) == "" || GetCellText(row, 1) == "" || GetCellText(row, 2) == "")
                {
                    // The group number in the message is the 1-based row.
                    pError = string.Format("第{0}组的内容不能为空！", row.Index + 1);
                    return null;
                }
                // Joined with '|' and then ';', the same separators SetControlValue splits on, so
                // the text round-trips.
                groupList.Add(GetCellText(row, 0) + "|" + GetCellText(row, 1) + "|" + GetCellText(row, 2));
            }
            if (groupList.Count == 0)
            {
                pError = "至少要添加一组号码！";
                return null;
            }
            // Any exception thrown while GDQMValue is assigned is reported as a position or number
            // input error.
            try
            {
                fNGDQM.GDQMValue = string.Join(";", groupList);
            }
            catch (Exception)
            {
                pError = "开出位置或开出号码输入错误！";
                return null;
            }
            if (!fNGDQM.CheckCount(null, ref pError))
            {
                return null;
            }
            return fNGDQM;
        }
    }
}

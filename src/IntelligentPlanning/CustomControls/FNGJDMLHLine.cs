/*
 * Edits an advanced fixed-number rotation scheme as a grid whose rows are the groups. Each row
 * carries an ID equal to its row number, the numbers bet, and the group numbers to jump to after a
 * hit and after a miss. The Add and Delete buttons keep the IDs at 1 to Count. GetControlValue
 * checks that every jump target lies in that range, builds GJDMLH items from the rows, and leaves
 * the numbers themselves to the scheme's CheckCount.
 */
using System;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the advanced fixed-number rotation scheme (FNGJDMLH): one row a group, with the
    /// numbers bet and the 1-based group to move to after a hit and after a miss.
    /// </summary>
    public class FNGJDMLHLine : FNBaseLine
    {
        private DataGridView Egv_DMLH;

        public FNGJDMLHLine()
            : base("高级定码轮换", 250)
        {
            AddControl(Pnl_Main, NewButton("添加", null, Ckb_Add_Click), 3, 5);
            AddControl(Pnl_Main, NewButton("删除", null, Ckb_Delete_Click), 90, 5);
            Egv_DMLH = AddControl(Pnl_Main, NewGrid("编号", "投注号码", "中后转至", "挂后转至"), 3, 40, 515);
            Egv_DMLH.Height = 205;
            // Read-only because the ID is always rewritten to match the row position.
            Egv_DMLH.Columns[0].ReadOnly = true;
            Egv_DMLH.Columns[0].FillWeight = 30;
            Egv_DMLH.Columns[1].FillWeight = 200;
        }

        private void Ckb_Add_Click(object sender, EventArgs e)
        {
            // With 2 rows, the new row gets ID 3, and both jump targets default to 3, its own
            // group.
            int id = Egv_DMLH.Rows.Count + 1;
            Egv_DMLH.Rows.Add(id, "", id, id);
        }

        private void Ckb_Delete_Click(object sender, EventArgs e)
        {
            if (Egv_DMLH.CurrentRow != null)
            {
                Egv_DMLH.Rows.Remove(Egv_DMLH.CurrentRow);
                // The IDs stay the row numbers, 1 to Count.
                foreach (DataGridViewRow row in Egv_DMLH.Rows)
                {
                    // Only column 0 is rewritten here; the jump targets in other rows keep the
                    // numbers already typed in them.
                    row.Cells[0].Value = row.Index + 1;
                }
            }
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNGJDMLH fNGJDMLH = (ConfigurationStatus.FNGJDMLH)pInfo;
            Egv_DMLH.Rows.Clear();
            foreach (ConfigurationStatus.GJDMLH item in fNGJDMLH.DMLHValueList)
            {
                // Rows follow the list order, and the stored ID is shown as it is.
                Egv_DMLH.Rows.Add(item.ID, item.Value, item.YesAfter, item.NoAfter);
            }
        }

        public ConfigurationStatus.FNGJDMLH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNGJDMLH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNGJDMLH fNGJDMLH = (ConfigurationStatus.FNGJDMLH)pInfo;
            Egv_DMLH.EndEdit();
            // The list is emptied before the rows are added, so it holds exactly one item per row.
            fNGJDMLH.DMLHValueList.Clear();
            int count = Egv_DMLH.Rows.Count;
            if (count == 0)
            {
                pError = "至少要添加一组号码！";
                return null;
            }
            foreach (DataGridViewRow row in Egv_DMLH.Rows)
            {
                int yesAfter;
                int noAfter;
                // Both targets must parse as integers between 1 and the row count. With 3 rows, a
                // target of "4" or "x" fails, and the message reports the range 1 to 3.
                if (!int.TryParse(GetCellText(row, 2), out yesAfter) || !int.TryParse(GetCellText(row, 3), out noAfter) || yesAfter < 1 || yesAfter > count || noAfter < 1 || noAfter > count)
                {
                    pError = string.Format("第{0}组的跳转编号只能输入1到{1}！", row.Index + 1, count);
                    return null;
                }
                // The ID is taken from the row position, not from column 0, so it is the row
                // number whatever the cell holds.
                ConfigurationStatus.GJDMLH item = new ConfigurationStatus.GJDMLH(row.Index + 1);
                item.Value = GetCellText(row, 1);
                item.YesAfter = yesAfter;
                item.NoAfter = noAfter;
                fNGJDMLH.DMLHValueList.Add(item);
            }
            // The numbers of every group are checked the way the scheme checks them before
            // betting.
            if (!fNGJDMLH.CheckCount(null, ref pError))
            {
                return null;
            }
            return fNGJDMLH;
        }
    }
}

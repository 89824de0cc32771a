using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the combined-scheme rotation (FNZHFNLT): one row a round, with its member schemes
    /// (picked with FrmInputFN), the hit counts that count as a hit, and the 1-based round to move
    /// to after a hit and after a miss.
    /// </summary>
    public class FNZHFNLTLine : FNBaseLine
    {
        private DataGridView Egv_ZHFNLT;

        public FNZHFNLTLine()
            : base("组合方案轮投", 250)
        {
            AddControl(Pnl_Main, NewButton("添加轮次", null, Ckb_AddRound_Click), 3, 5);
            AddControl(Pnl_Main, NewButton("添加方案", null, Ckb_AddFN_Click), 90, 5);
            AddControl(Pnl_Main, NewButton("删除", null, Ckb_Delete_Click), 177, 5);
            Egv_ZHFNLT = AddControl(Pnl_Main, NewGrid("编号", "方案", "中几", "中后转至", "挂后转至"), 3, 40, 515);
            Egv_ZHFNLT.Height = 205;
            Egv_ZHFNLT.Columns[0].ReadOnly = true;
            Egv_ZHFNLT.Columns[1].ReadOnly = true;
            Egv_ZHFNLT.Columns[0].FillWeight = 30;
            Egv_ZHFNLT.Columns[1].FillWeight = 200;
        }

        private void Ckb_AddRound_Click(object sender, EventArgs e)
        {
            int id = Egv_ZHFNLT.Rows.Count + 1;
            Egv_ZHFNLT.Rows.Add(id, "", "1-10", id, id);
        }

        /// <summary>
        /// Adds a scheme to the current round; schemes already in the round are not offered.
        /// </summary>
        private void Ckb_AddFN_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = Egv_ZHFNLT.CurrentRow;
            if (row == null)
            {
                return;
            }
            List<string> nameList = Class1.smethod_86(GetCellText(row, 1), ",", -1);
            FrmInputFN frmInputFN = new FrmInputFN(nameList, true);
            if (frmInputFN.ShowDialog() == DialogResult.OK)
            {
                nameList.Add(FrmInputFN.OutValue);
                row.Cells[1].Value = Class1.smethod_95(nameList, ",");
            }
        }

        private void Ckb_Delete_Click(object sender, EventArgs e)
        {
            if (Egv_ZHFNLT.CurrentRow != null)
            {
                Egv_ZHFNLT.Rows.Remove(Egv_ZHFNLT.CurrentRow);
                foreach (DataGridViewRow row in Egv_ZHFNLT.Rows)
                {
                    row.Cells[0].Value = row.Index + 1;
                }
            }
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNZHFNLT fNZHFNLT = (ConfigurationStatus.FNZHFNLT)pInfo;
            Egv_ZHFNLT.Rows.Clear();
            foreach (ConfigurationStatus.ZHFNLT item in fNZHFNLT.ZHFNLTValueList)
            {
                Egv_ZHFNLT.Rows.Add(item.ID, item.FNName, item.ZJ, item.YesAfter, item.NoAfter);
            }
        }

        public ConfigurationStatus.FNZHFNLT GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNZHFNLT();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNZHFNLT fNZHFNLT = (ConfigurationStatus.FNZHFNLT)pInfo;
            Egv_ZHFNLT.EndEdit();
            fNZHFNLT.ZHFNLTValueList.Clear();
            int count = Egv_ZHFNLT.Rows.Count;
            if (count == 0)
            {
                pError = "至少要添加一轮方案！";
                return null;
            }
            foreach (DataGridViewRow row in Egv_ZHFNLT.Rows)
            {
                if (GetCellText(row, 1) == "")
                {
                    pError = string.Format("第{0}轮至少要添加一个方案！", row.Index + 1);
                    return null;
                }
                int yesAfter;
                int noAfter;
                if (!int.TryParse(GetCellText(row, 3), out yesAfter) || !int.TryParse(GetCellText(row, 4), out noAfter) || yesAfter < 1 || yesAfter > count || noAfter < 1 || noAfter > count)
                {
                    pError = string.Format("第{0}轮的跳转编号只能输入1到{1}！", row.Index + 1, count);
                    return null;
                }
                ConfigurationStatus.ZHFNLT item = new ConfigurationStatus.ZHFNLT(row.Index + 1);
                item.FNName = GetCellText(row, 1);
                item.ZJ = GetCellText(row, 2);
                item.YesAfter = yesAfter;
                item.NoAfter = noAfter;
                fNZHFNLT.ZHFNLTValueList.Add(item);
            }
            return fNZHFNLT;
        }
    }
}

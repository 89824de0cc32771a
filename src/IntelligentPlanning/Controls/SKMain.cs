using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// 缩水 of two-position (SK_EX, 二星) or three-position (SK_SX, 三星) bets: all bets of the lottery's numbers are
    /// made, then kept only when each position is among its 定码, the bet holds a 胆码 (any one),
    /// and its sum and span are not excluded. The filters are held in a ConfigurationStatus.ShrinkData.
    /// </summary>
    public class SKMain : ToolLine
    {
        private int codeCount;

        private List<TextBox> dmTextList = new List<TextBox>();
        private TextBox Txt_Dan;
        private TextBox Txt_SumExclude;
        private TextBox Txt_SpanExclude;
        private TextBox Txt_Result;
        private Label Lbl_Count;

        protected override void OnLoad(EventArgs e)
        {
            // The inputs are built here, once the designer has given the Name that tells the kind,
            // and before the base loads their saved values.
            codeCount = (Name == "SK_EX") ? 2 : 3;
            int y = 5;
            for (int i = 0; i < codeCount; i++, y += 30)
            {
                AddLabel("第" + (i + 1) + "位定码：", 5, y);
                dmTextList.Add(Add(new TextBox { Name = "Txt_DM" + (i + 1) }, 95, y, 150));
            }
            AddLabel("胆码：", 5, y);
            Txt_Dan = Add(new TextBox { Name = "Txt_Dan" }, 95, y, 150);
            AddLabel("和值排除：", 5, y += 30);
            Txt_SumExclude = Add(new TextBox { Name = "Txt_SumExclude" }, 95, y, 150);
            AddLabel("跨度排除：", 5, y += 30);
            Txt_SpanExclude = Add(new TextBox { Name = "Txt_SpanExclude" }, 95, y, 150);
            AddButton("缩水", 5, y += 35, delegate { CountShrink(); });
            AddButton("复制", 100, y, delegate
            {
                if (Txt_Result.Text != "")
                {
                    Clipboard.SetText(Txt_Result.Text);
                }
            });
            Lbl_Count = AddLabel("共0注", 5, y + 35);
            Txt_Result = Add(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true, BackColor = System.Drawing.Color.White }, 255, 5);
            Txt_Result.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            EventHandler layout = delegate { Txt_Result.Size = new System.Drawing.Size(Math.Max(100, Width - 260), Math.Max(50, Height - 10)); };
            Resize += layout;
            layout(null, null);
            saveControlList.AddRange(dmTextList);
            saveControlList.AddRange(new Control[] { Txt_Dan, Txt_SumExclude, Txt_SpanExclude });
            base.OnLoad(e);
        }

        public ConfigurationStatus.ShrinkData GetShrinkData()
        {
            ConfigurationStatus.ShrinkData shrinkData = new ConfigurationStatus.ShrinkData();
            List<List<int>> dmList = dmTextList.ConvertAll(textBox => new ConfigurationStatus.ShrinkIntExclude(textBox.Text).RangeList);
            shrinkData.DM = new ConfigurationStatus.ShrinkDM(dmList[0], null, dmList[1], null, codeCount > 2 ? dmList[2] : new List<int>(), null, new List<int>(), null, 0, 0, false);
            shrinkData.DanExclude = new ConfigurationStatus.ShrinkIntExclude(Txt_Dan.Text);
            shrinkData.AndExclude = new ConfigurationStatus.ShrinkIntExclude(Txt_SumExclude.Text);
            shrinkData.OutExclude = new ConfigurationStatus.ShrinkIntExclude(Txt_SpanExclude.Text);
            return shrinkData;
        }

        /// <summary>
        /// The bets that pass every filter, each written as its numbers side by side.
        /// </summary>
        public static List<string> GetShrinkList(ConfigurationStatus.ShrinkData pData, int pCodeCount, int pMin, int pMax)
        {
            List<List<int>> dmList = new List<List<int>> { pData.DM.CodeList1, pData.DM.CodeList2, pData.DM.CodeList3 };
            List<string> result = new List<string>();
            List<int[]> betList = new List<int[]> { new int[0] };
            for (int i = 0; i < pCodeCount; i++)
            {
                List<int> codeList = Enumerable.Range(pMin, pMax - pMin + 1).Where(code => dmList[i].Count == 0 || dmList[i].Contains(code)).ToList();
                betList = betList.SelectMany(bet => codeList.Select(code => bet.Concat(new int[] { code }).ToArray())).ToList();
            }
            foreach (int[] bet in betList)
            {
                if (pData.DanExclude.RangeList.Count > 0 && !bet.Any(code => pData.DanExclude.RangeList.Contains(code)))
                {
                    continue;
                }
                if (pData.AndExclude.RangeList.Contains(bet.Sum()) || pData.OutExclude.RangeList.Contains(bet.Max() - bet.Min()))
                {
                    continue;
                }
                result.Add(string.Concat(bet.Select(code => (pMax > 9) ? code.ToString("00") + " " : code.ToString())).Trim());
            }
            return result;
        }

        private void CountShrink()
        {
            int min = 0;
            int max = 9;
            if (Class11.configurationStatus_0.Lottery != null && Class11.configurationStatus_0.Lottery.Max > 0)
            {
                min = Class11.configurationStatus_0.Lottery.Min;
                max = Class11.configurationStatus_0.Lottery.Max;
            }
            List<string> list = GetShrinkList(GetShrinkData(), codeCount, min, max);
            Txt_Result.Text = string.Join("\r\n", list);
            Lbl_Count.Text = "共" + list.Count + "注";
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// 号码合集/分割: each input line is a group of bets (split by spaces or commas). 合集 keeps the
    /// bets found in at least N groups; 分割 puts all the bets into lines of N bets each.
    /// </summary>
    public class HJFGMain : ToolLine
    {
        private TextBox Txt_Input;
        private NumericUpDown Nm_Value;
        private TextBox Txt_Result;

        public HJFGMain()
        {
            Txt_Input = Add(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "Txt_Input" }, 5, 5);
            Label lblValue = AddLabel("N：", 5, 0);
            Nm_Value = Add(new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 1, Name = "Nm_Value" }, 30, 0, 70);
            Button btnHJ = AddButton("合集", 105, 0, delegate { Txt_Result.Text = string.Join(" ", GetHJList(Txt_Input.Lines, Convert.ToInt32(Nm_Value.Value))); });
            Button btnFG = AddButton("分割", 200, 0, delegate { Txt_Result.Text = string.Join("\r\n", GetFGList(Txt_Input.Lines, Convert.ToInt32(Nm_Value.Value))); });
            Txt_Result = Add(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true, BackColor = System.Drawing.Color.White }, 5, 0);
            Resize += delegate
            {
                int half = Math.Max(60, (Height - 45) / 2);
                Txt_Input.Size = Txt_Result.Size = new System.Drawing.Size(Math.Max(100, Width - 10), half);
                foreach (Control control in new Control[] { Nm_Value, btnHJ, btnFG })
                {
                    control.Top = half + 10;
                }
                lblValue.Top = half + 13;
                Txt_Result.Top = half + 40;
            };
            saveControlList.AddRange(new Control[] { Txt_Input, Nm_Value });
        }

        private static List<string> SplitBets(string pLine)
        {
            return pLine.Replace(",", " ").Replace("，", " ").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// The bets found in at least pMinCount lines, in the order first seen.
        /// </summary>
        public static List<string> GetHJList(string[] pLines, int pMinCount)
        {
            Dictionary<string, int> countDic = new Dictionary<string, int>();
            foreach (string line in pLines)
            {
                foreach (string bet in SplitBets(line).Distinct())
                {
                    countDic[bet] = countDic.TryGetValue(bet, out int count) ? (count + 1) : 1;
                }
            }
            return countDic.Keys.Where(bet => countDic[bet] >= pMinCount).ToList();
        }

        public static List<string> GetFGList(string[] pLines, int pGroupSize)
        {
            List<string> betList = pLines.SelectMany(SplitBets).ToList();
            List<string> result = new List<string>();
            for (int i = 0; i < betList.Count; i += pGroupSize)
            {
                result.Add(string.Join(" ", betList.Skip(i).Take(pGroupSize)));
            }
            return result;
        }
    }
}

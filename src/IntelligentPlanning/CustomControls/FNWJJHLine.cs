using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the external-plan scheme (FNWJJH): the handle of the window whose text holds the
    /// plan, the separator line between the plan's sections, the section (play) to read and the
    /// marks left and right of the numbers. A plan can also be pasted into the editor's own box,
    /// whose handle is then used.
    /// </summary>
    public class FNWJJHLine : FNBaseLine
    {
        private const int WM_GETTEXT = 0x000D;
        private const int WM_GETTEXTLENGTH = 0x000E;

        private NumTextBox Txt_HWND;
        private TextBox Txt_Separate;
        private TextBox Txt_Play;
        private TextBox Txt_ValueLeft;
        private TextBox Txt_ValueRight;
        private RichTextBox Txt_PlanText;
        private Label Lbl_PlanValue;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, StringBuilder lParam);

        public FNWJJHLine()
            : base("外接计划", 250)
        {
            AddControl(Pnl_Main, NewLabel("窗口句柄："), 3, 8);
            Txt_HWND = AddControl(Pnl_Main, NewNumTextBox(true, "", "0"), 80, 5, 110);
            AddControl(Pnl_Main, NewLabel("分割符："), 200, 8);
            Txt_Separate = AddControl(Pnl_Main, new TextBox(), 277, 5, 110);
            AddControl(Pnl_Main, NewLabel("计划玩法："), 3, 43);
            Txt_Play = AddControl(Pnl_Main, new TextBox(), 80, 40, 110);
            AddControl(Pnl_Main, NewLabel("内容左右："), 200, 43);
            Txt_ValueLeft = AddControl(Pnl_Main, new TextBox(), 277, 40, 50);
            Txt_ValueRight = AddControl(Pnl_Main, new TextBox(), 337, 40, 50);
            AddControl(Pnl_Main, NewButton("粘贴计划", null, Ckb_UsePaste_Click), 3, 73);
            AddControl(Pnl_Main, NewButton("读取计划", null, Ckb_ReadPlan_Click), 90, 73);
            Lbl_PlanValue = AddControl(Pnl_Main, NewLabel(""), 180, 78);
            Txt_PlanText = AddControl(Pnl_Main, new RichTextBox { ScrollBars = RichTextBoxScrollBars.Vertical }, 3, 105, 515);
            Txt_PlanText.Height = 140;
        }

        /// <summary>
        /// Points the scheme at the plan text pasted into this editor.
        /// </summary>
        private void Ckb_UsePaste_Click(object sender, EventArgs e)
        {
            Txt_HWND.Text = Txt_PlanText.Handle.ToString();
        }

        private void Ckb_ReadPlan_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.WJJHInfo info = new ConfigurationStatus.WJJHInfo();
            info.HWND = Txt_HWND.Text;
            info.HWNDSeparate = Txt_Separate.Text;
            info.CSPlay = Txt_Play.Text;
            info.HWNDValueLeft = Txt_ValueLeft.Text;
            info.CSValueRight = Txt_ValueRight.Text;
            info.PlayType = Cbb_PlayType.Text;
            info.PlayName = Cbb_PlayName.Text;
            GetPlanValue(info);
            Lbl_PlanValue.Text = (info.Error != "") ? info.Error : ("计划内容：" + info.PlanValue);
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNWJJH fNWJJH = (ConfigurationStatus.FNWJJH)pInfo;
            Txt_HWND.Text = fNWJJH.HWND.ToString();
            Txt_Separate.Text = fNWJJH.HWNDSeparate;
            Txt_Play.Text = fNWJJH.HWNDPlay;
            Txt_ValueLeft.Text = fNWJJH.HWNDValueLeft;
            Txt_ValueRight.Text = fNWJJH.HWNDValueRight;
        }

        public ConfigurationStatus.FNWJJH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNWJJH();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNWJJH fNWJJH = (ConfigurationStatus.FNWJJH)pInfo;
            long hwnd;
            if (!long.TryParse(Txt_HWND.Text.Trim(), out hwnd) || hwnd == 0)
            {
                pError = "请输入外接计划的窗口句柄！";
                Txt_HWND.Focus();
                return null;
            }
            fNWJJH.HWND = new IntPtr(hwnd);
            fNWJJH.HWNDSeparate = Txt_Separate.Text;
            fNWJJH.HWNDPlay = Txt_Play.Text.Trim();
            fNWJJH.HWNDValueLeft = Txt_ValueLeft.Text;
            fNWJJH.HWNDValueRight = Txt_ValueRight.Text;
            if (fNWJJH.HWNDValueLeft == "" || fNWJJH.HWNDValueRight == "")
            {
                pError = "请输入计划内容左右的标记！";
                Txt_ValueLeft.Focus();
                return null;
            }
            return fNWJJH;
        }

        /// <summary>
        /// The text of the window: a window of this program is read through Windows Forms, any
        /// other through WM_GETTEXT. Where user32 is not there (Mono off Windows), only this
        /// program's windows can be read.
        /// </summary>
        private static string GetWindowText(IntPtr pHWND, ref string pError)
        {
            Control control = Control.FromHandle(pHWND);
            if (control != null)
            {
                // The plan is read from the betting threads too.
                return control.InvokeRequired ? (string)control.Invoke(new Func<string>(() => control.Text)) : control.Text;
            }
            try
            {
                int length = SendMessage(pHWND, WM_GETTEXTLENGTH, IntPtr.Zero, IntPtr.Zero).ToInt32();
                StringBuilder text = new StringBuilder(length + 1);
                SendMessage(pHWND, WM_GETTEXT, new IntPtr(length + 1), text);
                return text.ToString();
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                pError = "无法读取该窗口的内容！";
                return "";
            }
        }

        /// <summary>
        /// Reads the plan window of pInfo.HWND into PlanRawText, picks the section of CSPlay (a
        /// section starts after a line made only of the separator), and in it the line holding the
        /// value marks: the line marked 等待 if there is one, else the last. PlanValue is the text
        /// between the marks, SelectedLineLeft/Right the text around them. SectionMatchType is
        /// "exact" (section title holds CSPlay), "fallback" (section holds the play name
        /// somewhere), "none" (no section) or "n/a" (no CSPlay given).
        /// </summary>
        public static void GetPlanValue(ConfigurationStatus.WJJHInfo pInfo)
        {
            pInfo.Error = "";
            pInfo.PlanValue = "";
            pInfo.SelectedLineLeft = "";
            pInfo.SelectedLineRight = "";
            long hwnd;
            if (!long.TryParse(pInfo.HWND, out hwnd) || hwnd == 0)
            {
                pInfo.Error = "窗口句柄错误！";
                return;
            }
            string pError = "";
            pInfo.PlanRawText = GetWindowText(new IntPtr(hwnd), ref pError);
            if (pError != "")
            {
                pInfo.Error = pError;
                return;
            }
            List<List<string>> sectionList = new List<List<string>> { new List<string>() };
            string separate = (pInfo.HWNDSeparate ?? "").Trim();
            foreach (string line in pInfo.PlanRawText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string text = line.Trim();
                if (separate != "" && text != "" && text.Trim(separate.ToCharArray()) == "")
                {
                    sectionList.Add(new List<string>());
                }
                else if (text != "")
                {
                    sectionList[sectionList.Count - 1].Add(line);
                }
            }
            List<string> section = null;
            if ((pInfo.CSPlay ?? "") == "")
            {
                pInfo.SectionMatchType = "n/a";
                section = new List<string>();
                sectionList.ForEach(section.AddRange);
            }
            else
            {
                section = sectionList.Find((List<string> t) => t.Count > 0 && t[0].Contains(pInfo.CSPlay));
                pInfo.SectionMatchType = "exact";
                if (section == null)
                {
                    section = sectionList.Find((List<string> t) => t.Exists((string x) => x.Contains(pInfo.CSPlayName)));
                    pInfo.SectionMatchType = (section == null) ? "none" : "fallback";
                }
            }
            if (section == null)
            {
                pInfo.Error = "找不到该玩法的计划！";
                return;
            }
            string left = pInfo.HWNDValueLeft ?? "";
            string right = pInfo.CSValueRight ?? "";
            string selected = null;
            foreach (string line in section)
            {
                int leftIndex = line.IndexOf(left);
                if (leftIndex >= 0 && line.IndexOf(right, leftIndex + left.Length) >= 0)
                {
                    if (selected == null || !selected.Contains("等待"))
                    {
                        selected = line;
                    }
                }
            }
            if (selected == null)
            {
                pInfo.Error = "计划中没有找到投注内容！";
                return;
            }
            int valueBegin = selected.IndexOf(left) + left.Length;
            int valueEnd = selected.IndexOf(right, valueBegin);
            pInfo.SelectedLineLeft = selected.Substring(0, valueBegin - left.Length);
            pInfo.PlanValue = selected.Substring(valueBegin, valueEnd - valueBegin).Trim();
            pInfo.SelectedLineRight = selected.Substring(valueEnd + right.Length);
        }
    }
}

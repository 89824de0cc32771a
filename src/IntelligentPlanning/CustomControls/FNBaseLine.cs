using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IntelligentPlanning.Properties;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// The settings every scheme kind shares (play, unit, multiplier plan, monitoring, change rule,
    /// jumps, stops and bet time), laid out the way FNJKKMTMLine lays them out. Each FN*Line
    /// editor puts its own fields into Pnl_Main and calls SetBaseValue / GetBaseValue.
    /// </summary>
    public class FNBaseLine : UserControl
    {
        private IContainer components;

        protected Label Lbl_Name;
        protected ComboBox Cbb_PlayType;
        protected ComboBox Cbb_PlayName;
        protected ComboBox Cbb_Unit;
        protected Label Lbl_RXZJ;
        protected NumTextBox Txt_RXZJ;
        protected Panel Pnl_Main;
        private List<CheckBox> positionCheckBoxList;
        private RadioButton Rdb_BTPlan;
        private TextBox Txt_BTPlan;
        private CheckBox Ckb_BTCount;
        private RadioButton Rdb_BTFN;
        private ComboBox Cbb_BTFN;
        private CheckBox Ckb_BTFN;
        private CheckBox Ckb_BetsJK;
        private TextBox Txt_BetsJK;
        private CheckBox Ckb_EditJK;
        private Label Lbl_BetsJKMode;
        private ComboBox Cbb_BetsJKMode;
        private CheckBox Ckb_More;
        private Label Lbl_MoreHint;
        private Panel Pnl_More;
        private ComboBox Cbb_Mode;
        private Label Lbl_ModeExpect;
        private NumericUpDown Nm_ModeExpect;
        private ComboBox Cbb_FBType;
        private RadioButton Rdb_CodeType1;
        private RadioButton Rdb_CodeType2;
        private CheckBox Ckb_YLHT;
        private NumTextBox Txt_YLHT;
        private NumericUpDown Nm_YLHT;
        private CheckBox Ckb_KSHT;
        private NumTextBox Txt_KSHT;
        private NumericUpDown Nm_KSHT;
        private CheckBox Ckb_YLStopBets;
        private NumTextBox Txt_YLStopBets;
        private CheckBox Ckb_KSStopBets;
        private NumTextBox Txt_KSStopBets;
        private Label Lbl_MNBets;
        private CheckBox Ckb_MN1;
        private NumTextBox Txt_MN1;
        private CheckBox Ckb_MN2;
        private NumTextBox Txt_MN2;
        private CheckBox Ckb_MN3;
        private NumTextBox Txt_MN3;
        private CheckBox Ckb_MN4;
        private NumTextBox Txt_MN4;
        private BetsTimeLine BT_Time;
        private ErrorProvider errorProvider_0;

        private bool isMoreVisible = false;

        private bool isLoaded = false;

        public string Hint
        {
            get
            {
                return Lbl_Name.Text;
            }
            set
            {
                Lbl_Name.Text = value;
            }
        }

        public string Play
        {
            get
            {
                return Cbb_PlayType.Text + Cbb_PlayName.Text;
            }
        }

        public ConfigurationStatus.PlayBase PlayInfo
        {
            get
            {
                return Class1.smethod_289(Cbb_PlayType.Text, Cbb_PlayName.Text);
            }
        }

        /// <summary>
        /// pName is the caption; pMainHeight is the height the kind's own fields need in Pnl_Main.
        /// </summary>
        protected FNBaseLine(string pName, int pMainHeight)
        {
            InitializeComponent(pName, pMainHeight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected static T AddControl<T>(Control pParent, T pControl, int pX, int pY, int pWidth = 0) where T : Control
        {
            pControl.Location = new Point(pX, pY);
            if (pWidth > 0)
            {
                pControl.Width = pWidth;
            }
            else if (!(pControl is CheckBox && ((CheckBox)(Control)pControl).Appearance == Appearance.Button))
            {
                pControl.AutoSize = true;
            }
            pParent.Controls.Add(pControl);
            return pControl;
        }

        protected static Label NewLabel(string pText)
        {
            return new Label { Text = pText };
        }

        protected static CheckBox NewCheckBox(string pText)
        {
            return new CheckBox { Text = pText, UseVisualStyleBackColor = true };
        }

        protected static ComboBox NewComboBox(params string[] pItems)
        {
            ComboBox comboBox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true
            };
            comboBox.Items.AddRange(pItems);
            return comboBox;
        }

        protected static NumTextBox NewNumTextBox(bool pIsIntNum, string pSkipChar, string pText)
        {
            return new NumTextBox { IsIntNum = pIsIntNum, SkipChar = pSkipChar, Text = pText };
        }

        /// <summary>
        /// A flat check box used as a button, like Ckb_BTCount in the other editors.
        /// </summary>
        protected static CheckBox NewButton(string pText, Image pImage, EventHandler pClick)
        {
            CheckBox checkBox = new CheckBox
            {
                Appearance = Appearance.Button,
                AutoCheck = false,
                FlatStyle = FlatStyle.Flat,
                Image = pImage,
                ImageAlign = ContentAlignment.MiddleLeft,
                Size = new Size(80, 25),
                Text = pText,
                TextAlign = ContentAlignment.MiddleRight,
                TextImageRelation = TextImageRelation.ImageAboveText,
                UseVisualStyleBackColor = true
            };
            checkBox.FlatAppearance.BorderSize = 0;
            checkBox.Click += pClick;
            return checkBox;
        }

        /// <summary>
        /// A grid of text columns (a check column where the header starts with "*"), for the kinds
        /// that edit a list of rows.
        /// </summary>
        protected static DataGridView NewGrid(params string[] pHeaders)
        {
            DataGridView dataGridView = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window
            };
            foreach (string header in pHeaders)
            {
                DataGridViewColumn column = header.StartsWith("*") ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.HeaderText = header.TrimStart('*');
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView.Columns.Add(column);
            }
            return dataGridView;
        }

        protected static string GetCellText(DataGridViewRow pRow, int pIndex)
        {
            object value = pRow.Cells[pIndex].Value;
            return (value == null) ? "" : value.ToString().Trim();
        }

        private void InitializeComponent(string pName, int pMainHeight)
        {
            components = new Container();
            errorProvider_0 = new ErrorProvider(components);
            errorProvider_0.ContainerControl = this;
            SuspendLayout();

            Lbl_Name = AddControl(this, NewLabel(pName), 3, 7);
            AddControl(this, NewLabel("玩法类型："), 3, 38);
            Cbb_PlayType = AddControl(this, NewComboBox(), 80, 35, 110);
            Cbb_PlayType.SelectedIndexChanged += Cbb_PlayType_SelectedIndexChanged;
            AddControl(this, NewLabel("玩法名称："), 200, 38);
            Cbb_PlayName = AddControl(this, NewComboBox(), 277, 35, 110);
            Cbb_PlayName.SelectedIndexChanged += Cbb_PlayName_SelectedIndexChanged;
            AddControl(this, NewLabel("金额模式："), 3, 73);
            // The item order 圆,角,分,厘 follows SCUnitType; the index is cast both ways.
            Cbb_Unit = AddControl(this, NewComboBox("圆", "角", "分", "厘"), 80, 70, 110);
            Lbl_RXZJ = AddControl(this, NewLabel("中几=中："), 200, 73);
            Txt_RXZJ = AddControl(this, NewNumTextBox(true, ",-", "1-10"), 277, 70, 110);
            Lbl_RXZJ.Visible = Txt_RXZJ.Visible = false;
            positionCheckBoxList = new List<CheckBox>();
            string[] positionNames = new string[] { "万", "千", "百", "十", "个" };
            for (int i = 0; i < positionNames.Length; i++)
            {
                CheckBox checkBox = AddControl(this, NewCheckBox(positionNames[i]), 3 + 50 * i, 103);
                checkBox.Visible = false;
                positionCheckBoxList.Add(checkBox);
            }

            Pnl_Main = AddControl(this, new Panel(), 0, 133, 525);
            Pnl_Main.Height = pMainHeight;
            int y = 133 + pMainHeight + 5;

            Rdb_BTPlan = AddControl(this, new RadioButton { Text = "直线倍投：", Checked = true }, 3, y + 3);
            Rdb_BTPlan.CheckedChanged += Rdb_BTFN_CheckedChanged;
            Txt_BTPlan = AddControl(this, new TextBox { Text = "1,2,3" }, 110, y, 300);
            Ckb_BTCount = AddControl(this, NewButton("计算倍投", Resources.MathCount, Ckb_BTCount_Click), 420, y);
            Rdb_BTFN = AddControl(this, new RadioButton { Text = "高级倍投：" }, 3, y + 38);
            Rdb_BTFN.CheckedChanged += Rdb_BTFN_CheckedChanged;
            Cbb_BTFN = AddControl(this, NewComboBox(), 110, y + 35, 150);
            Cbb_BTFN.Enabled = false;
            Ckb_BTFN = AddControl(this, NewButton("方案设置", Resources.PlanEdit, Ckb_BTFN_Click), 270, y + 35);
            Ckb_BTFN.Enabled = false;
            y += 70;

            Ckb_BetsJK = AddControl(this, NewCheckBox("投注监控"), 3, y + 3);
            Ckb_BetsJK.CheckedChanged += Ckb_BetsJK_CheckedChanged;
            Txt_BetsJK = AddControl(this, new TextBox { Enabled = false }, 110, y, 150);
            Ckb_EditJK = AddControl(this, NewButton("快速输入", Resources.EditHot, Ckb_EditJK_Click), 270, y);
            Lbl_BetsJKMode = AddControl(this, NewLabel("监控模式："), 355, y + 3);
            Lbl_BetsJKMode.Enabled = false;
            Cbb_BetsJKMode = AddControl(this, NewComboBox("一直监控", "仅开始监控"), 430, y, 90);
            Cbb_BetsJKMode.Enabled = false;
            y += 35;

            Ckb_More = AddControl(this, NewButton("更多设置", Resources.WindowDown, Ckb_More_Click), 3, y);
            Ckb_More.Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold);
            Lbl_MoreHint = AddControl(this, NewLabel("【设置更多参数请点击】"), 90, y + 3);
            Lbl_MoreHint.Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold);
            y += 30;

            Pnl_More = AddControl(this, new Panel { Visible = false }, 0, y, 525);
            AddControl(Pnl_More, NewLabel("换号规则："), 3, 8);
            Cbb_Mode = AddControl(Pnl_More, NewComboBox("每期换号", "挂后换号", "中后换号", "连挂N期换号", "连中N期换号", "累计挂N期换号", "累计中N期换号", "中后或挂N期换号", "挂后或中N期换号", "从不换号", "期期滚"), 80, 5, 140);
            Cbb_Mode.SelectedIndexChanged += Cbb_Mode_SelectedIndexChanged;
            Nm_ModeExpect = AddControl(Pnl_More, new NumericUpDown { Value = 2 }, 230, 5, 60);
            Lbl_ModeExpect = AddControl(Pnl_More, NewLabel("期"), 295, 8);
            AddControl(Pnl_More, NewLabel("翻倍方式："), 3, 43);
            Cbb_FBType = AddControl(Pnl_More, NewComboBox("挂翻倍", "中翻倍"), 80, 40, 140);
            AddControl(Pnl_More, NewLabel("投注号码："), 230, 43);
            Panel pnl_CodeType = AddControl(Pnl_More, new Panel(), 310, 38, 130);
            pnl_CodeType.Height = 28;
            Rdb_CodeType1 = AddControl(pnl_CodeType, new RadioButton { Text = "正集", Checked = true }, 3, 2, 60);
            Rdb_CodeType2 = AddControl(pnl_CodeType, new RadioButton { Text = "反集" }, 63, 2, 60);
            Ckb_YLHT = AddControl(Pnl_More, NewCheckBox("盈利跳转"), 3, 77);
            Ckb_YLHT.CheckedChanged += Ckb_YLHT_CheckedChanged;
            Txt_YLHT = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 100, 75, 60);
            Nm_YLHT = AddControl(Pnl_More, new NumericUpDown { Value = 1 }, 165, 75, 50);
            Ckb_KSHT = AddControl(Pnl_More, NewCheckBox("亏损跳转"), 265, 77);
            Ckb_KSHT.CheckedChanged += Ckb_KSHT_CheckedChanged;
            Txt_KSHT = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 362, 75, 60);
            Nm_KSHT = AddControl(Pnl_More, new NumericUpDown { Value = 1 }, 427, 75, 50);
            Txt_YLHT.Enabled = Nm_YLHT.Enabled = Txt_KSHT.Enabled = Nm_KSHT.Enabled = false;
            Ckb_YLStopBets = AddControl(Pnl_More, NewCheckBox("盈利大于停止"), 3, 112);
            Ckb_YLStopBets.CheckedChanged += Ckb_YLStopBets_CheckedChanged;
            Txt_YLStopBets = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 130, 110, 60);
            Ckb_KSStopBets = AddControl(Pnl_More, NewCheckBox("亏损大于停止"), 265, 112);
            Ckb_KSStopBets.CheckedChanged += Ckb_KSStopBets_CheckedChanged;
            Txt_KSStopBets = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 392, 110, 60);
            Txt_YLStopBets.Enabled = Txt_KSStopBets.Enabled = false;
            Lbl_MNBets = AddControl(Pnl_More, NewLabel("循环切换："), 3, 147);
            Ckb_MN1 = AddControl(Pnl_More, NewCheckBox("模拟投注输"), 80, 147);
            Txt_MN1 = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 180, 145, 60);
            Ckb_MN2 = AddControl(Pnl_More, NewCheckBox("真实投注赢"), 265, 147);
            Txt_MN2 = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 362, 145, 60);
            Ckb_MN3 = AddControl(Pnl_More, NewCheckBox("模拟投注赢"), 80, 177);
            Txt_MN3 = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 180, 175, 60);
            Ckb_MN4 = AddControl(Pnl_More, NewCheckBox("真实投注输"), 265, 177);
            Txt_MN4 = AddControl(Pnl_More, NewNumTextBox(false, "", "50000"), 362, 175, 60);
            Txt_MN1.Enabled = Txt_MN2.Enabled = Txt_MN3.Enabled = Txt_MN4.Enabled = false;
            Ckb_MN1.CheckedChanged += Ckb_MN_CheckedChanged;
            Ckb_MN2.CheckedChanged += Ckb_MN_CheckedChanged;
            Ckb_MN3.CheckedChanged += Ckb_MN_CheckedChanged;
            Ckb_MN4.CheckedChanged += Ckb_MN_CheckedChanged;
            BT_Time = AddControl(Pnl_More, new BetsTimeLine(), 1, 210, 520);
            BT_Time.Height = 35;
            Pnl_More.Height = 250;

            AutoScroll = true;
            Font = new Font("Microsoft YaHei", 9f);
            Size = new Size(525, y + 255);
            Load += FNBaseLine_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private void FNBaseLine_Load(object sender, EventArgs e)
        {
            if (!isLoaded)
            {
                // Scaled by font here, once the kind's own rows are in Pnl_Main with the shared ones.
                AutoScaleDimensions = new SizeF(9f, 20f);
                AutoScaleMode = AutoScaleMode.Font;
                Class1.smethod_382(new List<Label> { Lbl_Name });
                Ckb_More.ForeColor = Class11.GetForeColor();
                Lbl_MoreHint.ForeColor = Class11.smethod_4();
                Class1.smethod_142(errorProvider_0, Ckb_BetsJK, "当方案历史中挂情况满足设定条件时开始投注（0表示挂，1表示中），例如设置000就表示连挂3期后开始投注。");
                Class1.smethod_375(new List<CheckBox> { Ckb_EditJK, Ckb_BTCount, Ckb_BTFN, Ckb_More });
                Class1.smethod_413(Cbb_Unit, Cbb_Mode);
                Lbl_MNBets.Visible = Ckb_MN1.Visible = Txt_MN1.Visible = Ckb_MN2.Visible = Txt_MN2.Visible = Ckb_MN3.Visible = Txt_MN3.Visible = Ckb_MN4.Visible = Txt_MN4.Visible = !Class11.scaccountData_0.Configuration.IsHideMNBets;
                isLoaded = true;
            }
        }

        /// <summary>
        /// The play types offered; the kinds that only work on some plays narrow this.
        /// </summary>
        protected virtual List<string> GetPlayTypeList()
        {
            return Class1.smethod_187(Class11.dictionary_14);
        }

        /// <summary>
        /// Fills the shared controls from pInfo. The play type is set before the play name, since
        /// changing the type refills the name list.
        /// </summary>
        protected void SetBaseValue(ConfigurationStatus.FNBase pInfo)
        {
            Class1.smethod_386(Cbb_PlayType, GetPlayTypeList());
            Class1.smethod_386(Cbb_BTFN, Class11.list_7);
            Class1.smethod_385(Cbb_PlayType, pInfo.PlayType);
            Class1.smethod_385(Cbb_PlayName, pInfo.PlayName);
            if (Class1.ShouldLockUnitToYuan())
            {
                pInfo.Unit = ConfigurationStatus.SCUnitType.Yuan;
            }
            Cbb_Unit.SelectedIndex = (int)pInfo.Unit;
            Class1.LockUnitToYuanIfJNDPC28(Cbb_Unit);
            Ckb_BetsJK.Checked = pInfo.BetsJKSelect;
            Txt_BetsJK.Text = pInfo.string_3;
            Cbb_BetsJKMode.SelectedIndex = (int)pInfo.jkmode_0;
            Txt_RXZJ.Text = pInfo.RXZJ;
            SetPositionList(pInfo.RXWZList);
            Cbb_Mode.SelectedIndex = (int)pInfo.Mode;
            Nm_ModeExpect.Value = pInfo.ModeExpect;
            Cbb_FBType.SelectedIndex = (int)pInfo.FBInfo;
            Rdb_CodeType1.Checked = pInfo.IsBetsZJ;
            Rdb_CodeType2.Checked = !pInfo.IsBetsZJ;
            Rdb_BTPlan.Checked = pInfo.BTType == ConfigurationStatus.SCTimesType.Plan;
            Rdb_BTFN.Checked = pInfo.BTType == ConfigurationStatus.SCTimesType.FN;
            Txt_BTPlan.Text = Class1.smethod_95(pInfo.list_0, ",");
            Class1.smethod_385(Cbb_BTFN, pInfo.BTFNName);
            isMoreVisible = pInfo.VisibleMore;
            // MN1/MN3 hold the simulated switch and MN2/MN4 the real one, as in FNJKKMTMLine.
            Ckb_MN1.Checked = pInfo.ZSBetsSelect1;
            Ckb_MN3.Checked = pInfo.ZSBetsSelect2;
            Ckb_MN2.Checked = pInfo.MNBetsSelect1;
            Ckb_MN4.Checked = pInfo.MNBetsSelect2;
            Txt_MN1.Text = pInfo.ZSBetsMoney1;
            Txt_MN3.Text = pInfo.ZSBetsMoney2;
            Txt_MN2.Text = pInfo.MNBetsMoney1;
            Txt_MN4.Text = pInfo.MNBetsMoney2;
            Ckb_YLHT.Checked = pInfo.bool_0;
            Ckb_KSHT.Checked = pInfo.bool_1;
            Txt_YLHT.Text = pInfo.string_4;
            Txt_KSHT.Text = pInfo.string_5;
            Nm_YLHT.Value = pInfo.YLHTID;
            Nm_KSHT.Value = pInfo.KSHTID;
            Ckb_YLStopBets.Checked = pInfo.YLStopSelect;
            Ckb_KSStopBets.Checked = pInfo.KSStopSelect;
            Txt_YLStopBets.Text = pInfo.string_6;
            Txt_KSStopBets.Text = pInfo.string_7;
            BT_Time.SetControlValue(pInfo);
            RefreshMoreVisible();
        }

        /// <summary>
        /// Reads the shared controls into pInfo (BT_Time may hand back its own object, so pInfo is
        /// passed by ref). Returns false with pError set on the first bad value.
        /// </summary>
        protected bool GetBaseValue(ref ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            BT_Time.GetControlValue(ref pInfo);
            pInfo.PlayType = Cbb_PlayType.Text;
            pInfo.PlayName = Cbb_PlayName.Text;
            pInfo.Unit = (ConfigurationStatus.SCUnitType)Cbb_Unit.SelectedIndex;
            pInfo.BetsJKSelect = Ckb_BetsJK.Checked;
            pInfo.string_3 = Txt_BetsJK.Text;
            if (pInfo.BetsJKSelect && pInfo.string_3 == "")
            {
                pError = "至少要输入一个监控形态！";
                Txt_BetsJK.Focus();
                return false;
            }
            if (!Class1.smethod_107(pInfo.string_3, "01"))
            {
                pError = "监控形态只能输入0或1！";
                Txt_BetsJK.Focus();
                return false;
            }
            pInfo.jkmode_0 = (ConfigurationStatus.JKMode)Cbb_BetsJKMode.SelectedIndex;
            pInfo.RXZJ = Txt_RXZJ.Text;
            pInfo.RXWZList = GetPositionList();
            if (Class1.smethod_261(Play) && pInfo.RXWZList.Count < PlayInfo.IndexList.Count)
            {
                pError = string.Format("【{0}】至少要选择{1}个位置！", Play, PlayInfo.IndexList.Count);
                return false;
            }
            pInfo.Mode = (ConfigurationStatus.SchemeMode)Cbb_Mode.SelectedIndex;
            pInfo.ModeExpect = Convert.ToInt32(Nm_ModeExpect.Value);
            pInfo.FBInfo = (ConfigurationStatus.FBType)Cbb_FBType.SelectedIndex;
            pInfo.IsBetsZJ = Rdb_CodeType1.Checked;
            pInfo.BTType = Rdb_BTPlan.Checked ? ConfigurationStatus.SCTimesType.Plan : ConfigurationStatus.SCTimesType.FN;
            pInfo.list_0 = Class1.smethod_86(Txt_BTPlan.Text.Replace("，", ","), ",", -1);
            if (Rdb_BTPlan.Checked && pInfo.list_0.Count == 0)
            {
                pError = "至少要输入一个直线倍投！";
                Txt_BTPlan.Focus();
                return false;
            }
            foreach (string item in pInfo.list_0)
            {
                if (!Class1.smethod_281(item, ref pError))
                {
                    Txt_BTPlan.SelectAll();
                    Txt_BTPlan.Focus();
                    return false;
                }
            }
            pInfo.BTFNName = Cbb_BTFN.Text;
            pInfo.VisibleMore = isMoreVisible;
            pInfo.ZSBetsSelect1 = Ckb_MN1.Checked;
            pInfo.ZSBetsSelect2 = Ckb_MN3.Checked;
            pInfo.MNBetsSelect1 = Ckb_MN2.Checked;
            pInfo.MNBetsSelect2 = Ckb_MN4.Checked;
            pInfo.ZSBetsMoney1 = Txt_MN1.Text;
            pInfo.ZSBetsMoney2 = Txt_MN3.Text;
            pInfo.MNBetsMoney1 = Txt_MN2.Text;
            pInfo.MNBetsMoney2 = Txt_MN4.Text;
            pInfo.bool_0 = Ckb_YLHT.Checked;
            pInfo.bool_1 = Ckb_KSHT.Checked;
            pInfo.string_4 = Txt_YLHT.Text;
            pInfo.string_5 = Txt_KSHT.Text;
            pInfo.YLHTID = Convert.ToInt32(Nm_YLHT.Value);
            pInfo.KSHTID = Convert.ToInt32(Nm_KSHT.Value);
            pInfo.YLStopSelect = Ckb_YLStopBets.Checked;
            pInfo.KSStopSelect = Ckb_KSStopBets.Checked;
            pInfo.string_6 = Txt_YLStopBets.Text;
            pInfo.string_7 = Txt_KSStopBets.Text;
            return true;
        }

        public void SetBTPlanValue(string pValue)
        {
            Txt_BTPlan.Text = pValue;
            Txt_BTPlan.SelectAll();
            Txt_BTPlan.Focus();
        }

        private void SetPositionList(List<int> pValueList)
        {
            if (!Class1.smethod_261(Play) || pValueList == null)
            {
                return;
            }
            foreach (CheckBox checkBox in positionCheckBoxList)
            {
                checkBox.Checked = pValueList.Contains(Class11.getDictionary_1()[checkBox.Text]);
            }
        }

        private List<int> GetPositionList()
        {
            if (!Class1.smethod_261(Play))
            {
                return null;
            }
            List<int> list = new List<int>();
            foreach (CheckBox checkBox in positionCheckBoxList)
            {
                if (checkBox.Checked)
                {
                    list.Add(Class11.getDictionary_1()[checkBox.Text]);
                }
            }
            return list;
        }

        private void Cbb_PlayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = Cbb_PlayType.Text;
            Class1.smethod_386(Cbb_PlayName, Class1.smethod_288(text));
            Cbb_PlayName.SelectedIndex = 0;
            Lbl_RXZJ.Visible = Txt_RXZJ.Visible = Class1.smethod_260(text);
        }

        private void Cbb_PlayName_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isRX = Class1.smethod_261(Play);
            for (int i = 0; i < positionCheckBoxList.Count; i++)
            {
                positionCheckBoxList[i].Visible = isRX;
                if (isRX)
                {
                    // The last N boxes are ticked, N being the positions the play needs.
                    positionCheckBoxList[i].Checked = 4 - i < PlayInfo.IndexList.Count;
                }
            }
            if (Class11.ptbase_0.IsSupportTenThousand(Class11.configurationStatus_0.Lottery.Type, Play))
            {
                positionCheckBoxList[0].Enabled = true;
            }
            else
            {
                positionCheckBoxList[0].Checked = false;
                positionCheckBoxList[0].Enabled = false;
            }
            OnPlayChanged();
        }

        /// <summary>
        /// Called after the play changes, for kinds whose own fields depend on the play.
        /// </summary>
        protected virtual void OnPlayChanged()
        {
        }

        private void Cbb_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Nm_ModeExpect.Visible = Lbl_ModeExpect.Visible = Cbb_Mode.Text.Contains("N");
        }

        private void Rdb_BTFN_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BTPlan.Enabled = Ckb_BTCount.Enabled = Rdb_BTPlan.Checked;
            Cbb_BTFN.Enabled = Ckb_BTFN.Enabled = Rdb_BTFN.Checked;
        }

        private void Ckb_BetsJK_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BetsJK.Enabled = Lbl_BetsJKMode.Enabled = Cbb_BetsJKMode.Enabled = Ckb_BetsJK.Checked;
        }

        private void Ckb_YLHT_CheckedChanged(object sender, EventArgs e)
        {
            Txt_YLHT.Enabled = Nm_YLHT.Enabled = Ckb_YLHT.Checked;
        }

        private void Ckb_KSHT_CheckedChanged(object sender, EventArgs e)
        {
            Txt_KSHT.Enabled = Nm_KSHT.Enabled = Ckb_KSHT.Checked;
        }

        private void Ckb_YLStopBets_CheckedChanged(object sender, EventArgs e)
        {
            Txt_YLStopBets.Enabled = Ckb_YLStopBets.Checked;
        }

        private void Ckb_KSStopBets_CheckedChanged(object sender, EventArgs e)
        {
            Txt_KSStopBets.Enabled = Ckb_KSStopBets.Checked;
        }

        private void Ckb_MN_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN1.Enabled = Ckb_MN1.Checked;
            Txt_MN2.Enabled = Ckb_MN2.Checked;
            Txt_MN3.Enabled = Ckb_MN3.Checked;
            Txt_MN4.Enabled = Ckb_MN4.Checked;
        }

        private void Ckb_EditJK_Click(object sender, EventArgs e)
        {
            FrmInputJK frmInputJK = new FrmInputJK();
            if (frmInputJK.ShowDialog() == DialogResult.OK)
            {
                Txt_BetsJK.Text = FrmInputJK.OutValue;
            }
        }

        private void Ckb_More_Click(object sender, EventArgs e)
        {
            isMoreVisible = !isMoreVisible;
            RefreshMoreVisible();
        }

        private void RefreshMoreVisible()
        {
            Ckb_More.Image = isMoreVisible ? Resources.WindowUp : Resources.WindowDown;
            Lbl_MoreHint.Visible = !isMoreVisible;
            Pnl_More.Visible = isMoreVisible;
        }

        private void Ckb_BTCount_Click(object sender, EventArgs e)
        {
            ((AutoBetsWindow)Class0.form_0).method_39(Txt_BTPlan.Text);
        }

        private void Ckb_BTFN_Click(object sender, EventArgs e)
        {
            ((AutoBetsWindow)Class0.form_0).QHBTFN(Cbb_BTFN.Text);
        }
    }
}

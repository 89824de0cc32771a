/*
 * Defines a WinForms control that edits one scheme: a play to watch with its draw values, a play
 * to bet with its bet numbers, the money unit, a multiplier plan and a foldable panel of further
 * options. SetControlValue fills the controls from an FNBase that it casts to FNJKKMTM.
 * GetControlValue reads them back into a new FNJKKMTM; if a check fails, it returns null with
 * pError set and the focus on the offending input. The event handlers keep dependent inputs
 * enabled or visible to match their check boxes and the chosen play, and they recount the bets
 * whenever the bet text or a position box changes. SetControlInfoByReg must run before
 * SaveControlInfoByReg, because it sets the registry path that the save uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IntelligentPlanning.Properties;

namespace IntelligentPlanning.CustomControls
{
	public class FNJKKMTMLine : UserControl
	{
        private IContainer components;

        private Label Lbl_Name;
        private TextBox Txt_BTPlan;
        private Label Lbl_FBType;
        private Label Lbl_Mode;
        private ComboBox Cbb_Mode;
        private ComboBox Cbb_FBType;
        private Label Lbl_MNBets;
        private NumTextBox Txt_MN4;
        private CheckBox Ckb_MN4;
        private NumTextBox Txt_MN3;
        private CheckBox Ckb_MN3;
        private NumTextBox Txt_MN2;
        private CheckBox Ckb_MN2;
        private NumTextBox Txt_MN1;
        private CheckBox Ckb_MN1;
        private NumTextBox Txt_YLStopBets;
        private Label Lbl_StopBets;
        private CheckBox Ckb_YLStopBets;
        private CheckBox Ckb_KSStopBets;
        private NumTextBox Txt_KSStopBets;
        private RadioButton Rdb_CodeType2;
        private RadioButton Rdb_CodeType1;
        private Label Lbl_CodeType;
        private RadioButton Rdb_BTPlan;
        private Panel Pnl_CodeType;
        private Panel Pnl_Times;
        private RadioButton Rdb_BTFN;
        private ComboBox Cbb_BTFN;
        private ComboBox Cbb_PlayName;
        private ComboBox Cbb_PlayType;
        private Label Lbl_PlayType;
        private Label Lbl_PlayName;
        private ComboBox Cbb_Unit;
        private Label Lbl_Unit;
        private Panel Pnl_More;
        private Label Lbl_MoreHint;
        private Label Lbl_ModeExpect;
        private NumericUpDown Nm_ModeExpect;
        private CheckBox Ckb_BetsJK;
        private TextBox Txt_BetsJK;
        /// <summary>
        /// Carries the hover hint that the Load handler attaches to Ckb_BetsJK.
        /// </summary>
        private ErrorProvider errorProvider_0;
        /// <summary>
        /// Carries the lottery-group tip that SetControlValue attaches to Lbl_JKValue.
        /// </summary>
        private ErrorProvider errorProvider_1;
        private Label Ckb_BetsJKMode;
        private ComboBox Cbb_BetsJKMode;
        private BetsTimeLine BT_Time;
        private Panel Pnl_MainInfo;
        private NumericUpDown Nm_KSHT;
        private Label Lbl_KSHT;
        private NumTextBox Txt_KSHT;
        private CheckBox Ckb_KSHT;
        private NumericUpDown Nm_YLHT;
        private Label Lbl_YLHT;
        private Label Lbl_YKHT;
        private NumTextBox Txt_YLHT;
        private CheckBox Ckb_YLHT;
        private Panel Pnl_RX;
        private CheckBox Ckb_WZ5;
        private CheckBox Ckb_WZ4;
        private CheckBox Ckb_WZ3;
        private CheckBox Ckb_WZ2;
        private Label Lbl_RXZJ;
        private NumTextBox Txt_RXZJ;
        private CheckBox Ckb_WZ1;
        private CheckBox Ckb_EditJK;
        private CheckBox Ckb_More;
        private CheckBox Ckb_BTCount;
        private CheckBox Ckb_BTFN;
        private TabControl Tab_Main;
        private TabPage Tap_JKValue;
        private Panel Pnl_JKValue;
        private TabPage Tap_BetsValue;
        private Panel Pnl_BetsValue;
        private RichTextBox Txt_BetsValue;
        private Label Lbl_BetsValueCount;
        private Label Lbl_BetsValue;
        private RichTextBox Txt_JKValue;
        private Label Lbl_JKValueCount;
        private Label Lbl_JKValue;
        private ComboBox Cbb_JKPlayName;
        private ComboBox Cbb_JKPlayType;
        private Label Lbl_JKPlayType;
        private Label Lbl_JKPlayName;
        private ErrorProvider errorProvider1;

        /// <summary>
        /// Stays null until the first Load, which builds it from the name and count labels and
        /// passes it to Class1.smethod_382.
        /// </summary>
        public List<Label> LabelList = null;

        public List<Button> ButtonList = null;

        /// <summary>
        /// Built by SetControlInfoByReg as the scenario path plus this control's Name.
        /// SaveControlInfoByReg writes to whatever path is held here.
        /// </summary>
        private string regConfigPath = "";

        private List<Control> saveControlList = null;

        private List<Control> saveOptionList = null;

        /// <summary>
        /// Holds only Pnl_More. RefreshMoreVisible sets each entry's visibility to isMoreVisible.
        /// </summary>
        private List<Control> moreControlList = null;

        /// <summary>
        /// Ordered from the 万 box to the 个 box, so index 0 is the leftmost position. The selection
        /// loop and both position-list methods depend on this order.
        /// </summary>
        private List<CheckBox> positionCheckBoxList = null;

        /// <summary>
        /// Controls whether the extra settings panel is expanded. SetControlValue restores it from
        /// the scheme, the More button flips it, and GetControlValue saves it back.
        /// </summary>
        private bool isMoreVisible = false;

        /// <summary>
        /// Makes the Load handler's setup run only once, even if Load is raised again.
        /// </summary>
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

        /// <summary>
        /// Joins the type and name texts into one key, which is used for the position-play checks,
        /// the ten-thousand check and error messages.
        /// </summary>
        public string Play
        {
            get
            {
                string text = Cbb_PlayType.Text;
                string text2 = Cbb_PlayName.Text;
                return text + text2;
            }
        }

        /// <summary>
        /// Looked up again from the current combo texts on every read, so it always matches the
        /// selected bet play.
        /// </summary>
        public ConfigurationStatus.PlayBase PlayInfo
        {
            get
            {
                string text = Cbb_PlayType.Text;
                string pPlay = Cbb_PlayName.Text;
                return IntelligentPlanning.Class1.smethod_289(text, pPlay);
            }
        }

        public string JKPlay
        {
            get
            {
                string text = Cbb_JKPlayType.Text;
                string text2 = Cbb_JKPlayName.Text;
                return text + text2;
            }
        }

        /// <summary>
        /// Does the same lookup as PlayInfo, but for the monitored play combos.
        /// </summary>
        public ConfigurationStatus.PlayBase PlayBase_0
        {
            get
            {
                string text = Cbb_JKPlayType.Text;
                string pPlay = Cbb_JKPlayName.Text;
                return IntelligentPlanning.Class1.smethod_289(text, pPlay);
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because the lists below take references to controls
        /// that it creates.
        /// </summary>
        public FNJKKMTMLine()
        {
            InitializeComponent();
            saveControlList = new List<Control>();

            saveOptionList = new List<Control>();

            moreControlList = new List<Control>
            {
                Pnl_More
            };

            positionCheckBoxList = new List<CheckBox>
            {
                Ckb_WZ1,
                Ckb_WZ2,
                Ckb_WZ3,
                Ckb_WZ4,
                Ckb_WZ5
            };
        }

        /// <summary>
        /// The ErrorProviders are created with components as their container, so disposing
        /// components also releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Pnl_More starts hidden and the amount and jump inputs start disabled,
        /// matching their unchecked boxes. The button-style check boxes have AutoCheck off and act
        /// only through their Click handlers. Both multiplier radio buttons share
        /// Rdb_BTFN_CheckedChanged, and the five position boxes share Ckb_WZ1_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FNJKKMTMLine));
            Lbl_Name = new Label();
            Txt_BTPlan = new TextBox();
            Lbl_FBType = new Label();
            Lbl_Mode = new Label();
            Cbb_Mode = new ComboBox();
            Cbb_FBType = new ComboBox();
            Lbl_MNBets = new Label();
            Txt_MN4 = new NumTextBox();
            Ckb_MN4 = new CheckBox();
            Txt_MN3 = new NumTextBox();
            Ckb_MN3 = new CheckBox();
            Txt_MN2 = new NumTextBox();
            Ckb_MN2 = new CheckBox();
            Txt_MN1 = new NumTextBox();
            Ckb_MN1 = new CheckBox();
            Txt_YLStopBets = new NumTextBox();
            Lbl_StopBets = new Label();
            Ckb_YLStopBets = new CheckBox();
            Ckb_KSStopBets = new CheckBox();
            Txt_KSStopBets = new NumTextBox();
            Rdb_CodeType2 = new RadioButton();
            Rdb_CodeType1 = new RadioButton();
            Lbl_CodeType = new Label();
            Rdb_BTPlan = new RadioButton();
            Pnl_CodeType = new Panel();
            Pnl_Times = new Panel();
            Ckb_BTCount = new CheckBox();
            Ckb_BTFN = new CheckBox();
            Cbb_BTFN = new ComboBox();
            Rdb_BTFN = new RadioButton();
            Cbb_PlayName = new ComboBox();
            Cbb_PlayType = new ComboBox();
            Lbl_PlayType = new Label();
            Lbl_PlayName = new Label();
            Cbb_Unit = new ComboBox();
            Lbl_Unit = new Label();
            Pnl_More = new Panel();
            Nm_KSHT = new NumericUpDown();
            Lbl_KSHT = new Label();
            Txt_KSHT = new NumTextBox();
            Ckb_KSHT = new CheckBox();
            Nm_YLHT = new NumericUpDown();
            Lbl_YLHT = new Label();
            Lbl_YKHT = new Label();
            Txt_YLHT = new NumTextBox();
            Ckb_YLHT = new CheckBox();
            BT_Time = new BetsTimeLine();
            Lbl_ModeExpect = new Label();
            Nm_ModeExpect = new NumericUpDown();
            Lbl_MoreHint = new Label();
            Ckb_BetsJK = new CheckBox();
            Txt_BetsJK = new TextBox();
            errorProvider_0 = new ErrorProvider(components);
            errorProvider_1 = new ErrorProvider(components);
            Ckb_BetsJKMode = new Label();
            Cbb_BetsJKMode = new ComboBox();
            Pnl_MainInfo = new Panel();
            Tab_Main = new TabControl();
            Tap_JKValue = new TabPage();
            Pnl_JKValue = new Panel();
            Txt_JKValue = new RichTextBox();
            Lbl_JKValueCount = new Label();
            Lbl_JKValue = new Label();
            Cbb_JKPlayName = new ComboBox();
            Cbb_JKPlayType = new ComboBox();
            Lbl_JKPlayType = new Label();
            Lbl_JKPlayName = new Label();
            Tap_BetsValue = new TabPage();
            Pnl_BetsValue = new Panel();
            Txt_BetsValue = new RichTextBox();
            Lbl_BetsValueCount = new Label();
            Lbl_BetsValue = new Label();
            Pnl_RX = new Panel();
            Ckb_WZ5 = new CheckBox();
            Ckb_WZ4 = new CheckBox();
            Ckb_WZ3 = new CheckBox();
            Ckb_WZ2 = new CheckBox();
            Lbl_RXZJ = new Label();
            Txt_RXZJ = new NumTextBox();
            Ckb_WZ1 = new CheckBox();
            Ckb_EditJK = new CheckBox();
            Ckb_More = new CheckBox();
            errorProvider1 = new ErrorProvider(components);
            Pnl_CodeType.SuspendLayout();
            Pnl_Times.SuspendLayout();
            Pnl_More.SuspendLayout();
            ((ISupportInitialize)Nm_KSHT).BeginInit();
            ((ISupportInitialize)Nm_YLHT).BeginInit();
            ((ISupportInitialize)Nm_ModeExpect).BeginInit();
            ((ISupportInitialize)errorProvider_0).BeginInit();
            ((ISupportInitialize)errorProvider_1).BeginInit();
            Pnl_MainInfo.SuspendLayout();
            Tab_Main.SuspendLayout();
            Tap_JKValue.SuspendLayout();
            Pnl_JKValue.SuspendLayout();
            Tap_BetsValue.SuspendLayout();
            Pnl_BetsValue.SuspendLayout();
            Pnl_RX.SuspendLayout();
            ((ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();

            Lbl_Name.AutoSize = true;
            Lbl_Name.Location = new Point(3, 7);
            Lbl_Name.Name = "Lbl_Name";
            Lbl_Name.Size = new Size(99, 20);
            Lbl_Name.TabIndex = 0;
            Lbl_Name.Text = "监控开某投某";

            Txt_BTPlan.Location = new Point(93, 5);
            Txt_BTPlan.Multiline = true;
            Txt_BTPlan.Name = "Txt_BTPlan";
            Txt_BTPlan.ScrollBars = ScrollBars.Vertical;
            Txt_BTPlan.Size = new Size(233, 75);
            Txt_BTPlan.TabIndex = 26;
            Txt_BTPlan.Text = "1,2,3";

            Lbl_FBType.AutoSize = true;
            Lbl_FBType.Location = new Point(3, 43);
            Lbl_FBType.Name = "Lbl_FBType";
            Lbl_FBType.Size = new Size(84, 20);
            Lbl_FBType.TabIndex = 30;
            Lbl_FBType.Text = "翻倍方式：";

            Lbl_Mode.AutoSize = true;
            Lbl_Mode.Location = new Point(3, 8);
            Lbl_Mode.Name = "Lbl_Mode";
            Lbl_Mode.Size = new Size(84, 20);
            Lbl_Mode.TabIndex = 204;
            Lbl_Mode.Text = "换号规则：";

            Cbb_Mode.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_Mode.FormattingEnabled = true;
            Cbb_Mode.Items.AddRange(new object[]
            {
                "每期换号",
                "挂后换号",
                "中后换号",
                "连挂N期换号",
                "连中N期换号",
                "累计挂N期换号",
                "累计中N期换号",
                "中后或挂N期换号",
                "挂后或中N期换号",
                "从不换号",
                "期期滚"
            });
            Cbb_Mode.Location = new Point(77, 5);
            Cbb_Mode.Name = "Cbb_Mode";
            Cbb_Mode.Size = new Size(120, 28);
            Cbb_Mode.TabIndex = 246;
            Cbb_Mode.SelectedIndexChanged += Cbb_Mode_SelectedIndexChanged;

            Cbb_FBType.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_FBType.FormattingEnabled = true;
            Cbb_FBType.Items.AddRange(new object[]
            {
                "挂翻倍",
                "中翻倍"
            });
            Cbb_FBType.Location = new Point(77, 40);
            Cbb_FBType.Name = "Cbb_FBType";
            Cbb_FBType.Size = new Size(120, 28);
            Cbb_FBType.TabIndex = 247;

            Lbl_MNBets.AutoSize = true;
            Lbl_MNBets.Location = new Point(161, 195);
            Lbl_MNBets.Name = "Lbl_MNBets";
            Lbl_MNBets.Size = new Size(69, 20);
            Lbl_MNBets.TabIndex = 257;
            Lbl_MNBets.Text = "循环切换";

            Txt_MN4.Enabled = false;
            Txt_MN4.IsIntNum = false;
            Txt_MN4.Location = new Point(313, 203);
            Txt_MN4.Name = "Txt_MN4";
            Txt_MN4.Size = new Size(60, 27);
            Txt_MN4.SkipChar = "";
            Txt_MN4.TabIndex = 256;
            Txt_MN4.Text = "50000";

            Ckb_MN4.AutoSize = true;
            Ckb_MN4.Location = new Point(222, 205);
            Ckb_MN4.Name = "Ckb_MN4";
            Ckb_MN4.Size = new Size(106, 24);
            Ckb_MN4.TabIndex = 255;
            Ckb_MN4.Text = "真实投注输";
            Ckb_MN4.UseVisualStyleBackColor = true;
            Ckb_MN4.CheckedChanged += Ckb_MN4_CheckedChanged;

            Txt_MN3.Enabled = false;
            Txt_MN3.IsIntNum = false;
            Txt_MN3.Location = new Point(97, 203);
            Txt_MN3.Name = "Txt_MN3";
            Txt_MN3.Size = new Size(60, 27);
            Txt_MN3.SkipChar = "";
            Txt_MN3.TabIndex = 254;
            Txt_MN3.Text = "50000";

            Ckb_MN3.AutoSize = true;
            Ckb_MN3.Location = new Point(6, 205);
            Ckb_MN3.Name = "Ckb_MN3";
            Ckb_MN3.Size = new Size(106, 24);
            Ckb_MN3.TabIndex = 253;
            Ckb_MN3.Text = "模拟投注赢";
            Ckb_MN3.UseVisualStyleBackColor = true;
            Ckb_MN3.CheckedChanged += Ckb_MN3_CheckedChanged;

            Txt_MN2.Enabled = false;
            Txt_MN2.IsIntNum = false;
            Txt_MN2.Location = new Point(313, 178);
            Txt_MN2.Name = "Txt_MN2";
            Txt_MN2.Size = new Size(60, 27);
            Txt_MN2.SkipChar = "";
            Txt_MN2.TabIndex = 252;
            Txt_MN2.Text = "50000";

            Ckb_MN2.AutoSize = true;
            Ckb_MN2.Location = new Point(222, 180);
            Ckb_MN2.Name = "Ckb_MN2";
            Ckb_MN2.Size = new Size(106, 24);
            Ckb_MN2.TabIndex = 251;
            Ckb_MN2.Text = "真实投注赢";
            Ckb_MN2.UseVisualStyleBackColor = true;
            Ckb_MN2.CheckedChanged += Ckb_MN2_CheckedChanged;

            Txt_MN1.Enabled = false;
            Txt_MN1.IsIntNum = false;
            Txt_MN1.Location = new Point(97, 178);
            Txt_MN1.Name = "Txt_MN1";
            Txt_MN1.Size = new Size(60, 27);
            Txt_MN1.SkipChar = "";
            Txt_MN1.TabIndex = 250;
            Txt_MN1.Text = "50000";

            Ckb_MN1.AutoSize = true;
            Ckb_MN1.Location = new Point(6, 180);
            Ckb_MN1.Name = "Ckb_MN1";
            Ckb_MN1.Size = new Size(106, 24);
            Ckb_MN1.TabIndex = 249;
            Ckb_MN1.Text = "模拟投注输";
            Ckb_MN1.UseVisualStyleBackColor = true;
            Ckb_MN1.CheckedChanged += Ckb_MN1_CheckedChanged;

            Txt_YLStopBets.Enabled = false;
            Txt_YLStopBets.IsIntNum = false;
            Txt_YLStopBets.Location = new Point(155, 146);
            Txt_YLStopBets.Name = "Txt_YLStopBets";
            Txt_YLStopBets.Size = new Size(60, 27);
            Txt_YLStopBets.SkipChar = "";
            Txt_YLStopBets.TabIndex = 287;
            Txt_YLStopBets.Text = "50000";

            Lbl_StopBets.AutoSize = true;
            Lbl_StopBets.Location = new Point(3, 148);
            Lbl_StopBets.Name = "Lbl_StopBets";
            Lbl_StopBets.Size = new Size(84, 20);
            Lbl_StopBets.TabIndex = 284;
            Lbl_StopBets.Text = "止损盈亏：";

            Ckb_YLStopBets.AutoSize = true;
            Ckb_YLStopBets.Location = new Point(75, 147);
            Ckb_YLStopBets.Name = "Ckb_YLStopBets";
            Ckb_YLStopBets.Size = new Size(91, 24);
            Ckb_YLStopBets.TabIndex = 293;
            Ckb_YLStopBets.Text = "盈利大于";
            Ckb_YLStopBets.UseVisualStyleBackColor = true;
            Ckb_YLStopBets.CheckedChanged += Ckb_YLStopBets_CheckedChanged;

            Ckb_KSStopBets.AutoSize = true;
            Ckb_KSStopBets.Location = new Point(226, 147);
            Ckb_KSStopBets.Name = "Ckb_KSStopBets";
            Ckb_KSStopBets.Size = new Size(91, 24);
            Ckb_KSStopBets.TabIndex = 295;
            Ckb_KSStopBets.Text = "亏损大于";
            Ckb_KSStopBets.UseVisualStyleBackColor = true;
            Ckb_KSStopBets.CheckedChanged += Ckb_KSStopBets_CheckedChanged;

            Txt_KSStopBets.Enabled = false;
            Txt_KSStopBets.IsIntNum = false;
            Txt_KSStopBets.Location = new Point(306, 146);
            Txt_KSStopBets.Name = "Txt_KSStopBets";
            Txt_KSStopBets.Size = new Size(60, 27);
            Txt_KSStopBets.SkipChar = "";
            Txt_KSStopBets.TabIndex = 294;
            Txt_KSStopBets.Text = "50000";

            Rdb_CodeType2.AutoSize = true;
            Rdb_CodeType2.Location = new Point(63, 2);
            Rdb_CodeType2.Name = "Rdb_CodeType2";
            Rdb_CodeType2.Size = new Size(60, 24);
            Rdb_CodeType2.TabIndex = 297;
            Rdb_CodeType2.Text = "反集";
            Rdb_CodeType2.UseVisualStyleBackColor = true;

            Rdb_CodeType1.AutoSize = true;
            Rdb_CodeType1.Checked = true;
            Rdb_CodeType1.Location = new Point(3, 2);
            Rdb_CodeType1.Name = "Rdb_CodeType1";
            Rdb_CodeType1.Size = new Size(60, 24);
            Rdb_CodeType1.TabIndex = 296;
            Rdb_CodeType1.TabStop = true;
            Rdb_CodeType1.Text = "正集";
            Rdb_CodeType1.UseVisualStyleBackColor = true;

            Lbl_CodeType.AutoSize = true;
            Lbl_CodeType.Location = new Point(3, 78);
            Lbl_CodeType.Name = "Lbl_CodeType";
            Lbl_CodeType.Size = new Size(84, 20);
            Lbl_CodeType.TabIndex = 298;
            Lbl_CodeType.Text = "投注号码：";

            Rdb_BTPlan.AutoSize = true;
            Rdb_BTPlan.Checked = true;
            Rdb_BTPlan.Location = new Point(3, 6);
            Rdb_BTPlan.Name = "Rdb_BTPlan";
            Rdb_BTPlan.Size = new Size(105, 24);
            Rdb_BTPlan.TabIndex = 299;
            Rdb_BTPlan.TabStop = true;
            Rdb_BTPlan.Text = "直线倍投：";
            Rdb_BTPlan.UseVisualStyleBackColor = true;
            Rdb_BTPlan.CheckedChanged += Rdb_BTFN_CheckedChanged;

            Pnl_CodeType.Controls.Add(Rdb_CodeType1);
            Pnl_CodeType.Controls.Add(Rdb_CodeType2);
            Pnl_CodeType.Location = new Point(72, 74);
            Pnl_CodeType.Name = "Pnl_CodeType";
            Pnl_CodeType.Size = new Size(123, 27);
            Pnl_CodeType.TabIndex = 300;

            Pnl_Times.Controls.Add(Ckb_BTCount);
            Pnl_Times.Controls.Add(Ckb_BTFN);
            Pnl_Times.Controls.Add(Cbb_BTFN);
            Pnl_Times.Controls.Add(Rdb_BTFN);
            Pnl_Times.Controls.Add(Rdb_BTPlan);
            Pnl_Times.Controls.Add(Txt_BTPlan);
            Pnl_Times.Location = new Point(0, 294);
            Pnl_Times.Name = "Pnl_Times";
            Pnl_Times.Size = new Size(525, 85);
            Pnl_Times.TabIndex = 301;

            Ckb_BTCount.Appearance = Appearance.Button;
            Ckb_BTCount.AutoCheck = false;
            Ckb_BTCount.FlatAppearance.BorderSize = 0;
            Ckb_BTCount.FlatStyle = FlatStyle.Flat;
            Ckb_BTCount.Image = Resources.MathCount;
            Ckb_BTCount.ImageAlign = ContentAlignment.MiddleLeft;
            Ckb_BTCount.Location = new Point(3, 33);
            Ckb_BTCount.Name = "Ckb_BTCount";
            Ckb_BTCount.Size = new Size(80, 25);
            Ckb_BTCount.TabIndex = 345;
            Ckb_BTCount.Text = "计算倍投";
            Ckb_BTCount.TextAlign = ContentAlignment.MiddleRight;
            Ckb_BTCount.TextImageRelation = TextImageRelation.ImageAboveText;
            Ckb_BTCount.UseVisualStyleBackColor = true;
            Ckb_BTCount.Click += Ckb_BTCount_Click;

            Ckb_BTFN.Appearance = Appearance.Button;
            Ckb_BTFN.AutoCheck = false;
            Ckb_BTFN.FlatAppearance.BorderSize = 0;
            Ckb_BTFN.FlatStyle = FlatStyle.Flat;
            Ckb_BTFN.Image = Resources.PlanEdit;
            Ckb_BTFN.ImageAlign = ContentAlignment.MiddleLeft;
            Ckb_BTFN.Location = new Point(332, 33);
            Ckb_BTFN.Name = "Ckb_BTFN";
            Ckb_BTFN.Size = new Size(80, 25);
            Ckb_BTFN.TabIndex = 344;
            Ckb_BTFN.Text = "方案设置";
            Ckb_BTFN.TextAlign = ContentAlignment.MiddleRight;
            Ckb_BTFN.TextImageRelation = TextImageRelation.ImageAboveText;
            Ckb_BTFN.UseVisualStyleBackColor = true;
            Ckb_BTFN.Click += Ckb_BTFN_Click;

            Cbb_BTFN.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_BTFN.Enabled = false;
            Cbb_BTFN.FormattingEnabled = true;
            Cbb_BTFN.Location = new Point(423, 5);
            Cbb_BTFN.Name = "Cbb_BTFN";
            Cbb_BTFN.Size = new Size(95, 28);
            Cbb_BTFN.TabIndex = 301;

            Rdb_BTFN.AutoSize = true;
            Rdb_BTFN.Location = new Point(332, 6);
            Rdb_BTFN.Name = "Rdb_BTFN";
            Rdb_BTFN.Size = new Size(105, 24);
            Rdb_BTFN.TabIndex = 300;
            Rdb_BTFN.Text = "高级倍投：";
            Rdb_BTFN.UseVisualStyleBackColor = true;
            Rdb_BTFN.CheckedChanged += Rdb_BTFN_CheckedChanged;

            Cbb_PlayName.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_PlayName.FormattingEnabled = true;
            Cbb_PlayName.Location = new Point(406, 62);
            Cbb_PlayName.Name = "Cbb_PlayName";
            Cbb_PlayName.Size = new Size(110, 28);
            Cbb_PlayName.TabIndex = 305;
            Cbb_PlayName.SelectedIndexChanged += Cbb_PlayName_SelectedIndexChanged;

            Cbb_PlayType.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_PlayType.FormattingEnabled = true;
            Cbb_PlayType.Location = new Point(406, 27);
            Cbb_PlayType.Name = "Cbb_PlayType";
            Cbb_PlayType.Size = new Size(110, 28);
            Cbb_PlayType.TabIndex = 304;
            Cbb_PlayType.SelectedIndexChanged += Cbb_PlayType_SelectedIndexChanged;

            Lbl_PlayType.AutoSize = true;
            Lbl_PlayType.Location = new Point(332, 30);
            Lbl_PlayType.Name = "Lbl_PlayType";
            Lbl_PlayType.Size = new Size(84, 20);
            Lbl_PlayType.TabIndex = 303;
            Lbl_PlayType.Text = "玩法类型：";

            Lbl_PlayName.AutoSize = true;
            Lbl_PlayName.Location = new Point(332, 65);
            Lbl_PlayName.Name = "Lbl_PlayName";
            Lbl_PlayName.Size = new Size(84, 20);
            Lbl_PlayName.TabIndex = 302;
            Lbl_PlayName.Text = "玩法名称：";

            Cbb_Unit.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_Unit.FormattingEnabled = true;
            Cbb_Unit.Items.AddRange(new object[]
            {
                "圆",
                "角",
                "分",
                "厘"
            });
            Cbb_Unit.Location = new Point(406, 97);
            Cbb_Unit.Name = "Cbb_Unit";
            Cbb_Unit.Size = new Size(110, 28);
            Cbb_Unit.TabIndex = 307;

            Lbl_Unit.AutoSize = true;
            Lbl_Unit.Location = new Point(332, 100);
            Lbl_Unit.Name = "Lbl_Unit";
            Lbl_Unit.Size = new Size(84, 20);
            Lbl_Unit.TabIndex = 306;
            Lbl_Unit.Text = "金额模式：";

            Pnl_More.Controls.Add(Nm_KSHT);
            Pnl_More.Controls.Add(Lbl_KSHT);
            Pnl_More.Controls.Add(Txt_KSHT);
            Pnl_More.Controls.Add(Ckb_KSHT);
            Pnl_More.Controls.Add(Nm_YLHT);
            Pnl_More.Controls.Add(Lbl_YLHT);
            Pnl_More.Controls.Add(Lbl_YKHT);
            Pnl_More.Controls.Add(Txt_YLHT);
            Pnl_More.Controls.Add(Ckb_YLHT);
            Pnl_More.Controls.Add(BT_Time);
            Pnl_More.Controls.Add(Lbl_ModeExpect);
            Pnl_More.Controls.Add(Nm_ModeExpect);
            Pnl_More.Controls.Add(Ckb_MN1);
            Pnl_More.Controls.Add(Txt_MN1);
            Pnl_More.Controls.Add(Ckb_MN2);
            Pnl_More.Controls.Add(Txt_MN2);
            Pnl_More.Controls.Add(Ckb_MN3);
            Pnl_More.Controls.Add(Txt_MN3);
            Pnl_More.Controls.Add(Ckb_MN4);
            Pnl_More.Controls.Add(Txt_MN4);
            Pnl_More.Controls.Add(Lbl_MNBets);
            Pnl_More.Controls.Add(Ckb_KSStopBets);
            Pnl_More.Controls.Add(Lbl_StopBets);
            Pnl_More.Controls.Add(Pnl_CodeType);
            Pnl_More.Controls.Add(Txt_KSStopBets);
            Pnl_More.Controls.Add(Lbl_CodeType);
            Pnl_More.Controls.Add(Txt_YLStopBets);
            Pnl_More.Controls.Add(Ckb_YLStopBets);
            Pnl_More.Controls.Add(Lbl_Mode);
            Pnl_More.Controls.Add(Cbb_Mode);
            Pnl_More.Controls.Add(Lbl_FBType);
            Pnl_More.Controls.Add(Cbb_FBType);
            Pnl_More.Location = new Point(0, 417);
            Pnl_More.Name = "Pnl_More";
            Pnl_More.Size = new Size(525, 265);
            Pnl_More.TabIndex = 309;
            Pnl_More.Visible = false;

            Nm_KSHT.Enabled = false;
            Nm_KSHT.Location = new Point(457, 113);
            Nm_KSHT.Name = "Nm_KSHT";
            Nm_KSHT.Size = new Size(50, 27);
            Nm_KSHT.TabIndex = 336;
            Nm_KSHT.Value = new decimal(new int[] { 1, 0, 0, 0 });

            Lbl_KSHT.AutoSize = true;
            Lbl_KSHT.Enabled = false;
            Lbl_KSHT.Location = new Point(409, 115);
            Lbl_KSHT.Name = "Lbl_KSHT";
            Lbl_KSHT.Size = new Size(54, 20);
            Lbl_KSHT.TabIndex = 335;
            Lbl_KSHT.Text = "跳局数";

            Txt_KSHT.Enabled = false;
            Txt_KSHT.IsIntNum = false;
            Txt_KSHT.Location = new Point(355, 112);
            Txt_KSHT.Name = "Txt_KSHT";
            Txt_KSHT.Size = new Size(50, 27);
            Txt_KSHT.SkipChar = "";
            Txt_KSHT.TabIndex = 333;
            Txt_KSHT.Text = "50000";

            Ckb_KSHT.AutoSize = true;
            Ckb_KSHT.Location = new Point(300, 113);
            Ckb_KSHT.Name = "Ckb_KSHT";
            Ckb_KSHT.Size = new Size(61, 24);
            Ckb_KSHT.TabIndex = 334;
            Ckb_KSHT.Text = "亏损";
            Ckb_KSHT.UseVisualStyleBackColor = true;
            Ckb_KSHT.CheckedChanged += Ckb_KSHT_CheckedChanged;

            Nm_YLHT.Enabled = false;
            Nm_YLHT.Location = new Point(232, 112);
            Nm_YLHT.Name = "Nm_YLHT";
            Nm_YLHT.Size = new Size(50, 27);
            Nm_YLHT.TabIndex = 332;
            Nm_YLHT.Value = new decimal(new int[] { 1, 0, 0, 0 });

            Lbl_YLHT.AutoSize = true;
            Lbl_YLHT.Enabled = false;
            Lbl_YLHT.Location = new Point(184, 114);
            Lbl_YLHT.Name = "Lbl_YLHT";
            Lbl_YLHT.Size = new Size(54, 20);
            Lbl_YLHT.TabIndex = 331;
            Lbl_YLHT.Text = "跳局数";

            Lbl_YKHT.AutoSize = true;
            Lbl_YKHT.Location = new Point(3, 113);
            Lbl_YKHT.Name = "Lbl_YKHT";
            Lbl_YKHT.Size = new Size(84, 20);
            Lbl_YKHT.TabIndex = 328;
            Lbl_YKHT.Text = "盈亏跳转：";

            Txt_YLHT.Enabled = false;
            Txt_YLHT.IsIntNum = false;
            Txt_YLHT.Location = new Point(130, 111);
            Txt_YLHT.Name = "Txt_YLHT";
            Txt_YLHT.Size = new Size(50, 27);
            Txt_YLHT.SkipChar = "";
            Txt_YLHT.TabIndex = 329;
            Txt_YLHT.Text = "50000";

            Ckb_YLHT.AutoSize = true;
            Ckb_YLHT.Location = new Point(75, 112);
            Ckb_YLHT.Name = "Ckb_YLHT";
            Ckb_YLHT.Size = new Size(61, 24);
            Ckb_YLHT.TabIndex = 330;
            Ckb_YLHT.Text = "盈利";
            Ckb_YLHT.UseVisualStyleBackColor = true;
            Ckb_YLHT.CheckedChanged += Ckb_YLHT_CheckedChanged;

            BT_Time.Font = new Font("Microsoft YaHei", 9f);
            BT_Time.Location = new Point(1, 228);
            BT_Time.Margin = new Padding(3, 4, 3, 4);
            BT_Time.Name = "BT_Time";
            BT_Time.Size = new Size(520, 35);
            BT_Time.TabIndex = 316;

            Lbl_ModeExpect.AutoSize = true;
            Lbl_ModeExpect.Location = new Point(267, 9);
            Lbl_ModeExpect.Name = "Lbl_ModeExpect";
            Lbl_ModeExpect.Size = new Size(24, 20);
            Lbl_ModeExpect.TabIndex = 315;
            Lbl_ModeExpect.Text = "期";

            Nm_ModeExpect.Location = new Point(203, 6);
            Nm_ModeExpect.Name = "Nm_ModeExpect";
            Nm_ModeExpect.Size = new Size(60, 27);
            Nm_ModeExpect.TabIndex = 314;
            Nm_ModeExpect.Value = new decimal(new int[] { 2, 0, 0, 0 });

            Lbl_MoreHint.AutoSize = true;
            Lbl_MoreHint.Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold);
            Lbl_MoreHint.Location = new Point(88, 389);
            Lbl_MoreHint.Name = "Lbl_MoreHint";
            Lbl_MoreHint.Size = new Size(174, 19);
            Lbl_MoreHint.TabIndex = 314;
            Lbl_MoreHint.Text = "【设置更多参数请点击】\r\n";

            Ckb_BetsJK.AutoSize = true;
            Ckb_BetsJK.Location = new Point(334, 132);
            Ckb_BetsJK.Name = "Ckb_BetsJK";
            Ckb_BetsJK.Size = new Size(91, 24);
            Ckb_BetsJK.TabIndex = 315;
            Ckb_BetsJK.Text = "投注监控";
            Ckb_BetsJK.UseVisualStyleBackColor = true;
            Ckb_BetsJK.CheckedChanged += Ckb_BetsJK_CheckedChanged;

            Txt_BetsJK.Enabled = false;
            Txt_BetsJK.Location = new Point(334, 158);
            Txt_BetsJK.Name = "Txt_BetsJK";
            Txt_BetsJK.Size = new Size(182, 27);
            Txt_BetsJK.TabIndex = 316;

            errorProvider_0.ContainerControl = this;
            errorProvider_0.Icon = (Icon)resources.GetObject("errorProvider_0.Icon");

            errorProvider_1.ContainerControl = this;
            errorProvider_1.Icon = (Icon)resources.GetObject("errorProvider_1.Icon");

            Ckb_BetsJKMode.AutoSize = true;
            Ckb_BetsJKMode.Enabled = false;
            Ckb_BetsJKMode.Location = new Point(332, 192);
            Ckb_BetsJKMode.Name = "Ckb_BetsJKMode";
            Ckb_BetsJKMode.Size = new Size(84, 20);
            Ckb_BetsJKMode.TabIndex = 317;
            Ckb_BetsJKMode.Text = "监控模式：";

            Cbb_BetsJKMode.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_BetsJKMode.Enabled = false;
            Cbb_BetsJKMode.FormattingEnabled = true;
            Cbb_BetsJKMode.Items.AddRange(new object[]
            {
                "一直监控",
                "仅开始监控"
            });
            Cbb_BetsJKMode.Location = new Point(406, 189);
            Cbb_BetsJKMode.Name = "Cbb_BetsJKMode";
            Cbb_BetsJKMode.Size = new Size(110, 28);
            Cbb_BetsJKMode.TabIndex = 318;

            Pnl_MainInfo.BorderStyle = BorderStyle.FixedSingle;
            Pnl_MainInfo.Controls.Add(Tab_Main);
            Pnl_MainInfo.Location = new Point(6, 30);
            Pnl_MainInfo.Name = "Pnl_MainInfo";
            Pnl_MainInfo.Size = new Size(320, 258);
            Pnl_MainInfo.TabIndex = 329;

            Tab_Main.Controls.Add(Tap_JKValue);
            Tab_Main.Controls.Add(Tap_BetsValue);
            Tab_Main.Dock = DockStyle.Fill;
            Tab_Main.Location = new Point(0, 0);
            Tab_Main.Name = "Tab_Main";
            Tab_Main.SelectedIndex = 0;
            Tab_Main.Size = new Size(318, 256);
            Tab_Main.TabIndex = 329;

            Tap_JKValue.BackColor = SystemColors.Control;
            Tap_JKValue.Controls.Add(Pnl_JKValue);
            Tap_JKValue.Location = new Point(4, 29);
            Tap_JKValue.Name = "Tap_JKValue";
            Tap_JKValue.Padding = new Padding(3);
            Tap_JKValue.Size = new Size(310, 223);
            Tap_JKValue.TabIndex = 0;
            Tap_JKValue.Text = "开出号码";

            Pnl_JKValue.Controls.Add(Txt_JKValue);
            Pnl_JKValue.Controls.Add(Lbl_JKValueCount);
            Pnl_JKValue.Controls.Add(Lbl_JKValue);
            Pnl_JKValue.Controls.Add(Cbb_JKPlayName);
            Pnl_JKValue.Controls.Add(Cbb_JKPlayType);
            Pnl_JKValue.Controls.Add(Lbl_JKPlayType);
            Pnl_JKValue.Controls.Add(Lbl_JKPlayName);
            Pnl_JKValue.Dock = DockStyle.Fill;
            Pnl_JKValue.Location = new Point(3, 3);
            Pnl_JKValue.Name = "Pnl_JKValue";
            Pnl_JKValue.Size = new Size(304, 217);
            Pnl_JKValue.TabIndex = 0;

            Txt_JKValue.Dock = DockStyle.Bottom;
            Txt_JKValue.Location = new Point(0, 97);
            Txt_JKValue.Name = "Txt_JKValue";
            Txt_JKValue.ScrollBars = RichTextBoxScrollBars.Vertical;
            Txt_JKValue.Size = new Size(304, 120);
            Txt_JKValue.TabIndex = 319;
            Txt_JKValue.Text = "";
            Txt_JKValue.TextChanged += Txt_JKValue_TextChanged;

            Lbl_JKValueCount.AutoSize = true;
            Lbl_JKValueCount.Location = new Point(75, 74);
            Lbl_JKValueCount.Name = "Lbl_JKValueCount";
            Lbl_JKValueCount.Size = new Size(33, 20);
            Lbl_JKValueCount.TabIndex = 318;
            Lbl_JKValueCount.Text = "0期";

            Lbl_JKValue.AutoSize = true;
            Lbl_JKValue.Location = new Point(4, 73);
            Lbl_JKValue.Name = "Lbl_JKValue";
            Lbl_JKValue.Size = new Size(73, 20);
            Lbl_JKValue.TabIndex = 317;
            Lbl_JKValue.Text = "监控开号:";

            Cbb_JKPlayName.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_JKPlayName.FormattingEnabled = true;
            Cbb_JKPlayName.Location = new Point(206, 5);
            Cbb_JKPlayName.Name = "Cbb_JKPlayName";
            Cbb_JKPlayName.Size = new Size(90, 28);
            Cbb_JKPlayName.TabIndex = 309;

            Cbb_JKPlayType.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_JKPlayType.FormattingEnabled = true;
            Cbb_JKPlayType.Location = new Point(54, 5);
            Cbb_JKPlayType.Name = "Cbb_JKPlayType";
            Cbb_JKPlayType.Size = new Size(90, 28);
            Cbb_JKPlayType.TabIndex = 308;
            Cbb_JKPlayType.SelectedIndexChanged += Cbb_JKPlayType_SelectedIndexChanged;

            Lbl_JKPlayType.AutoSize = true;
            Lbl_JKPlayType.Location = new Point(4, 8);
            Lbl_JKPlayType.Name = "Lbl_JKPlayType";
            Lbl_JKPlayType.Size = new Size(54, 20);
            Lbl_JKPlayType.TabIndex = 307;
            Lbl_JKPlayType.Text = "类型：";

            Lbl_JKPlayName.AutoSize = true;
            Lbl_JKPlayName.Location = new Point(156, 8);
            Lbl_JKPlayName.Name = "Lbl_JKPlayName";
            Lbl_JKPlayName.Size = new Size(54, 20);
            Lbl_JKPlayName.TabIndex = 306;
            Lbl_JKPlayName.Text = "玩法：";

            Tap_BetsValue.BackColor = SystemColors.Control;
            Tap_BetsValue.Controls.Add(Pnl_BetsValue);
            Tap_BetsValue.Location = new Point(4, 29);
            Tap_BetsValue.Name = "Tap_BetsValue";
            Tap_BetsValue.Padding = new Padding(3);
            Tap_BetsValue.Size = new Size(310, 223);
            Tap_BetsValue.TabIndex = 1;
            Tap_BetsValue.Text = "投注号码";

            Pnl_BetsValue.Controls.Add(Txt_BetsValue);
            Pnl_BetsValue.Controls.Add(Lbl_BetsValueCount);
            Pnl_BetsValue.Controls.Add(Lbl_BetsValue);
            Pnl_BetsValue.Dock = DockStyle.Fill;
            Pnl_BetsValue.Location = new Point(3, 3);
            Pnl_BetsValue.Name = "Pnl_BetsValue";
            Pnl_BetsValue.Size = new Size(304, 217);
            Pnl_BetsValue.TabIndex = 0;

            Txt_BetsValue.Dock = DockStyle.Bottom;
            Txt_BetsValue.Location = new Point(0, 32);
            Txt_BetsValue.Name = "Txt_BetsValue";
            Txt_BetsValue.ScrollBars = RichTextBoxScrollBars.Vertical;
            Txt_BetsValue.Size = new Size(304, 185);
            Txt_BetsValue.TabIndex = 316;
            Txt_BetsValue.Text = "";
            Txt_BetsValue.TextChanged += Txt_BetsValue_TextChanged;
            Txt_BetsValue.KeyDown += Txt_BetsValue_KeyDown;
            Txt_BetsValue.Leave += Txt_BetsValue_Leave;

            Lbl_BetsValueCount.AutoSize = true;
            Lbl_BetsValueCount.Location = new Point(75, 8);
            Lbl_BetsValueCount.Name = "Lbl_BetsValueCount";
            Lbl_BetsValueCount.Size = new Size(27, 20);
            Lbl_BetsValueCount.TabIndex = 175;
            Lbl_BetsValueCount.Text = "00";

            Lbl_BetsValue.AutoSize = true;
            Lbl_BetsValue.Location = new Point(3, 8);
            Lbl_BetsValue.Name = "Lbl_BetsValue";
            Lbl_BetsValue.Size = new Size(84, 20);
            Lbl_BetsValue.TabIndex = 173;
            Lbl_BetsValue.Text = "输入号码：";

            Pnl_RX.Controls.Add(Ckb_WZ5);
            Pnl_RX.Controls.Add(Ckb_WZ4);
            Pnl_RX.Controls.Add(Ckb_WZ3);
            Pnl_RX.Controls.Add(Ckb_WZ2);
            Pnl_RX.Controls.Add(Lbl_RXZJ);
            Pnl_RX.Controls.Add(Txt_RXZJ);
            Pnl_RX.Controls.Add(Ckb_WZ1);
            Pnl_RX.Location = new Point(329, 224);
            Pnl_RX.Name = "Pnl_RX";
            Pnl_RX.Size = new Size(195, 65);
            Pnl_RX.TabIndex = 335;

            Ckb_WZ5.AutoSize = true;
            Ckb_WZ5.Location = new Point(153, 38);
            Ckb_WZ5.Name = "Ckb_WZ5";
            Ckb_WZ5.Size = new Size(46, 24);
            Ckb_WZ5.TabIndex = 333;
            Ckb_WZ5.Text = "个";
            Ckb_WZ5.UseVisualStyleBackColor = true;
            Ckb_WZ5.Visible = false;
            Ckb_WZ5.CheckedChanged += Ckb_WZ1_CheckedChanged;

            Ckb_WZ4.AutoSize = true;
            Ckb_WZ4.Location = new Point(116, 38);
            Ckb_WZ4.Name = "Ckb_WZ4";
            Ckb_WZ4.Size = new Size(46, 24);
            Ckb_WZ4.TabIndex = 332;
            Ckb_WZ4.Text = "十";
            Ckb_WZ4.UseVisualStyleBackColor = true;
            Ckb_WZ4.Visible = false;
            Ckb_WZ4.CheckedChanged += Ckb_WZ1_CheckedChanged;

            Ckb_WZ3.AutoSize = true;
            Ckb_WZ3.Location = new Point(79, 38);
            Ckb_WZ3.Name = "Ckb_WZ3";
            Ckb_WZ3.Size = new Size(46, 24);
            Ckb_WZ3.TabIndex = 331;
            Ckb_WZ3.Text = "百";
            Ckb_WZ3.UseVisualStyleBackColor = true;
            Ckb_WZ3.Visible = false;
            Ckb_WZ3.CheckedChanged += Ckb_WZ1_CheckedChanged;

            Ckb_WZ2.AutoSize = true;
            Ckb_WZ2.Location = new Point(42, 38);
            Ckb_WZ2.Name = "Ckb_WZ2";
            Ckb_WZ2.Size = new Size(46, 24);
            Ckb_WZ2.TabIndex = 330;
            Ckb_WZ2.Text = "千";
            Ckb_WZ2.UseVisualStyleBackColor = true;
            Ckb_WZ2.Visible = false;
            Ckb_WZ2.CheckedChanged += Ckb_WZ1_CheckedChanged;

            Lbl_RXZJ.AutoSize = true;
            Lbl_RXZJ.Location = new Point(3, 5);
            Lbl_RXZJ.Name = "Lbl_RXZJ";
            Lbl_RXZJ.Size = new Size(80, 20);
            Lbl_RXZJ.TabIndex = 323;
            Lbl_RXZJ.Text = "中几=中：";
            Lbl_RXZJ.Visible = false;

            Txt_RXZJ.IsIntNum = true;
            Txt_RXZJ.Location = new Point(78, 2);
            Txt_RXZJ.Name = "Txt_RXZJ";
            Txt_RXZJ.Size = new Size(110, 27);
            Txt_RXZJ.SkipChar = ",-";
            Txt_RXZJ.TabIndex = 324;
            Txt_RXZJ.Text = "1-10";
            Txt_RXZJ.Visible = false;

            Ckb_WZ1.AutoSize = true;
            Ckb_WZ1.Location = new Point(5, 38);
            Ckb_WZ1.Name = "Ckb_WZ1";
            Ckb_WZ1.Size = new Size(46, 24);
            Ckb_WZ1.TabIndex = 329;
            Ckb_WZ1.Text = "万";
            Ckb_WZ1.UseVisualStyleBackColor = true;
            Ckb_WZ1.Visible = false;
            Ckb_WZ1.CheckedChanged += Ckb_WZ1_CheckedChanged;

            Ckb_EditJK.Appearance = Appearance.Button;
            Ckb_EditJK.AutoCheck = false;
            Ckb_EditJK.FlatAppearance.BorderSize = 0;
            Ckb_EditJK.FlatStyle = FlatStyle.Flat;
            Ckb_EditJK.Image = Resources.EditHot;
            Ckb_EditJK.ImageAlign = ContentAlignment.MiddleLeft;
            Ckb_EditJK.Location = new Point(436, 129);
            Ckb_EditJK.Name = "Ckb_EditJK";
            Ckb_EditJK.Size = new Size(80, 25);
            Ckb_EditJK.TabIndex = 344;
            Ckb_EditJK.Text = "快速输入";
            Ckb_EditJK.TextAlign = ContentAlignment.MiddleRight;
            Ckb_EditJK.TextImageRelation = TextImageRelation.ImageAboveText;
            Ckb_EditJK.UseVisualStyleBackColor = true;
            Ckb_EditJK.Click += Ckb_EditJK_Click;

            Ckb_More.Appearance = Appearance.Button;
            Ckb_More.AutoCheck = false;
            Ckb_More.FlatAppearance.BorderSize = 0;
            Ckb_More.FlatStyle = FlatStyle.Flat;
            Ckb_More.Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold);
            Ckb_More.Image = Resources.WindowDown;
            Ckb_More.ImageAlign = ContentAlignment.MiddleLeft;
            Ckb_More.Location = new Point(6, 382);
            Ckb_More.Name = "Ckb_More";
            Ckb_More.Size = new Size(80, 25);
            Ckb_More.TabIndex = 345;
            Ckb_More.Text = "更多设置";
            Ckb_More.TextAlign = ContentAlignment.MiddleRight;
            Ckb_More.TextImageRelation = TextImageRelation.ImageAboveText;
            Ckb_More.UseVisualStyleBackColor = true;
            Ckb_More.Click += Ckb_More_Click;

            errorProvider1.ContainerControl = this;

            AutoScaleDimensions = new SizeF(9f, 20f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(Ckb_More);
            Controls.Add(Ckb_EditJK);
            Controls.Add(Pnl_RX);
            Controls.Add(Pnl_MainInfo);
            Controls.Add(Cbb_BetsJKMode);
            Controls.Add(Ckb_BetsJKMode);
            Controls.Add(Txt_BetsJK);
            Controls.Add(Ckb_BetsJK);
            Controls.Add(Lbl_MoreHint);
            Controls.Add(Pnl_More);
            Controls.Add(Cbb_Unit);
            Controls.Add(Lbl_Unit);
            Controls.Add(Cbb_PlayName);
            Controls.Add(Cbb_PlayType);
            Controls.Add(Lbl_PlayType);
            Controls.Add(Lbl_PlayName);
            Controls.Add(Pnl_Times);
            Controls.Add(Lbl_Name);
            Font = new Font("Microsoft YaHei", 9f);
            Margin = new Padding(3, 4, 3, 4);
            Name = "FNJKKMTMLine";
            Size = new Size(525, 685);
            Load += FNJKKMTMLine_Load;

            Pnl_CodeType.ResumeLayout(false);
            Pnl_CodeType.PerformLayout();
            Pnl_Times.ResumeLayout(false);
            Pnl_Times.PerformLayout();
            Pnl_More.ResumeLayout(false);
            Pnl_More.PerformLayout();
            ((ISupportInitialize)Nm_KSHT).EndInit();
            ((ISupportInitialize)Nm_YLHT).EndInit();
            ((ISupportInitialize)Nm_ModeExpect).EndInit();
            ((ISupportInitialize)errorProvider_0).EndInit();
            ((ISupportInitialize)errorProvider_1).EndInit();
            Pnl_MainInfo.ResumeLayout(false);
            Tab_Main.ResumeLayout(false);
            Tap_JKValue.ResumeLayout(false);
            Pnl_JKValue.ResumeLayout(false);
            Pnl_JKValue.PerformLayout();
            Tap_BetsValue.ResumeLayout(false);
            Pnl_BetsValue.ResumeLayout(false);
            Pnl_BetsValue.PerformLayout();
            Pnl_RX.ResumeLayout(false);
            Pnl_RX.PerformLayout();
            ((ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Picks the hint for the monitor input from the current lottery group. Only three groups
        /// have a hint, and any other group gets an empty string.
        /// </summary>
        private string GetTips()
        {
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                return "當连续期数在万位依序开出0→2→5，则挂机投注设定的 指定内容（投注号码设定的内容）。";
            }
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD)
            {
                return "當连续期数在百位依序开出0→2→5，则挂机投注设定的 指定内容（投注号码设定的内容）。";
            }
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                return "當连续期数在冠军依序开出01→05，则挂机投注设定的 指定内容（投注号码设定的内容）。";
            }
            return "";
        }

        /// <summary>
        /// On the first load, applies label and button styling, attaches the monitor-pattern hint,
        /// and lets Class1.smethod_413 act on the unit and mode combos.
        /// </summary>
        private void FNJKKMTMLine_Load(object sender, EventArgs e)
        {
            if (!isLoaded)
            {
                LabelList = new List<Label>
                {
                    Lbl_Name,
                    Lbl_BetsValueCount,
                    Lbl_JKValueCount
                };
                IntelligentPlanning.Class1.smethod_382(LabelList);
                Ckb_More.ForeColor = Class11.GetForeColor();
                Lbl_MoreHint.ForeColor = Class11.smethod_4();
                IntelligentPlanning.Class1.smethod_142(errorProvider_0, Ckb_BetsJK, "当方案历史中挂情况满足设定条件时开始投注（0表示挂，1表示中），例如设置000就表示连挂3期后开始投注。");
                List<CheckBox> list = new List<CheckBox>();
                list.Add(Ckb_EditJK);
                list.Add(Ckb_BTCount);
                list.Add(Ckb_BTFN);
                list.Add(Ckb_More);
                List<CheckBox> pList = list;
                IntelligentPlanning.Class1.smethod_375(pList);
                IntelligentPlanning.Class1.smethod_413(Cbb_Unit, Cbb_Mode);
                CheckBox ckb_MN = Ckb_MN1;
                NumTextBox txt_MN = Txt_MN1;
                CheckBox ckb_MN2 = Ckb_MN2;
                NumTextBox txt_MN2 = Txt_MN2;
                CheckBox ckb_MN3 = Ckb_MN3;
                NumTextBox txt_MN3 = Txt_MN3;
                CheckBox ckb_MN4 = Ckb_MN4;
                NumTextBox txt_MN4 = Txt_MN4;
                // One value, the inverse of the account's IsHideMNBets setting, is assigned to the
                // label and to all eight simulated and real amount controls, so they are shown or
                // hidden together.
                bool visible2 = Lbl_MNBets.Visible = !Class11.scaccountData_0.Configuration.IsHideMNBets;
                bool visible = visible2;
                txt_MN4.Visible = visible2;
                visible = visible2;
                ckb_MN4.Visible = visible2;
                visible = visible2;
                txt_MN3.Visible = visible2;
                visible = visible2;
                ckb_MN3.Visible = visible2;
                visible = visible2;
                txt_MN2.Visible = visible2;
                visible = visible2;
                ckb_MN2.Visible = visible2;
                visible = visible2;
                txt_MN.Visible = visible2;
                visible = visible2;
                ckb_MN.Visible = visible;
                isLoaded = true;
            }
        }

        /// <summary>
        /// With the default Name, a scenario path A\B gives the key A\B\FNJKKMTMLine. After the
        /// stored values are loaded, any combo still without a selection is set to its first entry,
        /// so the enum casts never get -1.
        /// </summary>
        public void SetControlInfoByReg(string pRegScenarionConfigPath)
        {
            regConfigPath = pRegScenarionConfigPath + "\\" + Name;
            IntelligentPlanning.Class1.smethod_1(saveControlList, regConfigPath);
            IntelligentPlanning.Class1.smethod_3(saveOptionList, regConfigPath);
            if (Cbb_Mode.SelectedIndex == -1)
            {
                Cbb_Mode.SelectedIndex = 0;
            }
            if (Cbb_FBType.SelectedIndex == -1)
            {
                Cbb_FBType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes to regConfigPath, which stays empty until SetControlInfoByReg has run.
        /// </summary>
        public void SaveControlInfoByReg()
        {
            IntelligentPlanning.Class1.smethod_0(saveControlList, regConfigPath);
            IntelligentPlanning.Class1.smethod_2(saveOptionList, regConfigPath);
        }

        /// <summary>
        /// Each amount box can be edited only while its check box is ticked. The three handlers
        /// below work the same way.
        /// </summary>
        private void Ckb_MN1_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN1.Enabled = Ckb_MN1.Checked;
        }

        private void Ckb_MN2_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN2.Enabled = Ckb_MN2.Checked;
        }

        private void Ckb_MN3_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN3.Enabled = Ckb_MN3.Checked;
        }

        private void Ckb_MN4_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN4.Enabled = Ckb_MN4.Checked;
        }

        private void Ckb_YLStopBets_CheckedChanged(object sender, EventArgs e)
        {
            Txt_YLStopBets.Enabled = Ckb_YLStopBets.Checked;
        }

        private void Ckb_KSStopBets_CheckedChanged(object sender, EventArgs e)
        {
            Txt_KSStopBets.Enabled = Ckb_KSStopBets.Checked;
        }

        /// <summary>
        /// Both radio buttons sit in Pnl_Times, so exactly one is checked. Choosing the straight
        /// plan enables the plan text and the calculate button. Choosing the advanced plan enables
        /// the plan combo and its settings button.
        /// </summary>
        private void Rdb_BTFN_CheckedChanged(object sender, EventArgs e)
        {
            TextBox txt_BTPlan = Txt_BTPlan;
            bool checked2 = Ckb_BTCount.Enabled = Rdb_BTPlan.Checked;
            bool enabled = checked2;
            txt_BTPlan.Enabled = enabled;
            ComboBox cbb_BTFN = Cbb_BTFN;
            checked2 = (Ckb_BTFN.Enabled = Rdb_BTFN.Checked);
            enabled = checked2;
            cbb_BTFN.Enabled = enabled;
        }

        /// <summary>
        /// Refills the play names for the new type and selects the first one, which raises
        /// Cbb_PlayName_SelectedIndexChanged when the index changes. An empty name list would make
        /// this assignment throw. The hit-range inputs are shown only when Class1.smethod_260
        /// accepts the type.
        /// </summary>
        private void Cbb_PlayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = Cbb_PlayType.Text;
            List<string> pItemList = IntelligentPlanning.Class1.smethod_288(text);
            IntelligentPlanning.Class1.smethod_386(Cbb_PlayName, pItemList);
            Cbb_PlayName.SelectedIndex = 0;
            Lbl_RXZJ.Visible = (Txt_RXZJ.Visible = IntelligentPlanning.Class1.smethod_260(text));
        }

        /// <summary>
        /// Clears the bet text, which triggers a recount. For plays that Class1.smethod_261
        /// accepts, the position boxes are shown and the rightmost IndexList.Count boxes are
        /// ticked.
        /// </summary>
        private void Cbb_PlayName_SelectedIndexChanged(object sender, EventArgs e)
        {
            Txt_BetsValue.Text = "";
            Ckb_WZ5.Visible = (Ckb_WZ4.Visible = (Ckb_WZ3.Visible = (Ckb_WZ2.Visible = (Ckb_WZ1.Visible = IntelligentPlanning.Class1.smethod_261(Play)))));
            if (IntelligentPlanning.Class1.smethod_261(Play))
            {
                for (int i = 4; i >= 0; i--)
                {
                    CheckBox checkBox = positionCheckBoxList[i];
                    // With IndexList.Count 3, i = 4, 3 and 2 give 0, 1 and 2, all below 3, so 个, 十
                    // and 百 are ticked; i = 1 and 0 give 3 and 4, so 千 and 万 are cleared.
                    checkBox.Checked = (4 - i < PlayInfo.IndexList.Count);
                }
            }
            // The 万 box stays usable only when the lottery type supports ten-thousand for this
            // play. Otherwise it is unticked before being disabled.
            if (Class11.ptbase_0.IsSupportTenThousand(Class11.configurationStatus_0.Lottery.Type, Cbb_PlayType.Text + Cbb_PlayName.Text))
            {
                Ckb_WZ1.Enabled = true;
                return;
            }
            Ckb_WZ1.Checked = false;
            Ckb_WZ1.Enabled = false;

        }

        /// <summary>
        /// The period count matters only for the rules whose text contains "N", for example
        /// "连挂N期换号". Choosing "挂后换号" hides it.
        /// </summary>
        private void Cbb_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = Cbb_Mode.Text;
            Nm_ModeExpect.Visible = (Lbl_ModeExpect.Visible = text.Contains("N"));
        }

        /// <summary>
        /// The pattern text, the mode label and the mode combo follow the monitor check box
        /// together.
        /// </summary>
        private void Ckb_BetsJK_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BetsJK.Enabled = Ckb_BetsJK.Checked;
            bool enabled = Ckb_BetsJKMode.Enabled = Ckb_BetsJK.Checked;
            Cbb_BetsJKMode.Enabled = enabled;
        }

        /// <summary>
        /// The count is refreshed before any sorting. The rewrite below raises this handler again,
        /// which refreshes the count once more.
        /// </summary>
        private void Txt_BetsValue_TextChanged(object sender, EventArgs e)
        {
            UpdateBetsValueCount();
            if (Class1.IsSortNumPlatform)
            {
                string text = Txt_BetsValue.Text;
                // The text is sorted here with the last flag false, while Leave passes true.
                // Only a text that sorting changes is rewritten: Clear and AppendText raise
                // TextChanged again, and the sorted text then stays as it is.
                string sorted = Class1.sortNum(text, PlayInfo, false, false, false);
                if (sorted != text)
                {
                    Txt_BetsValue.Clear();
                    Txt_BetsValue.AppendText(sorted);
                }
            }
        }

        /// <summary>
        /// On leaving the box, the text is always rewritten, here with the last sortNum flag set to
        /// true.
        /// </summary>
        private void Txt_BetsValue_Leave(object sender, EventArgs e)
        {
            if (Class1.IsSortNumPlatform)
            {
                string text = Txt_BetsValue.Text;
                Txt_BetsValue.Clear();
                Txt_BetsValue.AppendText(Class1.sortNum(text, PlayInfo, false, false, true));
            }
        }

        private void Txt_BetsValue_KeyDown(object sender, KeyEventArgs e)
        {
            Class1.HandleKeyEvent(sender, e);
        }

        /// <summary>
        /// The profit jump amount, its label and its round count are enabled together. The loss
        /// handler below mirrors this.
        /// </summary>
        private void Ckb_YLHT_CheckedChanged(object sender, EventArgs e)
        {
            NumTextBox txt_YLHT = Txt_YLHT;
            Label lbl_YLHT = Lbl_YLHT;
            bool flag = (Nm_YLHT.Enabled = Ckb_YLHT.Checked);
            bool flag2 = flag;
            lbl_YLHT.Enabled = flag2;
            flag2 = flag;
            txt_YLHT.Enabled = flag2;
        }

        private void Ckb_KSHT_CheckedChanged(object sender, EventArgs e)
        {
            NumTextBox txt_KSHT = Txt_KSHT;
            Label lbl_KSHT = Lbl_KSHT;
            bool flag = (Nm_KSHT.Enabled = Ckb_KSHT.Checked);
            bool flag2 = flag;
            lbl_KSHT.Enabled = flag2;
            flag2 = flag;
            txt_KSHT.Enabled = flag2;
        }

        /// <summary>
        /// Shared by all five position boxes, because the chosen positions change the bet count.
        /// </summary>
        private void Ckb_WZ1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBetsValueCount();
        }

        /// <summary>
        /// The result is read from the static FrmInputJK.OutValue, and only when the dialog ends
        /// with OK.
        /// </summary>
        private void Ckb_EditJK_Click(object sender, EventArgs e)
        {
            FrmInputJK frmInputJK = new FrmInputJK();
            if (frmInputJK.ShowDialog() == DialogResult.OK)
            {
                string value = FrmInputJK.OutValue;
                Txt_BetsJK.Text = value;
            }
        }

        /// <summary>
        /// Normalizes the bet text with Class1.smethod_144, validates it against the play's code
        /// count, and counts the bets using the chosen positions, or null for plays without
        /// positions.
        /// </summary>
        private void UpdateBetsValueCount()
        {
            string pError = "";
            string pValue = IntelligentPlanning.Class1.smethod_144(Txt_BetsValue.Text, PlayInfo, true);
            List<string> list = IntelligentPlanning.Class1.BetContentValidate(pValue, PlayInfo.CodeCount, PlayInfo.Play, ref pError);
           
            string[] array = new string[4]
            {
                "棋牌牛牛",
                "棋牌斗牛大小单双",
                "棋牌牛牛双面",
                "棋牌牛牛梭哈"
            };
            // For the four listed card plays only, a validation error is shown in a message box
            // and the text is cleared. The clear raises TextChanged, which calls this method again
            // with the empty text.
            if (!string.IsNullOrEmpty(pError) && array.Contains(PlayInfo.Play))
            {
                Class1.smethod_55(pError, true, MessageBoxIcon.Asterisk, "");
                Txt_BetsValue.Text = string.Empty;
            }
            Lbl_BetsValueCount.Text = string.Format("{0} 注", IntelligentPlanning.Class1.GetBetsCodeCount(list, PlayInfo.Play, GetPositionList()));
        }

        /// <summary>
        /// Gives the same name list as the bet play type, but without "定位胆".
        /// </summary>
        private void Cbb_JKPlayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pPlayType = Cbb_JKPlayType.Text;
            List<string> pItemList = IntelligentPlanning.Class1.smethod_288(pPlayType);
            pItemList = pItemList.Where((string t) => !t.Equals("定位胆")).ToList();
            IntelligentPlanning.Class1.smethod_386(Cbb_JKPlayName, pItemList);
            Cbb_JKPlayName.SelectedIndex = 0;
        }

        /// <summary>
        /// Counts space-separated items in the normalized text. For example, three numbers show "3
        /// 期"; more than ten show "-1 期".
        /// </summary>
        private void Txt_JKValue_TextChanged(object sender, EventArgs e)
        {
            string pValue = Txt_JKValue.Text.Trim();
            string pValue2 = IntelligentPlanning.Class1.smethod_144(pValue, PlayInfo, true);
            int num = pValue2.Split(' ').Length;
            if (num > 10)
            {
                num = -1;
            }
            Lbl_JKValueCount.Text = $"{num} 期";
        }

        /// <summary>
        /// Order matters here. The type combos are filled first. Selecting the play type and name
        /// raises their handlers, which clear Txt_BetsValue, so the saved bet text is restored only
        /// afterwards. The positions are set after the play, because SetPositionList checks Play.
        /// </summary>
        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            IntelligentPlanning.Class1.smethod_142(errorProvider_1, Lbl_JKValue, GetTips());
            List<string> pItemList = IntelligentPlanning.Class1.smethod_187(Class11.dictionary_14);
            IntelligentPlanning.Class1.smethod_386(Cbb_PlayType, pItemList);
            // The monitor type combo offers only "定位胆", except for the GPPC28 group, which gets
            // the full type list.
            List<string> list = new List<string>
            {
                "定位胆"
            };
            if (Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                list = pItemList;
            }
            IntelligentPlanning.Class1.smethod_386(Cbb_JKPlayType, list);
            IntelligentPlanning.Class1.smethod_386(Cbb_BTFN, Class11.list_7);
            // Throws InvalidCastException if pInfo is not an FNJKKMTM.
            ConfigurationStatus.FNJKKMTM fNJKKMTM = (ConfigurationStatus.FNJKKMTM)pInfo;
            IntelligentPlanning.Class1.smethod_385(Cbb_PlayType, pInfo.PlayType);
            IntelligentPlanning.Class1.smethod_385(Cbb_PlayName, pInfo.PlayName);
            // When the unit must be locked, the scheme object passed in is changed to Yuan before
            // its value is shown.
            if (IntelligentPlanning.Class1.ShouldLockUnitToYuan())
            {
                pInfo.Unit = ConfigurationStatus.SCUnitType.Yuan;
            }
            // This cast assumes the unit enum's numbers follow the order 圆, 角, 分, 厘 used by
            // Cbb_Unit.
            Cbb_Unit.SelectedIndex = (int)pInfo.Unit;
            IntelligentPlanning.Class1.LockUnitToYuanIfJNDPC28(Cbb_Unit);
            Ckb_BetsJK.Checked = pInfo.BetsJKSelect;
            Txt_BetsJK.Text = pInfo.string_3;
            Cbb_BetsJKMode.SelectedIndex = (int)pInfo.jkmode_0;
            Txt_RXZJ.Text = fNJKKMTM.RXZJ;
            SetPositionList(fNJKKMTM.RXWZList);
            Cbb_Mode.SelectedIndex = (int)pInfo.Mode;
            Nm_ModeExpect.Value = pInfo.ModeExpect;
            Cbb_FBType.SelectedIndex = (int)pInfo.FBInfo;
            Rdb_CodeType1.Checked = pInfo.IsBetsZJ;
            Rdb_CodeType2.Checked = !pInfo.IsBetsZJ;
            Rdb_BTPlan.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.Plan);
            Rdb_BTFN.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.FN);
            Txt_BTPlan.Text = IntelligentPlanning.Class1.smethod_95(pInfo.list_0, ",");
            IntelligentPlanning.Class1.smethod_385(Cbb_BTFN, pInfo.BTFNName);
            isMoreVisible = pInfo.VisibleMore;
            IntelligentPlanning.Class1.smethod_385(Cbb_JKPlayType, fNJKKMTM.jKKMTK.JKKMTMKCPlayType);

            IntelligentPlanning.Class1.smethod_385(Cbb_JKPlayName, fNJKKMTM.jKKMTK.JKKMTMKCPlayName);
            Txt_JKValue.Text = fNJKKMTM.jKKMTK.JKKMTMJKValue;
            Txt_BetsValue.Text = fNJKKMTM.jKKMTK.JKKMMTBetsValue;
            // Setting these check boxes raises their CheckedChanged handlers, which enable the
            // matching amount boxes, so the enable state follows the loaded values.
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
            // Applies the restored isMoreVisible, then recounts once more after all inputs,
            // including the positions, are in place.
            RefreshMoreVisible();
            UpdateBetsValueCount();
        }

        /// <summary>
        /// BT_Time fills the new object first through the ref parameter; the rest is filled from
        /// the controls. The checks run in order, and the first one that fails sets pError, moves
        /// the focus, and returns null.
        /// </summary>
        public ConfigurationStatus.FNJKKMTM GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNJKKMTM();
           
            BT_Time.GetControlValue(ref pInfo);
            ConfigurationStatus.FNJKKMTM fNJKKMTM = (ConfigurationStatus.FNJKKMTM)pInfo;
            fNJKKMTM.PlayType = Cbb_PlayType.Text;
            fNJKKMTM.PlayName = Cbb_PlayName.Text;
            fNJKKMTM.Unit = GetUnitType();
            fNJKKMTM.BetsJKSelect = Ckb_BetsJK.Checked;
            fNJKKMTM.string_3 = Txt_BetsJK.Text;
            if (fNJKKMTM.BetsJKSelect && fNJKKMTM.string_3 == "")
            {
                pError = "至少要输入一个监控形态！";
                Txt_BetsJK.Focus();
                return null;
            }
            // The pattern is checked against the characters "0" and "1" even when monitoring is
            // off.
            if (!IntelligentPlanning.Class1.smethod_107(fNJKKMTM.string_3, "01"))
            {
                pError = "监控形态只能输入0或1！";
                Txt_BetsJK.Focus();
                return null;
            }
            fNJKKMTM.jkmode_0 = GetJKMode();
            fNJKKMTM.RXZJ = Txt_RXZJ.Text;
            fNJKKMTM.RXWZList = GetPositionList();
            // The && stops before RXWZList.Count when the play has no positions, which is the case
            // where GetPositionList returns null.
            if (IntelligentPlanning.Class1.smethod_261(Play) && fNJKKMTM.RXWZList.Count < PlayInfo.IndexList.Count)
            {
                pError = string.Format("【{0}】至少要选择{1}个位置！", Play, PlayInfo.IndexList.Count);
            }
            fNJKKMTM.Mode = GetSchemeMode();
            fNJKKMTM.ModeExpect = Convert.ToInt32(Nm_ModeExpect.Value);
            fNJKKMTM.FBInfo = GetFBType();
            fNJKKMTM.IsBetsZJ = Rdb_CodeType1.Checked;
            fNJKKMTM.BTType = GetTimesType();
            // Full-width commas are changed to ASCII commas before splitting, so "1，2,3" gives
            // three entries, each checked by Class1.smethod_281.
            fNJKKMTM.list_0 = IntelligentPlanning.Class1.smethod_86(Txt_BTPlan.Text.Replace("，", ","), ",", -1);
            if (Rdb_BTPlan.Checked && fNJKKMTM.list_0.Count == 0)
            {
                pError = "至少要输入一个直线倍投！";
                Txt_BTPlan.Focus();
                return null;
            }
            foreach (string item in fNJKKMTM.list_0)
            {
                if (!IntelligentPlanning.Class1.smethod_281(item, ref pError))
                {
                    Txt_BTPlan.SelectAll();
                    Txt_BTPlan.Focus();
                    return null;
                }
            }
            fNJKKMTM.BTFNName = Cbb_BTFN.Text;
            fNJKKMTM.VisibleMore = isMoreVisible;
            fNJKKMTM.jKKMTK.JKKMTMKCPlayType = Cbb_JKPlayType.Text;

            fNJKKMTM.jKKMTK.JKKMTMKCPlayName = Cbb_JKPlayName.Text;

            fNJKKMTM.jKKMTK.JKKMTMJKValue = Txt_JKValue.Text;

            // Stores the normalized form of the bet text, not the raw input, and the empty check
            // below tests that normalized value.
            fNJKKMTM.jKKMTK.JKKMMTBetsValue = IntelligentPlanning.Class1.smethod_144(Txt_BetsValue.Text, PlayInfo, true);

            if (fNJKKMTM.jKKMTK.JKKMTMJKValue == "")
            {
                pError = "请输入监测的号码！";
                Txt_JKValue.Focus();
                // Switches to the tab that holds the empty or invalid box, so the error is
                // visible.
                Tab_Main.SelectedIndex = 0;
                return null;
            }
            if (fNJKKMTM.jKKMTK.JKKMMTBetsValue == "")
            {
                pError = "请输入投注的号码！";
                Tab_Main.SelectedIndex = 1;
                Txt_BetsValue.Focus();
                return null;
            }
            string pError2 = "";
            IntelligentPlanning.Class1.BetContentValidate(fNJKKMTM.jKKMTK.JKKMMTBetsValue, PlayInfo.CodeCount, Play, ref pError2);
            if (pError2 != "")
            {
                pError = pError2;
                Tab_Main.SelectedIndex = 1;
                Txt_BetsValue.Focus();
                return null;
            }
            fNJKKMTM.ZSBetsSelect1 = Ckb_MN1.Checked;
            fNJKKMTM.ZSBetsSelect2 = Ckb_MN3.Checked;
            fNJKKMTM.MNBetsSelect1 = Ckb_MN2.Checked;
            fNJKKMTM.MNBetsSelect2 = Ckb_MN4.Checked;
            fNJKKMTM.ZSBetsMoney1 = Txt_MN1.Text;
            fNJKKMTM.ZSBetsMoney2 = Txt_MN3.Text;
            fNJKKMTM.MNBetsMoney1 = Txt_MN2.Text;
            fNJKKMTM.MNBetsMoney2 = Txt_MN4.Text;
            // pInfo and fNJKKMTM refer to the same object, so it does not matter which of the two
            // is written here.
            pInfo.bool_0 = Ckb_YLHT.Checked;
            pInfo.bool_1 = Ckb_KSHT.Checked;
            pInfo.string_4 = Txt_YLHT.Text;
            pInfo.string_5 = Txt_KSHT.Text;
            pInfo.YLHTID = Convert.ToInt32(Nm_YLHT.Value);
            pInfo.KSHTID = Convert.ToInt32(Nm_KSHT.Value);
            fNJKKMTM.YLStopSelect = Ckb_YLStopBets.Checked;
            fNJKKMTM.KSStopSelect = Ckb_KSStopBets.Checked;
            fNJKKMTM.string_6 = Txt_YLStopBets.Text;
            fNJKKMTM.string_7 = Txt_KSStopBets.Text;
            return fNJKKMTM;
        }

        /// <summary>
        /// The text is selected and focused so it can be edited right away.
        /// </summary>
        public void SetBTPlanValue(string pValue)
        {
            Txt_BTPlan.Text = pValue;
            Txt_BTPlan.SelectAll();
            Txt_BTPlan.Focus();
        }

        /// <summary>
        /// Returns the selected index cast to the enum, so the combo's item order must match the
        /// enum's numbers. For example, index 2 ("分") gives the value 2. With no selection, the
        /// cast gives -1.
        /// </summary>
        private ConfigurationStatus.SCUnitType GetUnitType()
        {
            return (ConfigurationStatus.SCUnitType)Cbb_Unit.SelectedIndex;
        }

        private ConfigurationStatus.JKMode GetJKMode()
        {
            return (ConfigurationStatus.JKMode)Cbb_BetsJKMode.SelectedIndex;
        }

        private ConfigurationStatus.SchemeMode GetSchemeMode()
        {
            return (ConfigurationStatus.SchemeMode)Cbb_Mode.SelectedIndex;
        }

        private ConfigurationStatus.FBType GetFBType()
        {
            return (ConfigurationStatus.FBType)Cbb_FBType.SelectedIndex;
        }

        /// <summary>
        /// Any state other than the straight plan being checked counts as the advanced plan.
        /// </summary>
        private ConfigurationStatus.SCTimesType GetTimesType()
        {
            if (Rdb_BTPlan.Checked)
            {
                return ConfigurationStatus.SCTimesType.Plan;
            }
            return ConfigurationStatus.SCTimesType.FN;
        }

        /// <summary>
        /// Does nothing for plays without positions. Otherwise, each box's caption, 万 through 个, is
        /// mapped to a number through Class11.getDictionary_1, and the box is ticked if that number
        /// is in the list.
        /// </summary>
        private void SetPositionList(List<int> pValueList)
        {
            if (!IntelligentPlanning.Class1.smethod_261(Play))
            {
                return;
            }
            for (int i = 0; i < positionCheckBoxList.Count; i++)
            {
                positionCheckBoxList[i].Checked = pValueList.Contains(Class11.getDictionary_1()[positionCheckBoxList[i].Text]);
            }
        }

        /// <summary>
        /// Returns null for plays without positions and an empty list when no box is ticked.
        /// Callers handle these two cases differently.
        /// </summary>
        private List<int> GetPositionList()
        {
            if (!IntelligentPlanning.Class1.smethod_261(Play))
            {
                return null;
            }
            List<int> list = new List<int>();
            for (int i = 0; i < positionCheckBoxList.Count; i++)
            {
                if (positionCheckBoxList[i].Checked)
                {
                    list.Add(Class11.getDictionary_1()[positionCheckBoxList[i].Text]);
                }
            }
            return list;
        }

        private void Ckb_More_Click(object sender, EventArgs e)
        {
            isMoreVisible = !isMoreVisible;
            RefreshMoreVisible();
        }

        /// <summary>
        /// The arrow image and the hint follow the flag, and the hint is shown only while the panel
        /// is collapsed.
        /// </summary>
        private void RefreshMoreVisible()
        {
            Ckb_More.Image = (isMoreVisible ? Resources.WindowUp : Resources.WindowDown);
            Lbl_MoreHint.Visible = !isMoreVisible;
            if (moreControlList == null)
            {
                return;
            }
            foreach (Control item in moreControlList)
            {
                item.Visible = isMoreVisible;
            }
        }

        /// <summary>
        /// Passes the plan text to the main window, which must be an AutoBetsWindow or the cast
        /// throws.
        /// </summary>
        private void Ckb_BTCount_Click(object sender, EventArgs e)
        {
            string text = Txt_BTPlan.Text;
            ((AutoBetsWindow)Class0.form_0).method_39(text);
        }

        /// <summary>
        /// Passes the selected plan name to the main window's QHBTFN.
        /// </summary>
        private void Ckb_BTFN_Click(object sender, EventArgs e)
        {
            string fnName = Cbb_BTFN.Text;
            ((AutoBetsWindow)Class0.form_0).QHBTFN(fnName);
        }
    }
}

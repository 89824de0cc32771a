/*
 * Edits one repeat-number betting scheme (ConfigurationStatus.FNZGCH) in a WinForms user control.
 * SetControlValue copies a scheme into the controls, and GetControlValue validates them and builds
 * a new scheme, returning null with an error text on the first failed check. SetControlInfoByReg
 * must run before SaveControlInfoByReg, because it builds the config path and control lists that
 * the save writes from. The Load handler sets up shared lists and then the isLoaded flag. Until
 * that flag is set, UpdatePlan does nothing. Once it runs, UpdatePlan rebuilds the bet-code
 * preview from the draw history in Class11.list_0, and the static GetPlanValue gives codes only
 * when the count of equal positions between the first two draws passes the ZGCount rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Controls inside Pnl_More start hidden and appear only through RefreshMoreVisible.
    /// Pnl_MainInfo holds the draw display, the code-source choice and the bet-code box that
    /// UpdatePlan fills.
    /// </summary>
    public class FNZGCHLine : UserControl
    {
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
        private TextBox Txt_BetsJK;
        private CheckBox Ckb_BetsJK;
        private ComboBox Cbb_BetsJKMode;
        private Label Ckb_BetsJKMode;
        private BetsTimeLine BT_Time;
        private ErrorProvider errorProvider;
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
        private CheckBox Ckb_BTCount;
        private CheckBox Ckb_BTFN;
        private CheckBox Ckb_More;
        private CheckBox Ckb_EditJK;
        private Panel Pnl_MainInfo;
        private CheckBox Ckb_Refresh;
        private Label Lbl_LastCode;
        private TextBox Txt_LastCode;
        private Label Lbl_ZgNum;
        private Label Lbl_NewCode;
        private TextBox Txt_NewCode;
        private TextBox Txt_ZgNum;
        private ComboBox Cbb_BetType;
        private Label Lbl_BetType;
        private TextBox Txt_CodeNum;
        private Label Lbl_CodeNum;
        private CheckBox Ckb_IsAntiSet;
        private CheckBox Ckb_RefreshBets;
        private TextBox Txt_BetCode;
        private Label Lbl_NumberValue;
        private Label Lbl_BetCount;

        /// <summary>
        /// Designer container that owns errorProvider and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays null until the first Load, which fills it with Lbl_Name and Lbl_NumberValue and
        /// hands it to Class1.smethod_382.
        /// </summary>
        public List<Label> LabelList = null;

        public List<Button> ButtonList = null;

        /// <summary>
        /// Built by SetControlInfoByReg as the given path plus a backslash plus this control's
        /// Name, for example "X" becomes "X\FNZGCHLine" while Name keeps its designer value.
        /// </summary>
        private string regConfigPath = "";

        /// <summary>
        /// Created empty by SetControlInfoByReg and passed with regConfigPath to Class1.smethod_1;
        /// SaveControlInfoByReg passes the same list to Class1.smethod_0.
        /// </summary>
        private List<Control> regControls = null;

        /// <summary>
        /// Same lifetime as regControls, but used with Class1.smethod_3 on load and
        /// Class1.smethod_2 on save.
        /// </summary>
        private List<Control> regExtraControls = null;

        /// <summary>
        /// Holds only Pnl_More once Load has run; RefreshMoreVisible sets the visibility of each
        /// entry, so it must not be used before Load.
        /// </summary>
        private List<Control> moreControls = null;

        /// <summary>
        /// Toggled by Ckb_More, loaded from pInfo.VisibleMore and written back to VisibleMore by
        /// GetControlValue.
        /// </summary>
        private bool isMoreVisible = false;

        /// <summary>
        /// Position boxes in order Ckb_WZ1 to Ckb_WZ5; the play-name handler relies on index 4
        /// being the last position.
        /// </summary>
        private List<CheckBox> positionCheckBoxes = null;
        /// <summary>
        /// Set at the end of the first Load. UpdatePlan and the position-box handler return at once
        /// while it is false, so values set before Load do not build a preview.
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// Full code set for the current lottery group, rebuilt on every read and used as the
        /// universe for the anti-set complement. PK10 gives "01" to "10", PK6 gives "01" to "06",
        /// and every other group gives the digits "0" to "9".
        /// </summary>
        private static List<string> LegalBetList
        {
            get
            {
                if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
                    return new List<string> { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10" };
                else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
                    return new List<string> { "01", "02", "03", "04", "05", "06" };
                else
                    return new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            }
        }

        /// <summary>
        /// Reads and writes the caption of Lbl_Name.
        /// </summary>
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
        /// Play type text followed directly by play name text, with no separator; GetPosition and
        /// the smethod_261 checks search this combined string.
        /// </summary>
        public string Play
        {
            get
            {
                string text = Cbb_PlayType.Text;
                return text + Cbb_PlayName.Text;
            }
        }

        /// <summary>
        /// Passes type and name separately to Class1.smethod_289. It is read again on each use, so
        /// it always follows the current combo selections.
        /// </summary>
        public ConfigurationStatus.PlayBase PlayInfo
        {
            get
            {
                string text = Cbb_PlayType.Text;
                return Class1.smethod_289(text, Cbb_PlayName.Text);
            }
        }

        public FNZGCHLine()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Several handlers are shared: both Rdb_BTPlan and Rdb_BTFN use
        /// Rdb_BTFN_CheckedChanged, all five position boxes use Ckb_WZ1_CheckedChanged, and
        /// Ckb_Refresh and Ckb_RefreshBets use click handlers whose names suggest otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FNZGCHLine));
            Lbl_Name = new System.Windows.Forms.Label();
            Txt_BTPlan = new System.Windows.Forms.TextBox();
            Lbl_FBType = new System.Windows.Forms.Label();
            Lbl_Mode = new System.Windows.Forms.Label();
            Cbb_Mode = new System.Windows.Forms.ComboBox();
            Cbb_FBType = new System.Windows.Forms.ComboBox();
            Lbl_MNBets = new System.Windows.Forms.Label();
            Ckb_MN4 = new System.Windows.Forms.CheckBox();
            Ckb_MN3 = new System.Windows.Forms.CheckBox();
            Ckb_MN2 = new System.Windows.Forms.CheckBox();
            Ckb_MN1 = new System.Windows.Forms.CheckBox();
            Lbl_StopBets = new System.Windows.Forms.Label();
            Ckb_YLStopBets = new System.Windows.Forms.CheckBox();
            Ckb_KSStopBets = new System.Windows.Forms.CheckBox();
            Rdb_CodeType2 = new System.Windows.Forms.RadioButton();
            Rdb_CodeType1 = new System.Windows.Forms.RadioButton();
            Lbl_CodeType = new System.Windows.Forms.Label();
            Rdb_BTPlan = new System.Windows.Forms.RadioButton();
            Pnl_CodeType = new System.Windows.Forms.Panel();
            Pnl_Times = new System.Windows.Forms.Panel();
            Ckb_BTCount = new System.Windows.Forms.CheckBox();
            Ckb_BTFN = new System.Windows.Forms.CheckBox();
            Cbb_BTFN = new System.Windows.Forms.ComboBox();
            Rdb_BTFN = new System.Windows.Forms.RadioButton();
            Cbb_PlayName = new System.Windows.Forms.ComboBox();
            Cbb_PlayType = new System.Windows.Forms.ComboBox();
            Lbl_PlayType = new System.Windows.Forms.Label();
            Lbl_PlayName = new System.Windows.Forms.Label();
            Cbb_Unit = new System.Windows.Forms.ComboBox();
            Lbl_Unit = new System.Windows.Forms.Label();
            Pnl_More = new System.Windows.Forms.Panel();
            Nm_KSHT = new System.Windows.Forms.NumericUpDown();
            Lbl_KSHT = new System.Windows.Forms.Label();
            Txt_KSHT = new NumTextBox();
            Ckb_KSHT = new System.Windows.Forms.CheckBox();
            Nm_YLHT = new System.Windows.Forms.NumericUpDown();
            Lbl_YLHT = new System.Windows.Forms.Label();
            Lbl_YKHT = new System.Windows.Forms.Label();
            Txt_YLHT = new NumTextBox();
            Ckb_YLHT = new System.Windows.Forms.CheckBox();
            BT_Time = new BetsTimeLine();
            Lbl_ModeExpect = new System.Windows.Forms.Label();
            Nm_ModeExpect = new System.Windows.Forms.NumericUpDown();
            Txt_MN1 = new NumTextBox();
            Txt_MN2 = new NumTextBox();
            Txt_MN3 = new NumTextBox();
            Txt_MN4 = new NumTextBox();
            Txt_KSStopBets = new NumTextBox();
            Txt_YLStopBets = new NumTextBox();
            Lbl_MoreHint = new System.Windows.Forms.Label();
            Txt_BetsJK = new System.Windows.Forms.TextBox();
            Ckb_BetsJK = new System.Windows.Forms.CheckBox();
            Cbb_BetsJKMode = new System.Windows.Forms.ComboBox();
            Ckb_BetsJKMode = new System.Windows.Forms.Label();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            Pnl_RX = new System.Windows.Forms.Panel();
            Ckb_WZ5 = new System.Windows.Forms.CheckBox();
            Ckb_WZ4 = new System.Windows.Forms.CheckBox();
            Ckb_WZ3 = new System.Windows.Forms.CheckBox();
            Ckb_WZ2 = new System.Windows.Forms.CheckBox();
            Lbl_RXZJ = new System.Windows.Forms.Label();
            Txt_RXZJ = new NumTextBox();
            Ckb_WZ1 = new System.Windows.Forms.CheckBox();
            Ckb_More = new System.Windows.Forms.CheckBox();
            Ckb_EditJK = new System.Windows.Forms.CheckBox();
            Txt_LastCode = new System.Windows.Forms.TextBox();
            Lbl_LastCode = new System.Windows.Forms.Label();
            Ckb_Refresh = new System.Windows.Forms.CheckBox();
            Pnl_MainInfo = new System.Windows.Forms.Panel();
            Ckb_IsAntiSet = new System.Windows.Forms.CheckBox();
            Ckb_RefreshBets = new System.Windows.Forms.CheckBox();
            Txt_BetCode = new System.Windows.Forms.TextBox();
            Lbl_NumberValue = new System.Windows.Forms.Label();
            Lbl_BetCount = new System.Windows.Forms.Label();
            Cbb_BetType = new System.Windows.Forms.ComboBox();
            Lbl_NewCode = new System.Windows.Forms.Label();
            Txt_NewCode = new System.Windows.Forms.TextBox();
            Txt_CodeNum = new System.Windows.Forms.TextBox();
            Txt_ZgNum = new System.Windows.Forms.TextBox();
            Lbl_CodeNum = new System.Windows.Forms.Label();
            Lbl_ZgNum = new System.Windows.Forms.Label();
            Lbl_BetType = new System.Windows.Forms.Label();
            Pnl_CodeType.SuspendLayout();
            Pnl_Times.SuspendLayout();
            Pnl_More.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(Nm_KSHT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Nm_YLHT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Nm_ModeExpect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            Pnl_RX.SuspendLayout();
            Pnl_MainInfo.SuspendLayout();
            SuspendLayout();
            // 
            // Lbl_Name
            // 
            Lbl_Name.AutoSize = true;
            Lbl_Name.Location = new System.Drawing.Point(3, 7);
            Lbl_Name.Name = "Lbl_Name";
            Lbl_Name.Size = new System.Drawing.Size(69, 20);
            Lbl_Name.TabIndex = 0;
            Lbl_Name.Text = "重号侦测";
            // 
            // Txt_BTPlan
            // 
            Txt_BTPlan.Location = new System.Drawing.Point(93, 5);
            Txt_BTPlan.Multiline = true;
            Txt_BTPlan.Name = "Txt_BTPlan";
            Txt_BTPlan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Txt_BTPlan.Size = new System.Drawing.Size(233, 75);
            Txt_BTPlan.TabIndex = 0x1a;
            Txt_BTPlan.Text = "1,2,3";
            // 
            // Lbl_FBType
            // 
            Lbl_FBType.AutoSize = true;
            Lbl_FBType.Location = new System.Drawing.Point(3, 43);
            Lbl_FBType.Name = "Lbl_FBType";
            Lbl_FBType.Size = new System.Drawing.Size(84, 20);
            Lbl_FBType.TabIndex = 0x1E;
            Lbl_FBType.Text = "翻倍方式：";
            // 
            // Lbl_Mode
            // 
            Lbl_Mode.AutoSize = true;
            Lbl_Mode.Location = new System.Drawing.Point(3, 8);
            Lbl_Mode.Name = "Lbl_Mode";
            Lbl_Mode.Size = new System.Drawing.Size(84, 20);
            Lbl_Mode.TabIndex = 0xcc;
            Lbl_Mode.Text = "换号规则：";
            // 
            // Cbb_Mode
            // 
            Cbb_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_Mode.FormattingEnabled = true;
            Cbb_Mode.Items.AddRange(new object[] { "每期换号", "挂后换号", "中后换号", "连挂N期换号", "连中N期换号", "累计挂N期换号", "累计中N期换号", "中后或挂N期换号", "挂后或中N期换号", "从不换号", "期期滚" });
            Cbb_Mode.Location = new System.Drawing.Point(77, 5);
            Cbb_Mode.Name = "Cbb_Mode";
            Cbb_Mode.Size = new System.Drawing.Size(120, 28);
            Cbb_Mode.TabIndex = 0xf6;
            Cbb_Mode.SelectedIndexChanged += new System.EventHandler(Cbb_Mode_SelectedIndexChanged);
            // 
            // Cbb_FBType
            // 
            Cbb_FBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_FBType.FormattingEnabled = true;
            Cbb_FBType.Items.AddRange(new object[] { "挂翻倍", "中翻倍" });
            Cbb_FBType.Location = new System.Drawing.Point(77, 40);
            Cbb_FBType.Name = "Cbb_FBType";
            Cbb_FBType.Size = new System.Drawing.Size(120, 28);
            Cbb_FBType.TabIndex = 0xf7;
            // 
            // Lbl_MNBets
            // 
            Lbl_MNBets.AutoSize = true;
            Lbl_MNBets.Location = new System.Drawing.Point(161, 195);
            Lbl_MNBets.Name = "Lbl_MNBets";
            Lbl_MNBets.Size = new System.Drawing.Size(69, 20);
            Lbl_MNBets.TabIndex = 0x101;
            Lbl_MNBets.Text = "循环切换";
            // 
            // Ckb_MN4
            // 
            Ckb_MN4.AutoSize = true;
            Ckb_MN4.Location = new System.Drawing.Point(222, 205);
            Ckb_MN4.Name = "Ckb_MN4";
            Ckb_MN4.Size = new System.Drawing.Size(106, 24);
            Ckb_MN4.TabIndex = 0xff;
            Ckb_MN4.Text = "真实投注输";
            Ckb_MN4.UseVisualStyleBackColor = true;
            Ckb_MN4.CheckedChanged += new System.EventHandler(Ckb_MN4_CheckedChanged);
            // 
            // Ckb_MN3
            // 
            Ckb_MN3.AutoSize = true;
            Ckb_MN3.Location = new System.Drawing.Point(6, 205);
            Ckb_MN3.Name = "Ckb_MN3";
            Ckb_MN3.Size = new System.Drawing.Size(106, 24);
            Ckb_MN3.TabIndex = 0xfd;
            Ckb_MN3.Text = "模拟投注赢";
            Ckb_MN3.UseVisualStyleBackColor = true;
            Ckb_MN3.CheckedChanged += new System.EventHandler(Ckb_MN3_CheckedChanged);
            // 
            // Ckb_MN2
            // 
            Ckb_MN2.AutoSize = true;
            Ckb_MN2.Location = new System.Drawing.Point(222, 180);
            Ckb_MN2.Name = "Ckb_MN2";
            Ckb_MN2.Size = new System.Drawing.Size(106, 24);
            Ckb_MN2.TabIndex = 0xfb;
            Ckb_MN2.Text = "真实投注赢";
            Ckb_MN2.UseVisualStyleBackColor = true;
            Ckb_MN2.CheckedChanged += new System.EventHandler(Ckb_MN2_CheckedChanged);
            // 
            // Ckb_MN1
            // 
            Ckb_MN1.AutoSize = true;
            Ckb_MN1.Location = new System.Drawing.Point(6, 180);
            Ckb_MN1.Name = "Ckb_MN1";
            Ckb_MN1.Size = new System.Drawing.Size(106, 24);
            Ckb_MN1.TabIndex = 0xf9;
            Ckb_MN1.Text = "模拟投注输";
            Ckb_MN1.UseVisualStyleBackColor = true;
            Ckb_MN1.CheckedChanged += new System.EventHandler(Ckb_MN1_CheckedChanged);
            // 
            // Lbl_StopBets
            // 
            Lbl_StopBets.AutoSize = true;
            Lbl_StopBets.Location = new System.Drawing.Point(3, 148);
            Lbl_StopBets.Name = "Lbl_StopBets";
            Lbl_StopBets.Size = new System.Drawing.Size(84, 20);
            Lbl_StopBets.TabIndex = 0x11c;
            Lbl_StopBets.Text = "止损盈亏：";
            // 
            // Ckb_YLStopBets
            // 
            Ckb_YLStopBets.AutoSize = true;
            Ckb_YLStopBets.Location = new System.Drawing.Point(75, 147);
            Ckb_YLStopBets.Name = "Ckb_YLStopBets";
            Ckb_YLStopBets.Size = new System.Drawing.Size(91, 24);
            Ckb_YLStopBets.TabIndex = 0x125;
            Ckb_YLStopBets.Text = "盈利大于";
            Ckb_YLStopBets.UseVisualStyleBackColor = true;
            Ckb_YLStopBets.CheckedChanged += new System.EventHandler(Ckb_YLStopBets_CheckedChanged);
            // 
            // Ckb_KSStopBets
            // 
            Ckb_KSStopBets.AutoSize = true;
            Ckb_KSStopBets.Location = new System.Drawing.Point(226, 147);
            Ckb_KSStopBets.Name = "Ckb_KSStopBets";
            Ckb_KSStopBets.Size = new System.Drawing.Size(91, 24);
            Ckb_KSStopBets.TabIndex = 0x127;
            Ckb_KSStopBets.Text = "亏损大于";
            Ckb_KSStopBets.UseVisualStyleBackColor = true;
            Ckb_KSStopBets.CheckedChanged += new System.EventHandler(Ckb_KSStopBets_CheckedChanged);
            // 
            // Rdb_CodeType2
            // 
            Rdb_CodeType2.AutoSize = true;
            Rdb_CodeType2.Location = new System.Drawing.Point(63, 2);
            Rdb_CodeType2.Name = "Rdb_CodeType2";
            Rdb_CodeType2.Size = new System.Drawing.Size(60, 24);
            Rdb_CodeType2.TabIndex = 0x129;
            Rdb_CodeType2.Text = "反集";
            Rdb_CodeType2.UseVisualStyleBackColor = true;
            // 
            // Rdb_CodeType1
            // 
            Rdb_CodeType1.AutoSize = true;
            Rdb_CodeType1.Checked = true;
            Rdb_CodeType1.Location = new System.Drawing.Point(3, 2);
            Rdb_CodeType1.Name = "Rdb_CodeType1";
            Rdb_CodeType1.Size = new System.Drawing.Size(60, 24);
            Rdb_CodeType1.TabIndex = 0x128;
            Rdb_CodeType1.TabStop = true;
            Rdb_CodeType1.Text = "正集";
            Rdb_CodeType1.UseVisualStyleBackColor = true;
            // 
            // Lbl_CodeType
            // 
            Lbl_CodeType.AutoSize = true;
            Lbl_CodeType.Location = new System.Drawing.Point(3, 78);
            Lbl_CodeType.Name = "Lbl_CodeType";
            Lbl_CodeType.Size = new System.Drawing.Size(84, 20);
            Lbl_CodeType.TabIndex = 0x12a;
            Lbl_CodeType.Text = "投注号码：";
            // 
            // Rdb_BTPlan
            // 
            Rdb_BTPlan.AutoSize = true;
            Rdb_BTPlan.Checked = true;
            Rdb_BTPlan.Location = new System.Drawing.Point(3, 6);
            Rdb_BTPlan.Name = "Rdb_BTPlan";
            Rdb_BTPlan.Size = new System.Drawing.Size(105, 24);
            Rdb_BTPlan.TabIndex = 0x12b;
            Rdb_BTPlan.TabStop = true;
            Rdb_BTPlan.Text = "直线倍投：";
            Rdb_BTPlan.UseVisualStyleBackColor = true;
            Rdb_BTPlan.CheckedChanged += new System.EventHandler(Rdb_BTFN_CheckedChanged);
            // 
            // Pnl_CodeType
            // 
            Pnl_CodeType.Controls.Add(Rdb_CodeType1);
            Pnl_CodeType.Controls.Add(Rdb_CodeType2);
            Pnl_CodeType.Location = new System.Drawing.Point(72, 74);
            Pnl_CodeType.Name = "Pnl_CodeType";
            Pnl_CodeType.Size = new System.Drawing.Size(123, 27);
            Pnl_CodeType.TabIndex = 0x12c;
            // 
            // Pnl_Times
            // 
            Pnl_Times.Controls.Add(Ckb_BTCount);
            Pnl_Times.Controls.Add(Ckb_BTFN);
            Pnl_Times.Controls.Add(Cbb_BTFN);
            Pnl_Times.Controls.Add(Rdb_BTFN);
            Pnl_Times.Controls.Add(Rdb_BTPlan);
            Pnl_Times.Controls.Add(Txt_BTPlan);
            Pnl_Times.Location = new System.Drawing.Point(0, 294);
            Pnl_Times.Name = "Pnl_Times";
            Pnl_Times.Size = new System.Drawing.Size(525, 85);
            Pnl_Times.TabIndex = 0x12d;
            // 
            // Ckb_BTCount
            // 
            Ckb_BTCount.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_BTCount.AutoCheck = false;
            Ckb_BTCount.FlatAppearance.BorderSize = 0;
            Ckb_BTCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_BTCount.Image = IntelligentPlanning.Properties.Resources.MathCount;
            Ckb_BTCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_BTCount.Location = new System.Drawing.Point(3, 33);
            Ckb_BTCount.Name = "Ckb_BTCount";
            Ckb_BTCount.Size = new System.Drawing.Size(80, 25);
            Ckb_BTCount.TabIndex = 0x159;
            Ckb_BTCount.Text = "计算倍投";
            Ckb_BTCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_BTCount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Ckb_BTCount.UseVisualStyleBackColor = true;
            Ckb_BTCount.Click += new System.EventHandler(Ckb_BTCount_Click);
            // 
            // Ckb_BTFN
            // 
            Ckb_BTFN.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_BTFN.AutoCheck = false;
            Ckb_BTFN.FlatAppearance.BorderSize = 0;
            Ckb_BTFN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_BTFN.Image = IntelligentPlanning.Properties.Resources.PlanEdit;
            Ckb_BTFN.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_BTFN.Location = new System.Drawing.Point(332, 33);
            Ckb_BTFN.Name = "Ckb_BTFN";
            Ckb_BTFN.Size = new System.Drawing.Size(80, 25);
            Ckb_BTFN.TabIndex = 0x158;
            Ckb_BTFN.Text = "方案设置";
            Ckb_BTFN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_BTFN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Ckb_BTFN.UseVisualStyleBackColor = true;
            Ckb_BTFN.Click += new System.EventHandler(Ckb_BTFN_Click);
            // 
            // Cbb_BTFN
            // 
            Cbb_BTFN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_BTFN.Enabled = false;
            Cbb_BTFN.FormattingEnabled = true;
            Cbb_BTFN.Location = new System.Drawing.Point(423, 5);
            Cbb_BTFN.Name = "Cbb_BTFN";
            Cbb_BTFN.Size = new System.Drawing.Size(95, 28);
            Cbb_BTFN.TabIndex = 0x12d;
            // 
            // Rdb_BTFN
            // 
            Rdb_BTFN.AutoSize = true;
            Rdb_BTFN.Location = new System.Drawing.Point(332, 6);
            Rdb_BTFN.Name = "Rdb_BTFN";
            Rdb_BTFN.Size = new System.Drawing.Size(105, 24);
            Rdb_BTFN.TabIndex = 0x12c;
            Rdb_BTFN.Text = "高级倍投：";
            Rdb_BTFN.UseVisualStyleBackColor = true;
            Rdb_BTFN.CheckedChanged += new System.EventHandler(Rdb_BTFN_CheckedChanged);
            // 
            // Cbb_PlayName
            // 
            Cbb_PlayName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_PlayName.FormattingEnabled = true;
            Cbb_PlayName.Location = new System.Drawing.Point(406, 62);
            Cbb_PlayName.Name = "Cbb_PlayName";
            Cbb_PlayName.Size = new System.Drawing.Size(110, 28);
            Cbb_PlayName.TabIndex = 0x131;
            Cbb_PlayName.SelectedIndexChanged += new System.EventHandler(Cbb_PlayName_SelectedIndexChanged);
            // 
            // Cbb_PlayType
            // 
            Cbb_PlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_PlayType.FormattingEnabled = true;
            Cbb_PlayType.Location = new System.Drawing.Point(406, 27);
            Cbb_PlayType.Name = "Cbb_PlayType";
            Cbb_PlayType.Size = new System.Drawing.Size(110, 28);
            Cbb_PlayType.TabIndex = 0x130;
            Cbb_PlayType.SelectedIndexChanged += new System.EventHandler(Cbb_PlayType_SelectedIndexChanged);
            // 
            // Lbl_PlayType
            // 
            Lbl_PlayType.AutoSize = true;
            Lbl_PlayType.Location = new System.Drawing.Point(332, 30);
            Lbl_PlayType.Name = "Lbl_PlayType";
            Lbl_PlayType.Size = new System.Drawing.Size(84, 20);
            Lbl_PlayType.TabIndex = 0x12f;
            Lbl_PlayType.Text = "玩法类型：";
            // 
            // Lbl_PlayName
            // 
            Lbl_PlayName.AutoSize = true;
            Lbl_PlayName.Location = new System.Drawing.Point(332, 65);
            Lbl_PlayName.Name = "Lbl_PlayName";
            Lbl_PlayName.Size = new System.Drawing.Size(84, 20);
            Lbl_PlayName.TabIndex = 0x12e;
            Lbl_PlayName.Text = "玩法名称：";
            // 
            // Cbb_Unit
            // 
            Cbb_Unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_Unit.FormattingEnabled = true;
            Cbb_Unit.Items.AddRange(new object[] { "圆", "角", "分", "厘" });
            Cbb_Unit.Location = new System.Drawing.Point(406, 97);
            Cbb_Unit.Name = "Cbb_Unit";
            Cbb_Unit.Size = new System.Drawing.Size(110, 28);
            Cbb_Unit.TabIndex = 0x133;
            // 
            // Lbl_Unit
            // 
            Lbl_Unit.AutoSize = true;
            Lbl_Unit.Location = new System.Drawing.Point(332, 100);
            Lbl_Unit.Name = "Lbl_Unit";
            Lbl_Unit.Size = new System.Drawing.Size(84, 20);
            Lbl_Unit.TabIndex = 0x132;
            Lbl_Unit.Text = "金额模式：";
            // 
            // Pnl_More
            // 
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
            Pnl_More.Location = new System.Drawing.Point(0, 417);
            Pnl_More.Name = "Pnl_More";
            Pnl_More.Size = new System.Drawing.Size(525, 265);
            Pnl_More.TabIndex = 0x135;
            Pnl_More.Visible = false;
            // 
            // Nm_KSHT
            // 
            Nm_KSHT.Enabled = false;
            Nm_KSHT.Location = new System.Drawing.Point(457, 113);
            Nm_KSHT.Name = "Nm_KSHT";
            Nm_KSHT.Size = new System.Drawing.Size(50, 27);
            Nm_KSHT.TabIndex = 0x150;
            Nm_KSHT.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // Lbl_KSHT
            // 
            Lbl_KSHT.AutoSize = true;
            Lbl_KSHT.Enabled = false;
            Lbl_KSHT.Location = new System.Drawing.Point(409, 115);
            Lbl_KSHT.Name = "Lbl_KSHT";
            Lbl_KSHT.Size = new System.Drawing.Size(54, 20);
            Lbl_KSHT.TabIndex = 0x14f;
            Lbl_KSHT.Text = "跳局数";
            // 
            // Txt_KSHT
            // 
            Txt_KSHT.Enabled = false;
            Txt_KSHT.IsIntNum = false;
            Txt_KSHT.Location = new System.Drawing.Point(355, 112);
            Txt_KSHT.Name = "Txt_KSHT";
            Txt_KSHT.Size = new System.Drawing.Size(50, 27);
            Txt_KSHT.SkipChar = "";
            Txt_KSHT.TabIndex = 0x14d;
            Txt_KSHT.Text = "50000";
            // 
            // Ckb_KSHT
            // 
            Ckb_KSHT.AutoSize = true;
            Ckb_KSHT.Location = new System.Drawing.Point(300, 113);
            Ckb_KSHT.Name = "Ckb_KSHT";
            Ckb_KSHT.Size = new System.Drawing.Size(61, 24);
            Ckb_KSHT.TabIndex = 0x14e;
            Ckb_KSHT.Text = "亏损";
            Ckb_KSHT.UseVisualStyleBackColor = true;
            Ckb_KSHT.CheckedChanged += new System.EventHandler(Ckb_KSHT_CheckedChanged);
            // 
            // Nm_YLHT
            // 
            Nm_YLHT.Enabled = false;
            Nm_YLHT.Location = new System.Drawing.Point(232, 112);
            Nm_YLHT.Name = "Nm_YLHT";
            Nm_YLHT.Size = new System.Drawing.Size(50, 27);
            Nm_YLHT.TabIndex = 0x14c;
            Nm_YLHT.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // Lbl_YLHT
            // 
            Lbl_YLHT.AutoSize = true;
            Lbl_YLHT.Enabled = false;
            Lbl_YLHT.Location = new System.Drawing.Point(184, 114);
            Lbl_YLHT.Name = "Lbl_YLHT";
            Lbl_YLHT.Size = new System.Drawing.Size(54, 20);
            Lbl_YLHT.TabIndex = 0x14b;
            Lbl_YLHT.Text = "跳局数";
            // 
            // Lbl_YKHT
            // 
            Lbl_YKHT.AutoSize = true;
            Lbl_YKHT.Location = new System.Drawing.Point(3, 113);
            Lbl_YKHT.Name = "Lbl_YKHT";
            Lbl_YKHT.Size = new System.Drawing.Size(84, 20);
            Lbl_YKHT.TabIndex = 0x148;
            Lbl_YKHT.Text = "盈亏跳转：";
            // 
            // Txt_YLHT
            // 
            Txt_YLHT.Enabled = false;
            Txt_YLHT.IsIntNum = false;
            Txt_YLHT.Location = new System.Drawing.Point(130, 111);
            Txt_YLHT.Name = "Txt_YLHT";
            Txt_YLHT.Size = new System.Drawing.Size(50, 27);
            Txt_YLHT.SkipChar = "";
            Txt_YLHT.TabIndex = 0x149;
            Txt_YLHT.Text = "50000";
            // 
            // Ckb_YLHT
            // 
            Ckb_YLHT.AutoSize = true;
            Ckb_YLHT.Location = new System.Drawing.Point(75, 112);
            Ckb_YLHT.Name = "Ckb_YLHT";
            Ckb_YLHT.Size = new System.Drawing.Size(61, 24);
            Ckb_YLHT.TabIndex = 0x14a;
            Ckb_YLHT.Text = "盈利";
            Ckb_YLHT.UseVisualStyleBackColor = true;
            Ckb_YLHT.CheckedChanged += new System.EventHandler(Ckb_YLHT_CheckedChanged);
            // 
            // BT_Time
            // 
            BT_Time.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            BT_Time.Location = new System.Drawing.Point(1, 228);
            BT_Time.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            BT_Time.Name = "BT_Time";
            BT_Time.Size = new System.Drawing.Size(520, 35);
            BT_Time.TabIndex = 0x13d;
            // 
            // Lbl_ModeExpect
            // 
            Lbl_ModeExpect.AutoSize = true;
            Lbl_ModeExpect.Location = new System.Drawing.Point(267, 9);
            Lbl_ModeExpect.Name = "Lbl_ModeExpect";
            Lbl_ModeExpect.Size = new System.Drawing.Size(24, 20);
            Lbl_ModeExpect.TabIndex = 0x13b;
            Lbl_ModeExpect.Text = "期";
            // 
            // Nm_ModeExpect
            // 
            Nm_ModeExpect.Location = new System.Drawing.Point(203, 6);
            Nm_ModeExpect.Name = "Nm_ModeExpect";
            Nm_ModeExpect.Size = new System.Drawing.Size(60, 27);
            Nm_ModeExpect.TabIndex = 0x13a;
            Nm_ModeExpect.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // Txt_MN1
            // 
            Txt_MN1.Enabled = false;
            Txt_MN1.IsIntNum = false;
            Txt_MN1.Location = new System.Drawing.Point(97, 178);
            Txt_MN1.Name = "Txt_MN1";
            Txt_MN1.Size = new System.Drawing.Size(60, 27);
            Txt_MN1.SkipChar = "";
            Txt_MN1.TabIndex = 0xfa;
            Txt_MN1.Text = "50000";
            // 
            // Txt_MN2
            // 
            Txt_MN2.Enabled = false;
            Txt_MN2.IsIntNum = false;
            Txt_MN2.Location = new System.Drawing.Point(313, 178);
            Txt_MN2.Name = "Txt_MN2";
            Txt_MN2.Size = new System.Drawing.Size(60, 27);
            Txt_MN2.SkipChar = "";
            Txt_MN2.TabIndex = 0xfc;
            Txt_MN2.Text = "50000";
            // 
            // Txt_MN3
            // 
            Txt_MN3.Enabled = false;
            Txt_MN3.IsIntNum = false;
            Txt_MN3.Location = new System.Drawing.Point(97, 203);
            Txt_MN3.Name = "Txt_MN3";
            Txt_MN3.Size = new System.Drawing.Size(60, 27);
            Txt_MN3.SkipChar = "";
            Txt_MN3.TabIndex = 0xfe;
            Txt_MN3.Text = "50000";
            // 
            // Txt_MN4
            // 
            Txt_MN4.Enabled = false;
            Txt_MN4.IsIntNum = false;
            Txt_MN4.Location = new System.Drawing.Point(313, 203);
            Txt_MN4.Name = "Txt_MN4";
            Txt_MN4.Size = new System.Drawing.Size(60, 27);
            Txt_MN4.SkipChar = "";
            Txt_MN4.TabIndex = 0x100;
            Txt_MN4.Text = "50000";
            // 
            // Txt_KSStopBets
            // 
            Txt_KSStopBets.Enabled = false;
            Txt_KSStopBets.IsIntNum = false;
            Txt_KSStopBets.Location = new System.Drawing.Point(306, 146);
            Txt_KSStopBets.Name = "Txt_KSStopBets";
            Txt_KSStopBets.Size = new System.Drawing.Size(60, 27);
            Txt_KSStopBets.SkipChar = "";
            Txt_KSStopBets.TabIndex = 0x126;
            Txt_KSStopBets.Text = "50000";
            // 
            // Txt_YLStopBets
            // 
            Txt_YLStopBets.Enabled = false;
            Txt_YLStopBets.IsIntNum = false;
            Txt_YLStopBets.Location = new System.Drawing.Point(155, 146);
            Txt_YLStopBets.Name = "Txt_YLStopBets";
            Txt_YLStopBets.Size = new System.Drawing.Size(60, 27);
            Txt_YLStopBets.SkipChar = "";
            Txt_YLStopBets.TabIndex = 0x11f;
            Txt_YLStopBets.Text = "50000";
            // 
            // Lbl_MoreHint
            // 
            Lbl_MoreHint.AutoSize = true;
            Lbl_MoreHint.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold);
            Lbl_MoreHint.Location = new System.Drawing.Point(88, 389);
            Lbl_MoreHint.Name = "Lbl_MoreHint";
            Lbl_MoreHint.Size = new System.Drawing.Size(174, 19);
            Lbl_MoreHint.TabIndex = 0x13a;
            Lbl_MoreHint.Text = "【设置更多参数请点击】\r\n";
            // 
            // Txt_BetsJK
            // 
            Txt_BetsJK.Enabled = false;
            Txt_BetsJK.Location = new System.Drawing.Point(334, 158);
            Txt_BetsJK.Name = "Txt_BetsJK";
            Txt_BetsJK.Size = new System.Drawing.Size(182, 27);
            Txt_BetsJK.TabIndex = 0x13e;
            // 
            // Ckb_BetsJK
            // 
            Ckb_BetsJK.AutoSize = true;
            Ckb_BetsJK.Location = new System.Drawing.Point(334, 132);
            Ckb_BetsJK.Name = "Ckb_BetsJK";
            Ckb_BetsJK.Size = new System.Drawing.Size(91, 24);
            Ckb_BetsJK.TabIndex = 0x13d;
            Ckb_BetsJK.Text = "投注监控";
            Ckb_BetsJK.UseVisualStyleBackColor = true;
            Ckb_BetsJK.CheckedChanged += new System.EventHandler(Ckb_BetsJK_CheckedChanged);
            // 
            // Cbb_BetsJKMode
            // 
            Cbb_BetsJKMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_BetsJKMode.Enabled = false;
            Cbb_BetsJKMode.FormattingEnabled = true;
            Cbb_BetsJKMode.Items.AddRange(new object[] { "一直监控", "仅开始监控" });
            Cbb_BetsJKMode.Location = new System.Drawing.Point(406, 189);
            Cbb_BetsJKMode.Name = "Cbb_BetsJKMode";
            Cbb_BetsJKMode.Size = new System.Drawing.Size(110, 28);
            Cbb_BetsJKMode.TabIndex = 0x140;
            // 
            // Ckb_BetsJKMode
            // 
            Ckb_BetsJKMode.AutoSize = true;
            Ckb_BetsJKMode.Enabled = false;
            Ckb_BetsJKMode.Location = new System.Drawing.Point(332, 192);
            Ckb_BetsJKMode.Name = "Ckb_BetsJKMode";
            Ckb_BetsJKMode.Size = new System.Drawing.Size(84, 20);
            Ckb_BetsJKMode.TabIndex = 0x13f;
            Ckb_BetsJKMode.Text = "监控模式：";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            errorProvider.Icon = (System.Drawing.Icon)resources.GetObject("errorProvider_0.Icon");
            // 
            // Pnl_RX
            // 
            Pnl_RX.Controls.Add(Ckb_WZ5);
            Pnl_RX.Controls.Add(Ckb_WZ4);
            Pnl_RX.Controls.Add(Ckb_WZ3);
            Pnl_RX.Controls.Add(Ckb_WZ2);
            Pnl_RX.Controls.Add(Lbl_RXZJ);
            Pnl_RX.Controls.Add(Txt_RXZJ);
            Pnl_RX.Controls.Add(Ckb_WZ1);
            Pnl_RX.Location = new System.Drawing.Point(329, 224);
            Pnl_RX.Name = "Pnl_RX";
            Pnl_RX.Size = new System.Drawing.Size(195, 65);
            Pnl_RX.TabIndex = 0x14e;
            // 
            // Ckb_WZ5
            // 
            Ckb_WZ5.AutoSize = true;
            Ckb_WZ5.Location = new System.Drawing.Point(153, 38);
            Ckb_WZ5.Name = "Ckb_WZ5";
            Ckb_WZ5.Size = new System.Drawing.Size(46, 24);
            Ckb_WZ5.TabIndex = 0x14d;
            Ckb_WZ5.Text = "个";
            Ckb_WZ5.UseVisualStyleBackColor = true;
            Ckb_WZ5.Visible = false;
            Ckb_WZ5.CheckedChanged += new System.EventHandler(Ckb_WZ1_CheckedChanged);
            // 
            // Ckb_WZ4
            // 
            Ckb_WZ4.AutoSize = true;
            Ckb_WZ4.Location = new System.Drawing.Point(116, 38);
            Ckb_WZ4.Name = "Ckb_WZ4";
            Ckb_WZ4.Size = new System.Drawing.Size(46, 24);
            Ckb_WZ4.TabIndex = 0x14c;
            Ckb_WZ4.Text = "十";
            Ckb_WZ4.UseVisualStyleBackColor = true;
            Ckb_WZ4.Visible = false;
            Ckb_WZ4.CheckedChanged += new System.EventHandler(Ckb_WZ1_CheckedChanged);
            // 
            // Ckb_WZ3
            // 
            Ckb_WZ3.AutoSize = true;
            Ckb_WZ3.Location = new System.Drawing.Point(79, 38);
            Ckb_WZ3.Name = "Ckb_WZ3";
            Ckb_WZ3.Size = new System.Drawing.Size(46, 24);
            Ckb_WZ3.TabIndex = 0x14b;
            Ckb_WZ3.Text = "百";
            Ckb_WZ3.UseVisualStyleBackColor = true;
            Ckb_WZ3.Visible = false;
            Ckb_WZ3.CheckedChanged += new System.EventHandler(Ckb_WZ1_CheckedChanged);
            // 
            // Ckb_WZ2
            // 
            Ckb_WZ2.AutoSize = true;
            Ckb_WZ2.Location = new System.Drawing.Point(42, 38);
            Ckb_WZ2.Name = "Ckb_WZ2";
            Ckb_WZ2.Size = new System.Drawing.Size(46, 24);
            Ckb_WZ2.TabIndex = 0x14a;
            Ckb_WZ2.Text = "千";
            Ckb_WZ2.UseVisualStyleBackColor = true;
            Ckb_WZ2.Visible = false;
            Ckb_WZ2.CheckedChanged += new System.EventHandler(Ckb_WZ1_CheckedChanged);
            // 
            // Lbl_RXZJ
            // 
            Lbl_RXZJ.AutoSize = true;
            Lbl_RXZJ.Location = new System.Drawing.Point(3, 5);
            Lbl_RXZJ.Name = "Lbl_RXZJ";
            Lbl_RXZJ.Size = new System.Drawing.Size(80, 20);
            Lbl_RXZJ.TabIndex = 0x143;
            Lbl_RXZJ.Text = "中几=中：";
            Lbl_RXZJ.Visible = false;
            // 
            // Txt_RXZJ
            // 
            Txt_RXZJ.IsIntNum = true;
            Txt_RXZJ.Location = new System.Drawing.Point(78, 2);
            Txt_RXZJ.Name = "Txt_RXZJ";
            Txt_RXZJ.Size = new System.Drawing.Size(110, 27);
            Txt_RXZJ.SkipChar = ",-";
            Txt_RXZJ.TabIndex = 0x144;
            Txt_RXZJ.Text = "1-10";
            Txt_RXZJ.Visible = false;
            // 
            // Ckb_WZ1
            // 
            Ckb_WZ1.AutoSize = true;
            Ckb_WZ1.Location = new System.Drawing.Point(5, 38);
            Ckb_WZ1.Name = "Ckb_WZ1";
            Ckb_WZ1.Size = new System.Drawing.Size(46, 24);
            Ckb_WZ1.TabIndex = 0x149;
            Ckb_WZ1.Text = "万";
            Ckb_WZ1.UseVisualStyleBackColor = true;
            Ckb_WZ1.Visible = false;
            Ckb_WZ1.CheckedChanged += new System.EventHandler(Ckb_WZ1_CheckedChanged);
            // 
            // Ckb_More
            // 
            Ckb_More.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_More.AutoCheck = false;
            Ckb_More.FlatAppearance.BorderSize = 0;
            Ckb_More.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_More.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold);
            Ckb_More.Image = IntelligentPlanning.Properties.Resources.WindowDown;
            Ckb_More.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_More.Location = new System.Drawing.Point(6, 382);
            Ckb_More.Name = "Ckb_More";
            Ckb_More.Size = new System.Drawing.Size(80, 25);
            Ckb_More.TabIndex = 0x158;
            Ckb_More.Text = "更多设置";
            Ckb_More.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_More.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Ckb_More.UseVisualStyleBackColor = true;
            Ckb_More.Click += new System.EventHandler(Ckb_More_Click);
            // 
            // Ckb_EditJK
            // 
            Ckb_EditJK.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_EditJK.AutoCheck = false;
            Ckb_EditJK.FlatAppearance.BorderSize = 0;
            Ckb_EditJK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_EditJK.Image = IntelligentPlanning.Properties.Resources.EditHot;
            Ckb_EditJK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_EditJK.Location = new System.Drawing.Point(436, 129);
            Ckb_EditJK.Name = "Ckb_EditJK";
            Ckb_EditJK.Size = new System.Drawing.Size(80, 25);
            Ckb_EditJK.TabIndex = 0x159;
            Ckb_EditJK.Text = "快速输入";
            Ckb_EditJK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_EditJK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Ckb_EditJK.UseVisualStyleBackColor = true;
            Ckb_EditJK.Click += new System.EventHandler(Ckb_EditJK_Click);
            // 
            // Txt_LastCode
            // 
            Txt_LastCode.Location = new System.Drawing.Point(75, 4);
            Txt_LastCode.Name = "Txt_LastCode";
            Txt_LastCode.ReadOnly = true;
            Txt_LastCode.Size = new System.Drawing.Size(174, 27);
            Txt_LastCode.TabIndex = 0x9f;
            // 
            // Lbl_LastCode
            // 
            Lbl_LastCode.AutoSize = true;
            Lbl_LastCode.Location = new System.Drawing.Point(1, 6);
            Lbl_LastCode.Name = "Lbl_LastCode";
            Lbl_LastCode.Size = new System.Drawing.Size(84, 20);
            Lbl_LastCode.TabIndex = 0x9e;
            Lbl_LastCode.Text = "上期开奖：";
            // 
            // Ckb_Refresh
            // 
            Ckb_Refresh.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_Refresh.AutoCheck = false;
            Ckb_Refresh.FlatAppearance.BorderSize = 0;
            Ckb_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_Refresh.Image = IntelligentPlanning.Properties.Resources.Refresh;
            Ckb_Refresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_Refresh.Location = new System.Drawing.Point(255, 20);
            Ckb_Refresh.Name = "Ckb_Refresh";
            Ckb_Refresh.Size = new System.Drawing.Size(60, 25);
            Ckb_Refresh.TabIndex = 0x149;
            Ckb_Refresh.Text = "刷新";
            Ckb_Refresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_Refresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Ckb_Refresh.UseVisualStyleBackColor = true;
            Ckb_Refresh.Click += new System.EventHandler(checkBox1_Click);
            // 
            // Pnl_MainInfo
            // 
            Pnl_MainInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Pnl_MainInfo.Controls.Add(Ckb_IsAntiSet);
            Pnl_MainInfo.Controls.Add(Ckb_RefreshBets);
            Pnl_MainInfo.Controls.Add(Txt_BetCode);
            Pnl_MainInfo.Controls.Add(Lbl_NumberValue);
            Pnl_MainInfo.Controls.Add(Lbl_BetCount);
            Pnl_MainInfo.Controls.Add(Cbb_BetType);
            Pnl_MainInfo.Controls.Add(Ckb_Refresh);
            Pnl_MainInfo.Controls.Add(Lbl_NewCode);
            Pnl_MainInfo.Controls.Add(Lbl_LastCode);
            Pnl_MainInfo.Controls.Add(Txt_NewCode);
            Pnl_MainInfo.Controls.Add(Txt_CodeNum);
            Pnl_MainInfo.Controls.Add(Txt_ZgNum);
            Pnl_MainInfo.Controls.Add(Txt_LastCode);
            Pnl_MainInfo.Controls.Add(Lbl_CodeNum);
            Pnl_MainInfo.Controls.Add(Lbl_ZgNum);
            Pnl_MainInfo.Controls.Add(Lbl_BetType);
            Pnl_MainInfo.Location = new System.Drawing.Point(6, 30);
            Pnl_MainInfo.Name = "Pnl_MainInfo";
            Pnl_MainInfo.Size = new System.Drawing.Size(320, 258);
            Pnl_MainInfo.TabIndex = 0x13b;
            // 
            // Ckb_IsAntiSet
            // 
            Ckb_IsAntiSet.AutoSize = true;
            Ckb_IsAntiSet.Location = new System.Drawing.Point(183, 144);
            Ckb_IsAntiSet.Name = "Ckb_IsAntiSet";
            Ckb_IsAntiSet.Size = new System.Drawing.Size(61, 24);
            Ckb_IsAntiSet.TabIndex = 0x14f;
            Ckb_IsAntiSet.Text = "反集";
            Ckb_IsAntiSet.UseVisualStyleBackColor = true;
            // 
            // Ckb_RefreshBets
            // 
            Ckb_RefreshBets.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_RefreshBets.AutoCheck = false;
            Ckb_RefreshBets.FlatAppearance.BorderSize = 0;
            Ckb_RefreshBets.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_RefreshBets.Image = IntelligentPlanning.Properties.Resources.Refresh;
            Ckb_RefreshBets.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_RefreshBets.Location = new System.Drawing.Point(246, 140);
            Ckb_RefreshBets.Name = "Ckb_RefreshBets";
            Ckb_RefreshBets.Size = new System.Drawing.Size(60, 28);
            Ckb_RefreshBets.TabIndex = 0x14e;
            Ckb_RefreshBets.Text = "刷新";
            Ckb_RefreshBets.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_RefreshBets.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            Ckb_RefreshBets.UseVisualStyleBackColor = true;
            Ckb_RefreshBets.Click += new System.EventHandler(Ckb_RefreshBets_CheckedChanged);
            // 
            // Txt_BetCode
            // 
            Txt_BetCode.Location = new System.Drawing.Point(12, 171);
            Txt_BetCode.Multiline = true;
            Txt_BetCode.Name = "Txt_BetCode";
            Txt_BetCode.ReadOnly = true;
            Txt_BetCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Txt_BetCode.Size = new System.Drawing.Size(298, 82);
            Txt_BetCode.TabIndex = 0x14b;
            Txt_BetCode.KeyUp += new System.Windows.Forms.KeyEventHandler(Txt_BetCode_KeyUp);
            Txt_BetCode.KeyDown += new System.Windows.Forms.KeyEventHandler(Txt_BetCode_KeyDown);
            Txt_BetCode.Leave += new System.EventHandler(Txt_BetCode_Leave);
            // 
            // Lbl_NumberValue
            // 
            Lbl_NumberValue.AutoSize = true;
            Lbl_NumberValue.Location = new System.Drawing.Point(76, 144);
            Lbl_NumberValue.Name = "Lbl_NumberValue";
            Lbl_NumberValue.Size = new System.Drawing.Size(27, 20);
            Lbl_NumberValue.TabIndex = 0x14d;
            Lbl_NumberValue.Text = "00";
            // 
            // Lbl_BetCount
            // 
            Lbl_BetCount.AutoSize = true;
            Lbl_BetCount.Location = new System.Drawing.Point(4, 144);
            Lbl_BetCount.Name = "Lbl_BetCount";
            Lbl_BetCount.Size = new System.Drawing.Size(84, 20);
            Lbl_BetCount.TabIndex = 0x14c;
            Lbl_BetCount.Text = "投注号码：";
            // 
            // Cbb_BetType
            // 
            Cbb_BetType.FormattingEnabled = true;
            Cbb_BetType.Items.AddRange(new object[] { "最近开出", "固定号码" });
            Cbb_BetType.Location = new System.Drawing.Point(205, 72);
            Cbb_BetType.Name = "Cbb_BetType";
            Cbb_BetType.Size = new System.Drawing.Size(105, 28);
            Cbb_BetType.TabIndex = 0x14a;
            Cbb_BetType.SelectedValueChanged += new System.EventHandler(Cbb_BetType_SelectedValueChanged);
            // 
            // Lbl_NewCode
            // 
            Lbl_NewCode.AutoSize = true;
            Lbl_NewCode.Location = new System.Drawing.Point(1, 38);
            Lbl_NewCode.Name = "Lbl_NewCode";
            Lbl_NewCode.Size = new System.Drawing.Size(84, 20);
            Lbl_NewCode.TabIndex = 0x9e;
            Lbl_NewCode.Text = "最新开奖：";
            // 
            // Txt_NewCode
            // 
            Txt_NewCode.Location = new System.Drawing.Point(75, 39);
            Txt_NewCode.Name = "Txt_NewCode";
            Txt_NewCode.ReadOnly = true;
            Txt_NewCode.Size = new System.Drawing.Size(174, 27);
            Txt_NewCode.TabIndex = 0x9f;
            // 
            // Txt_CodeNum
            // 
            Txt_CodeNum.Location = new System.Drawing.Point(76, 105);
            Txt_CodeNum.Name = "Txt_CodeNum";
            Txt_CodeNum.Size = new System.Drawing.Size(53, 27);
            Txt_CodeNum.TabIndex = 0x13e;
            // 
            // Txt_ZgNum
            // 
            Txt_ZgNum.Location = new System.Drawing.Point(76, 72);
            Txt_ZgNum.Name = "Txt_ZgNum";
            Txt_ZgNum.Size = new System.Drawing.Size(53, 27);
            Txt_ZgNum.TabIndex = 0x13e;
            // 
            // Lbl_CodeNum
            // 
            Lbl_CodeNum.AutoSize = true;
            Lbl_CodeNum.Location = new System.Drawing.Point(1, 108);
            Lbl_CodeNum.Name = "Lbl_CodeNum";
            Lbl_CodeNum.Size = new System.Drawing.Size(84, 20);
            Lbl_CodeNum.TabIndex = 0x9e;
            Lbl_CodeNum.Text = "号码个数：";
            // 
            // Lbl_ZgNum
            // 
            Lbl_ZgNum.AutoSize = true;
            Lbl_ZgNum.Location = new System.Drawing.Point(1, 73);
            Lbl_ZgNum.Name = "Lbl_ZgNum";
            Lbl_ZgNum.Size = new System.Drawing.Size(84, 20);
            Lbl_ZgNum.TabIndex = 0x9e;
            Lbl_ZgNum.Text = "重号个数：";
            // 
            // Lbl_BetType
            // 
            Lbl_BetType.AutoSize = true;
            Lbl_BetType.Location = new System.Drawing.Point(135, 76);
            Lbl_BetType.Name = "Lbl_BetType";
            Lbl_BetType.Size = new System.Drawing.Size(84, 20);
            Lbl_BetType.TabIndex = 0x9e;
            Lbl_BetType.Text = "出号类型：";
            // 
            // FNZGCHLine
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(Ckb_EditJK);
            Controls.Add(Ckb_More);
            Controls.Add(Pnl_RX);
            Controls.Add(Cbb_BetsJKMode);
            Controls.Add(Ckb_BetsJKMode);
            Controls.Add(Txt_BetsJK);
            Controls.Add(Ckb_BetsJK);
            Controls.Add(Pnl_MainInfo);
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
            Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "FNZGCHLine";
            Size = new System.Drawing.Size(525, 685);
            Load += new System.EventHandler(FNZGJCLine_Load);
            Pnl_CodeType.ResumeLayout(false);
            Pnl_CodeType.PerformLayout();
            Pnl_Times.ResumeLayout(false);
            Pnl_Times.PerformLayout();
            Pnl_More.ResumeLayout(false);
            Pnl_More.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(Nm_KSHT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Nm_YLHT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Nm_ModeExpect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            Pnl_RX.ResumeLayout(false);
            Pnl_RX.PerformLayout();
            Pnl_MainInfo.ResumeLayout(false);
            Pnl_MainInfo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// The isLoaded guard makes this setup run only once even if Load fires again. isLoaded is
        /// set last, so any UpdatePlan triggered while the lists are being built is skipped.
        /// </summary>
        private void FNZGJCLine_Load(object sender, EventArgs e)
        {
            if (!isLoaded)
            {
                LabelList = new List<Label> { Lbl_Name, Lbl_NumberValue };
                Class1.smethod_382(LabelList);
                moreControls = new List<Control> { Pnl_More };
                Ckb_More.ForeColor = Class11.GetForeColor();
                Lbl_MoreHint.ForeColor = Class11.smethod_4();
                // Attaches the monitoring-pattern explanation to Ckb_BetsJK through errorProvider.
                Class1.smethod_142(errorProvider, Ckb_BetsJK, "当方案历史中挂情况满足设定条件时开始投注（0表示挂，1表示中），例如设置000就表示连挂3期后开始投注。");
                positionCheckBoxes = new List<CheckBox> { Ckb_WZ1, Ckb_WZ2, Ckb_WZ3, Ckb_WZ4, Ckb_WZ5 };
                List<CheckBox> buttonList = new List<CheckBox> { Ckb_EditJK, Ckb_BTCount, Ckb_BTFN, Ckb_More, Ckb_RefreshBets };
                Class1.smethod_375(buttonList);
                Class1.smethod_413(Cbb_Unit, Cbb_Mode);
                // The chained assignment gives all nine simulated and real bet controls the same
                // visibility: hidden when the account configuration sets IsHideMNBets.
                Ckb_MN1.Visible = (Txt_MN1.Visible = (Ckb_MN2.Visible = (Txt_MN2.Visible = (Ckb_MN3.Visible = (Txt_MN3.Visible = (Ckb_MN4.Visible = (Txt_MN4.Visible = (Lbl_MNBets.Visible = !Class11.scaccountData_0.Configuration.IsHideMNBets))))))));
                isLoaded = true;
            }
        }

        /// <summary>
        /// Loads saved control state, then defaults Cbb_Mode and Cbb_FBType to their first entry
        /// when nothing was restored. Without this, GetSchemeMode and GetFBType would cast -1 into
        /// their enums.
        /// </summary>
        public void SetControlInfoByReg(string pRegScenarionConfigPath)
        {
            regConfigPath = pRegScenarionConfigPath + "\\" + Name;
            regControls = new List<Control>();
            regExtraControls = new List<Control>();
            Class1.smethod_1(regControls, regConfigPath);
            Class1.smethod_3(regExtraControls, regConfigPath);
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
        /// Writes back through the lists and path that SetControlInfoByReg created.
        /// </summary>
        public void SaveControlInfoByReg()
        {
            Class1.smethod_0(regControls, regConfigPath);
            Class1.smethod_2(regExtraControls, regConfigPath);
        }

        /// <summary>
        /// Each amount box starts disabled and becomes editable only while its checkbox is checked;
        /// the next three handlers follow the same rule.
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
        /// Runs for both radio buttons, on uncheck as well as check. Reading both Checked states
        /// keeps the straight-plan inputs and the advanced-plan inputs enabled exactly opposite
        /// each other.
        /// </summary>
        private void Rdb_BTFN_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BTPlan.Enabled = (Ckb_BTCount.Enabled = Rdb_BTPlan.Checked);
            Cbb_BTFN.Enabled = (Ckb_BTFN.Enabled = Rdb_BTFN.Checked);
        }

        /// <summary>
        /// Reloads the play names for the chosen type, drops every name containing "定位胆", and for
        /// the PC28 group keeps only the first name. It then selects the first entry and shows the
        /// hit-range input according to smethod_260.
        /// </summary>
        private void Cbb_PlayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = Cbb_PlayType.Text;
            List<string> list = Class1.smethod_288(text);
            // Walking backwards keeps RemoveAt from shifting entries that have not yet been
            // checked.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].Contains("定位胆"))
                {
                    list.RemoveAt(i);
                }
            }
            if (Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                list = new List<string>
                {
                    list.ElementAt(0)
                };
            }
            Class1.smethod_386(Cbb_PlayName, list);
            // Changing the selection raises Cbb_PlayName_SelectedIndexChanged, which refreshes the
            // position boxes and the preview before the check below runs.
            Cbb_PlayName.SelectedIndex = 0;
            Lbl_RXZJ.Visible = (Txt_RXZJ.Visible = Class1.smethod_260(text));
            if (Class11.ptbase_0.IsSupportTenThousand(Class11.configurationStatus_0.Lottery.Type, Cbb_PlayType.Text + Cbb_PlayName.Text))
            {
                Ckb_WZ1.Enabled = true;
            }
            else
            {
                // Unchecked before disabling, because GetPositionValue reads Checked without
                // looking at Enabled.
                Ckb_WZ1.Checked = false;
                Ckb_WZ1.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the five position boxes only for plays where smethod_261 holds, and pre-checks the
        /// rightmost IndexList.Count boxes. With Count 2, i=4 gives 0&lt;2 and i=3 gives 1&lt;2, so
        /// Ckb_WZ5 and Ckb_WZ4 are checked and the rest cleared. Each change also reaches
        /// UpdatePlan through the shared position handler.
        /// </summary>
        private void Cbb_PlayName_SelectedIndexChanged(object sender, EventArgs e)
        {
            Ckb_WZ1.Visible = (Ckb_WZ2.Visible = (Ckb_WZ3.Visible = (Ckb_WZ4.Visible = (Ckb_WZ5.Visible = Class1.smethod_261(Play)))));
            if (Class1.smethod_261(Play))
            {
                for (int i = 4; i >= 0; i--)
                {
                    CheckBox val = positionCheckBoxes[i];
                    val.Checked = ((4 - i) < PlayInfo.IndexList.Count);
                }
            }
            UpdatePlan();
            if (Class11.ptbase_0.IsSupportTenThousand(Class11.configurationStatus_0.Lottery.Type, Cbb_PlayType.Text + Cbb_PlayName.Text))
            {
                Ckb_WZ1.Enabled = true;
            }
            else
            {
                Ckb_WZ1.Checked = false;
                Ckb_WZ1.Enabled = false;
            }
        }

        private void Nm_YLExpect_ValueChanged(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        /// <summary>
        /// Shows the period count only for rules whose text contains "N". For example "连挂N期换号"
        /// shows it, while "每期换号" hides it.
        /// </summary>
        private void Cbb_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = Cbb_Mode.Text;
            Nm_ModeExpect.Visible = (Lbl_ModeExpect.Visible = text.Contains("N"));
        }

        /// <summary>
        /// The pattern box, the mode label and the mode combo are enabled together with the
        /// monitoring checkbox.
        /// </summary>
        private void Ckb_BetsJK_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BetsJK.Enabled = Ckb_BetsJK.Checked;
            Ckb_BetsJKMode.Enabled = (Cbb_BetsJKMode.Enabled = Ckb_BetsJK.Checked);
        }

        /// <summary>
        /// Enables the amount, label and jump count for the profit jump together; the loss handler
        /// below does the same for its three controls.
        /// </summary>
        private void Ckb_YLHT_CheckedChanged(object sender, EventArgs e)
        {
            Txt_YLHT.Enabled = (Lbl_YLHT.Enabled = (Nm_YLHT.Enabled = Ckb_YLHT.Checked));
        }

        private void Ckb_KSHT_CheckedChanged(object sender, EventArgs e)
        {
            Txt_KSHT.Enabled = (Lbl_KSHT.Enabled = (Nm_KSHT.Enabled = Ckb_KSHT.Checked));
        }

        /// <summary>
        /// Shared by all five position boxes. The isLoaded check stops checks applied before Load
        /// from building a preview.
        /// </summary>
        private void Ckb_WZ1_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoaded)
            {
                UpdatePlan();
            }
        }

        /// <summary>
        /// Opens FrmInputJK modally and copies the static OutValue only on OK; cancel leaves the
        /// pattern text unchanged.
        /// </summary>
        private void Ckb_EditJK_Click(object sender, EventArgs e)
        {
            FrmInputJK val = new FrmInputJK();
            if (val.ShowDialog() == DialogResult.OK)
            {
                string outValue = FrmInputJK.OutValue;
                Txt_BetsJK.Text = outValue;
            }
        }

        /// <summary>
        /// Order matters here. The play-type list is filled before the saved type is selected, the
        /// name is selected next, and SetPositionValue runs after that so smethod_261(Play) sees
        /// the loaded play. pInfo must really be an FNZGCH, or the cast below throws.
        /// </summary>
        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            // Outside PC28 the play type list holds only "定位胆"; for PC28 it comes from
            // Class11.dictionary_14 through smethod_187.
            List<string> list = new List<string>
            {
                "定位胆"
            };
            if (Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                list = Class1.smethod_187(Class11.dictionary_14);
            }
            Class1.smethod_386(Cbb_PlayType, list);
            ConfigurationStatus.FNZGCH val = (ConfigurationStatus.FNZGCH)pInfo;
            Class1.smethod_386(Cbb_BTFN, Class11.list_7);
            Class1.smethod_385(Cbb_PlayType, pInfo.PlayType);
            Class1.smethod_385(Cbb_PlayName, pInfo.PlayName);
            if (Class1.ShouldLockUnitToYuan())
            {
                // Writes into the caller's object, so the forced Yuan unit stays in pInfo after
                // this call.
                pInfo.Unit = ConfigurationStatus.SCUnitType.Yuan;
            }
            Cbb_Unit.SelectedIndex = (int)pInfo.Unit;
            Class1.LockUnitToYuanIfJNDPC28(Cbb_Unit);
            Ckb_BetsJK.Checked = pInfo.BetsJKSelect;
            Txt_BetsJK.Text = pInfo.string_3;
            Cbb_BetsJKMode.SelectedIndex = (int)pInfo.jkmode_0;
            Txt_RXZJ.Text = val.RXZJ;
            SetPositionValue(val.RXWZList);
            Cbb_Mode.SelectedIndex = (int)pInfo.Mode;
            Nm_ModeExpect.Value = (decimal)pInfo.ModeExpect;
            Cbb_FBType.SelectedIndex = (int)pInfo.FBInfo;
            Rdb_CodeType1.Checked = pInfo.IsBetsZJ;
            Rdb_CodeType2.Checked = !pInfo.IsBetsZJ;
            Rdb_BTPlan.Checked = pInfo.BTType == ConfigurationStatus.SCTimesType.Plan;
            Rdb_BTFN.Checked = pInfo.BTType == ConfigurationStatus.SCTimesType.FN;
            Txt_BTPlan.Text = Class1.smethod_95(pInfo.list_0, ",");
            Class1.smethod_385(Cbb_BTFN, pInfo.BTFNName);
            isMoreVisible = pInfo.VisibleMore;
            // Setting the index raises Cbb_BetType_SelectedValueChanged, which shows or hides the
            // count and anti-set fields for this code source.
            Cbb_BetType.SelectedIndex = Convert.ToInt32(val.zgchType);
            Txt_ZgNum.Text = val.ZGCount;
            Txt_CodeNum.Text = val.ZJCount;
            Ckb_IsAntiSet.Checked = val.IsAntiSet;
            // The mapping crosses over: Ckb_MN1 and Ckb_MN3 hold ZSBets 1 and 2, while Ckb_MN2 and
            // Ckb_MN4 hold MNBets 1 and 2. GetControlValue uses the same mapping in reverse.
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
            Nm_YLHT.Value = (decimal)pInfo.YLHTID;
            Nm_KSHT.Value = (decimal)pInfo.KSHTID;
            Ckb_YLStopBets.Checked = pInfo.YLStopSelect;
            Ckb_KSStopBets.Checked = pInfo.KSStopSelect;
            Txt_YLStopBets.Text = pInfo.string_6;
            Txt_KSStopBets.Text = pInfo.string_7;
            BT_Time.SetControlValue(pInfo);
            // RefreshMoreVisible needs moreControls from Load, and UpdatePlan does nothing before
            // Load.
            RefreshMoreVisible();
            UpdatePlan();
        }

        /// <summary>
        /// BT_Time fills the new object first through the ref parameter, and all later fields are
        /// set on that same object. The checks run in this order: empty pattern, pattern
        /// characters, position count, monitoring combined with a rule other than the first, empty
        /// straight plan, then each plan entry. The first failure sets pError and returns null.
        /// </summary>
        public ConfigurationStatus.FNZGCH GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNZGCH();
            BT_Time.GetControlValue(ref pInfo);
            ConfigurationStatus.FNZGCH val2 = (ConfigurationStatus.FNZGCH)pInfo;
            val2.PlayType = Cbb_PlayType.Text;
            val2.PlayName = Cbb_PlayName.Text;
            val2.Unit = GetUnitType();
            val2.BetsJKSelect = Ckb_BetsJK.Checked;
            val2.string_3 = Txt_BetsJK.Text;
            // An empty pattern counts as an error only while monitoring is checked.
            if (val2.BetsJKSelect && val2.string_3 == "")
            {
                pError = "至少要输入一个监控形态！";
                Txt_BetsJK.Focus();
                return null;
            }
            // This character check runs whether or not monitoring is on.
            if (!Class1.smethod_107(val2.string_3, "01"))
            {
                pError = "监控形态只能输入0或1！";
                Txt_BetsJK.Focus();
                return null;
            }
            val2.jkmode_0 = GetJKMode();
            val2.RXZJ = Txt_RXZJ.Text;
            val2.RXWZList = GetPositionValue();
            // For example, a play whose IndexList.Count is 3 with only two boxes checked fails
            // here. The && stops before Count is read when GetPositionValue returned null for a
            // play without positions.
            if (Class1.smethod_261(Play) && val2.RXWZList.Count < PlayInfo.IndexList.Count)
            {
                pError = string.Format("【{0}】至少要选择{1}个位置！", Play, PlayInfo.IndexList.Count);
                return null;
            }
            val2.Mode = GetSchemeMode();
            // Mode 0 is the first Cbb_Mode entry; monitoring is refused with any other rule.
            if (val2.BetsJKSelect && val2.Mode != 0)
            {
                pError = "启动监控形态后只能支持【每期换号】规则！";
                return null;
            }
            val2.ModeExpect = Convert.ToInt32(Nm_ModeExpect.Value);
            val2.FBInfo = GetFBType();
            val2.IsBetsZJ = Rdb_CodeType1.Checked;
            val2.BTType = GetTimesType();
            // Full-width commas become ASCII commas before the split, so "1，2,3" gives three
            // entries.
            val2.list_0 = Class1.smethod_86(Txt_BTPlan.Text.Replace("，", ","), ",", -1);
            if (Rdb_BTPlan.Checked && val2.list_0.Count == 0)
            {
                pError = "至少要输入一个直线倍投！";
                Txt_BTPlan.Focus();
                return null;
            }
            foreach (string item in val2.list_0)
            {
                if (!Class1.smethod_281(item, ref pError))
                {
                    Txt_BTPlan.SelectAll();
                    Txt_BTPlan.Focus();
                    return null;
                }
            }
            val2.BTFNName = Cbb_BTFN.Text;
            val2.VisibleMore = isMoreVisible;
            val2.zgchType = getZGCHType();
            val2.ZGCount = Txt_ZgNum.Text;
            val2.ZJCount = Txt_CodeNum.Text;
            val2.IsAntiSet = Ckb_IsAntiSet.Checked;
            // The typed codes are stored only for the fixed-code type; for other types BetCode
            // keeps the new object's default.
            if (val2.zgchType == ConfigurationStatus.ZGCHType.Fixed)
            {
                val2.BetCode = Txt_BetCode.Text;
            }
            val2.ZSBetsSelect1 = Ckb_MN1.Checked;
            val2.ZSBetsSelect2 = Ckb_MN3.Checked;
            val2.MNBetsSelect1 = Ckb_MN2.Checked;
            val2.MNBetsSelect2 = Ckb_MN4.Checked;
            val2.ZSBetsMoney1 = Txt_MN1.Text;
            val2.ZSBetsMoney2 = Txt_MN3.Text;
            val2.MNBetsMoney1 = Txt_MN2.Text;
            val2.MNBetsMoney2 = Txt_MN4.Text;
            // pInfo and val2 refer to the same object, so these writes end up in the returned
            // result.
            pInfo.bool_0 = Ckb_YLHT.Checked;
            pInfo.bool_1 = Ckb_KSHT.Checked;
            pInfo.string_4 = Txt_YLHT.Text;
            pInfo.string_5 = Txt_KSHT.Text;
            pInfo.YLHTID = Convert.ToInt32(Nm_YLHT.Value);
            pInfo.KSHTID = Convert.ToInt32(Nm_KSHT.Value);
            val2.YLStopSelect = Ckb_YLStopBets.Checked;
            val2.KSStopSelect = Ckb_KSStopBets.Checked;
            val2.string_6 = Txt_YLStopBets.Text;
            val2.string_7 = Txt_KSStopBets.Text;
            return val2;
        }

        /// <summary>
        /// Replaces the straight plan text, then selects and focuses it so the user sees the new
        /// value.
        /// </summary>
        public void SetBTPlanValue(string pValue)
        {
            Txt_BTPlan.Text = pValue;
            Txt_BTPlan.SelectAll();
            Txt_BTPlan.Focus();
        }

        /// <summary>
        /// The combo index is cast straight to the enum, so item order must match enum order;
        /// SetControlValue does the reverse cast. The next four getters follow the same pattern.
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

        private ConfigurationStatus.SCTimesType GetTimesType()
        {
            if (Rdb_BTPlan.Checked)
            {
                return ConfigurationStatus.SCTimesType.Plan;
            }
            return ConfigurationStatus.SCTimesType.FN;
        }

        private ConfigurationStatus.ZGCHType getZGCHType()
        {
            // UpdatePlan treats index 1 of this combo as the fixed-code case.
            return (ConfigurationStatus.ZGCHType)Cbb_BetType.SelectedIndex;
        }

        private void Ckb_RefreshYLBets_Click(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        /// <summary>
        /// Passes the key to Class1.HandleKeyEvent and then re-sorts. KeyUp sorts again, so the
        /// text is reordered around each keystroke whenever IsSortNumPlatform holds.
        /// </summary>
        private void Txt_BetCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Class1.HandleKeyEvent(sender, e);
            Txt_BetCode_Sort();
        }

        private void Txt_BetCode_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Txt_BetCode_Sort();
        }

        /// <summary>
        /// Sorts ascending on Leave, while sorting during typing uses descending order. Clear
        /// followed by AppendText leaves the caret at the end.
        /// </summary>
        private void Txt_BetCode_Leave(object sender, EventArgs e)
        {
            if (Class1.IsSortNumPlatform)
            {
                string text = Txt_BetCode.Text;
                Txt_BetCode.Clear();
                Txt_BetCode.AppendText(Class1.sortNum(text, PlayInfo, false, false, isAsc: true));
            }
        }

        private void Txt_BetCode_Sort()
        {
            if (Class1.IsSortNumPlatform)
            {
                string text = Txt_BetCode.Text;
                Txt_BetCode.Clear();
                Txt_BetCode.AppendText(Class1.sortNum(text, PlayInfo, false, false, isAsc: false));
            }
        }

        /// <summary>
        /// Rebuilds the preview. It fills the two draw boxes and builds a temporary scheme from the
        /// current inputs. It then either parses the typed codes or derives codes from history, and
        /// writes the count into Lbl_NumberValue. Any exception, such as int.Parse failing on an
        /// empty code-count box, is caught and ignored, so the previous preview and count remain.
        /// </summary>
        private void UpdatePlan()
        {
            try
            {
                if (isLoaded)
                {
                    SetZGCode();
                    ConfigurationStatus.FNZGCH fNZGCH = new ConfigurationStatus.FNZGCH
                    {
                        PlayType = Cbb_PlayType.Text,
                        PlayName = Cbb_PlayName.Text,
                        zgchType = getZGCHType(),
                        ZGCount = Txt_ZgNum.Text,
                        ZJCount = Txt_CodeNum.Text,
                        IsAntiSet = Ckb_IsAntiSet.Checked
                    };
                    List<string> zJPlanValue;
                    // Fixed codes: the typed text is sorted ascending and split on whitespace with
                    // empty parts dropped, so "1 3  5" gives three codes.
                    if (Cbb_BetType.SelectedIndex == 1)
                    {
                        fNZGCH.BetCode = Class1.sortNum(Txt_BetCode.Text, PlayInfo, false, false, isAsc: true);
                        zJPlanValue = fNZGCH.BetCode.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else
                    {
                        // Latest codes: values are taken from the draw history at the position
                        // GetPosition finds in Play, then formatted and written back into
                        // Txt_BetCode.
                        zJPlanValue = GetZJPlanValue(fNZGCH, Class11.list_0, GetPosition());
                        Txt_BetCode.Text = Class1.sortNum(Class1.smethod_276(zJPlanValue, fNZGCH.Play), PlayInfo, false, false, isAsc: true);
                    }

                    // The null-conditional chain yields null when the configuration is missing,
                    // and "== true" turns that into false. With PC28 on the PRIVODOR platform,
                    // only the first code is kept.
                    if (Class11.configurationStatus_0?.Lottery?.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28) == true && Class11.ptbase_0 is PRIVODOR && zJPlanValue.Count > 1)
                    {
                        zJPlanValue = new List<string>()
                        {
                            zJPlanValue[0]
                        };
                        Txt_BetCode.Text = Class1.sortNum(Class1.smethod_276(zJPlanValue, fNZGCH.Play), PlayInfo, false, false, isAsc: true);
                    }

                    // The count is taken from the generated codes, or from the fixed codes when the
                    // fixed type is selected.
                    Lbl_NumberValue.Text = $"{Class1.GetBetsCodeCount(zJPlanValue, fNZGCH.Play)} 注";
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the first matching position word in Play, in the order listed, and returns its
        /// zero-based index for the lottery group. A play with no listed word, or a group that is
        /// not listed, gives 0. For example, an SSC play containing "十位" gives 3, and a PK10 play
        /// containing "亚军" gives 1.
        /// </summary>
        private int GetPosition()
        {
            int num = 0;
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                if (Play.Contains("万位"))
                {
                    num = 0;
                }
                else if (Play.Contains("千位"))
                {
                    num = 1;
                }
                else if (Play.Contains("百位"))
                {
                    num = 2;
                }
                else if (Play.Contains("十位"))
                {
                    num = 3;
                }
                else if (Play.Contains("个位"))
                {
                    num = 4;
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                if (Play.Contains("百位"))
                {
                    num = 0;
                }
                else if (Play.Contains("十位"))
                {
                    num = 1;
                }
                else if (Play.Contains("个位"))
                {
                    num = 2;
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (Play.Contains("亚军"))
                {
                    num = 1;
                }
                else if (Play.Contains("第三名"))
                {
                    num = 2;
                }
                else if (Play.Contains("第四名"))
                {
                    num = 3;
                }
                else if (Play.Contains("第五名"))
                {
                    num = 4;
                }
                else if (Play.Contains("第六名"))
                {
                    num = 5;
                }
                else if (Play.Contains("第七名"))
                {
                    num = 6;
                }
                else if (Play.Contains("第八名"))
                {
                    num = 7;
                }
                else if (Play.Contains("第九名"))
                {
                    num = 8;
                }
                else if (Play.Contains("第十名"))
                {
                    num = 9;
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                if (Play.Contains("亚军"))
                {
                    num = 1;
                }
                else if (Play.Contains("第三名"))
                {
                    num = 2;
                }
                else if (Play.Contains("第四名"))
                {
                    num = 3;
                }
                else if (Play.Contains("第五名"))
                {
                    num = 4;
                }
                else if (Play.Contains("第六名"))
                {
                    num = 5;
                }
            }
            return num;
        }

        /// <summary>
        /// Shows element 1 of the history in Txt_LastCode and element 0 in Txt_NewCode, the same
        /// two draws that GetPlanValue compares.
        /// </summary>
        private void SetZGCode()
        {
            if (Class11.list_0 != null && Class11.list_0.Count > 0)
            {
                Txt_LastCode.Text = Class11.list_0[1].Code;
                Txt_NewCode.Text = Class11.list_0.FirstOrDefault().Code;
            }
        }

        /// <summary>
        /// 检测重号，并生成计划码
        /// </summary>
        public static List<string> GetPlanValue(ConfigurationStatus.FNZGCH pInfo, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
        {
            // Counts positions where draws 0 and 1 are equal. Codes containing commas are compared
            // field by field, and other codes character by character. For example, "1,2,3,4,5"
            // against "1,7,3,0,5" gives 3.
            List<string> list;
            try
            {
                string code = pDataList.FirstOrDefault().Code;
                string code2 = pDataList[1].Code;
                int matchCount = 0;
                if (code.Contains(","))
                {
                    string[] array = code.Split(',');
                    string[] array2 = code2.Split(',');
                    for (int i = 0; i < array.Length; i++)
                    {
                        if (array[i] == array2[i])
                        {
                            matchCount++;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < code.Length; j++)
                    {
                        if (code[j] == code2[j])
                        {
                            matchCount++;
                        }
                    }
                }
                //设置的验证
                bool isPass = false;
                // A range "a-b" passes when a <= count <= b, both ends included. For example,
                // "2-3" passes a count of 3.
                if (pInfo.ZGCount.Contains("-"))
                {
                    string[] search = pInfo.ZGCount.Split('-');
                    var searchValue1 = int.Parse(search[0]);
                    var searchValue2 = int.Parse(search[1]);
                    if (searchValue1 <= matchCount && searchValue2 >= matchCount)
                    {
                        isPass = true;
                    }
                }
                else
                {
                    // Otherwise the setting is a comma list, and it passes when one entry equals
                    // the count as text. For example, "0,2" passes a count of 2 but not 1.
                    var zgNumSplit = pInfo.ZGCount.Split(',');
                    isPass = zgNumSplit.Any(t => zgNumSplit.Select(x => x.ToString()).Contains(matchCount.ToString()));
                }
                // When the count fails the rule, the result is empty, meaning nothing is bet.
                if (isPass == false)
                {
                    list = new List<string>();
                }
                else
                {
                    if (pInfo.zgchType == ConfigurationStatus.ZGCHType.Latest)
                    {
                        list = GetZJPlanValue(pInfo, pDataList, pIndex);
                    }
                    else if (pInfo.zgchType == ConfigurationStatus.ZGCHType.Fixed)
                    {
                        // Split() with no arguments splits the stored codes on whitespace
                        // characters.
                        var bz = pInfo.BetCode.Split();
                        var cd = bz.Select(t => t.ToString()).ToList();
                        list = cd;
                    }
                    else
                    {
                        list = new List<string>();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as fewer than two draws or a ZGCount that is not a number,
                // gives an empty list.
                list = new List<string>();
            }
            return list;
        }

        /// <summary>
        /// 获取最近开出
        /// </summary>
        public static List<string> GetZJPlanValue(ConfigurationStatus.FNZGCH pInfo, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
        {
            var result = new HashSet<string>();
            int nums = int.Parse(pInfo.ZJCount);
            foreach (var item in pDataList)
            {
                var str = item.Expect;
                var str1 = str[str.Length - 1].ToString();
                var cmd = int.Parse(str1) % 2 == 0;
                // For PC28, codes 3, 4 and 5 give "12".
                result.Add(Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28) ? item.CodeList.Sum(t => int.Parse(t)).ToString() : item.CodeList[pIndex]);
                if (result.Count == nums)
                {
                    break;
                }
            }
            List<string> result1 = result.Select(t => t).ToList();
            // The anti-set returns every legal code not collected. For a digit group with 5, 2 and
            // 9, that is 0,1,3,4,6,7,8.
            if (pInfo.IsAntiSet)
            {
                result1 = LegalBetList.Except(result1).ToList();
            }

            return result1;
        }

        /// <summary>
        /// Only for plays where smethod_261 holds: each box is checked when its text maps, through
        /// Class11.getDictionary_1(), to a value in pValueList.
        /// </summary>
        private void SetPositionValue(List<int> pValueList)
        {
            if (Class1.smethod_261(Play))
            {
                for (int i = 0; i < positionCheckBoxes.Count; i++)
                {
                    positionCheckBoxes[i].Checked = pValueList.Contains(Class11.getDictionary_1()[positionCheckBoxes[i].Text]);
                }
            }
        }

        /// <summary>
        /// Returns null for plays without positions; otherwise it returns the mapped values of the
        /// checked boxes in box order, so GetControlValue can compare the count with
        /// IndexList.Count.
        /// </summary>
        private List<int> GetPositionValue()
        {
            if (!Class1.smethod_261(Play))
            {
                return null;
            }
            List<int> list = new List<int>();
            for (int i = 0; i < positionCheckBoxes.Count; i++)
            {
                if (positionCheckBoxes[i].Checked)
                {
                    list.Add(Class11.getDictionary_1()[positionCheckBoxes[i].Text]);
                }
            }
            return list;
        }

        /// <summary>
        /// Ckb_More has AutoCheck off, so its Checked state never changes; the open or closed state
        /// lives in isMoreVisible.
        /// </summary>
        private void Ckb_More_Click(object sender, EventArgs e)
        {
            isMoreVisible = !isMoreVisible;
            RefreshMoreVisible();
        }

        /// <summary>
        /// Swaps the arrow image and hides the hint label while the extra panel is shown.
        /// </summary>
        private void RefreshMoreVisible()
        {
            Ckb_More.Image = (isMoreVisible ? IntelligentPlanning.Properties.Resources.WindowUp : IntelligentPlanning.Properties.Resources.WindowDown);
            Lbl_MoreHint.Visible = !isMoreVisible;
            foreach (Control item in moreControls)
            {
                item.Visible = isMoreVisible;
            }
        }

        /// <summary>
        /// Sends the current straight plan text to method_39 on the main window, which must be an
        /// AutoBetsWindow for the cast to succeed.
        /// </summary>
        private void Ckb_BTCount_Click(object sender, EventArgs e)
        {
            string text = Txt_BTPlan.Text;
            ((AutoBetsWindow)Class0.form_0).method_39(text);
        }

        /// <summary>
        /// Sends the selected advanced plan name to the main window's QHBTFN.
        /// </summary>
        private void Ckb_BTFN_Click(object sender, EventArgs e)
        {
            string text = Cbb_BTFN.Text;
            ((AutoBetsWindow)Class0.form_0).QHBTFN(text);
        }

        private static int CompareSortIntDesc(ConfigurationStatus.SortInt first, ConfigurationStatus.SortInt second)
        {
            int num = first.Value;
            int num2 = second.Value;
            return num2 - num;
        }

        /// <summary>
        /// Click handler of Ckb_Refresh, the refresh button next to the draw boxes.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        /// <summary>
        /// Wired to the Click of Ckb_RefreshBets, not to a checked-state change.
        /// </summary>
        private void Ckb_RefreshBets_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        private void Ckb_IsAntiSet_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        private void Cbb_ZJType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        private void Txt_ZJCount_TextChanged(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        /// <summary>
        /// Index 0 shows the code count and anti-set inputs and locks the bet-code box. Any other
        /// index, including -1, hides them and makes the box editable. This handler does not
        /// rebuild the preview; the refresh buttons do that.
        /// </summary>
        private void Cbb_BetType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (Cbb_BetType.SelectedIndex == 0)
            {
                Lbl_CodeNum.Visible = true;
                Txt_CodeNum.Visible = true;
                Ckb_IsAntiSet.Visible = true;
                Txt_BetCode.Enabled = false;
                Txt_BetCode.ReadOnly = true;
            }
            else
            {
                Lbl_CodeNum.Visible = false;
                Txt_CodeNum.Visible = false;
                Ckb_IsAntiSet.Visible = false;
                Txt_BetCode.Enabled = true;
                Txt_BetCode.ReadOnly = false;
            }
        }
    }
}

/*
 * Sets up the auto-bets window and runs its first-login step. The constructor matches the platform
 * tag in Biaoshi to choose the icons, display names, settings URL, platform object and, for some
 * platforms, the bet interval, all stored in static Class11 fields. It then creates the
 * scheme-line controls, builds the designer layout, adds those lines to the scheme panel and binds
 * the form's methods to Class11's static delegate slots. The main tab stays disabled until
 * OnPlatformLogin runs. That method guards itself with the platform's login flag, refreshes bets,
 * balance and counters, resets the countdown, rebuilds FN_KMTM for the current lottery group and
 * reloads schemes. The many fields declared here are instance state of this partial class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;
using IntelligentPlanning.Properties;
using WebLog;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        private bool _batchDoneLogged = false;

        private int _lastLeftLogged = -1;

        private bool _batchAdvancing = false;

        /// <summary>
        /// DateTime.MinValue is earlier than every real timestamp, so any comparison against an
        /// actual time sees this value as older.
        /// </summary>
        private DateTime _settleHoldSince = DateTime.MinValue;

        private bool _settleHoldLogged = false;

        /// <summary>
        /// Starts as null rather than an empty string, so a check for null can tell a value that
        /// was never set apart from one that was set to empty.
        /// </summary>
        private string _batchHoldLogged = null;

        private bool _autoSwitching = false;

        private string _autoSwitchTag = null;

        private int _pilotTicks = 0;

        private System.Windows.Forms.Timer _pilotTimer = null;

        private int _rotateOffset = 0;

        /// <summary>
        /// Copied from AppInfo.Biaoshi once, when the instance is created. The constructor compares
        /// this copy, case-sensitively, against each supported platform tag.
        /// </summary>
        private string Biaoshi = AppInfo.Biaoshi;

        private IContainer icontainer_0 = null;

        private bool mainFlag = false;

        private List<CheckBox> checkBoxList = null;

        private List<Button> buttonList = null;

        private List<CheckBox> optionCheckBoxList = null;

        private List<RadioButton> radioButtonList = null;

        private List<Label> labelList = null;

        private List<ComboBox> comboBoxList = null;

        private Dictionary<string, ConfigurationStatus.PTLine> dictionary_0 = new Dictionary<string, ConfigurationStatus.PTLine>();

        private Dictionary<string, ConfigurationStatus.AutoBets> dictionary_1 = new Dictionary<string, ConfigurationStatus.AutoBets>();

        private List<string> nameList = new List<string>();

        private Dictionary<string, string> textMap = new Dictionary<string, string>();

        private List<ConfigurationStatus.LSDataView> list_8 = new List<ConfigurationStatus.LSDataView>();

        private List<ConfigurationStatus.TJDataView1> tjdataList1 = new List<ConfigurationStatus.TJDataView1>();

        private List<ConfigurationStatus.TJDataView2> tjdataList2 = new List<ConfigurationStatus.TJDataView2>();

        private Dictionary<string, string> valueMap = new Dictionary<string, string>();

        private Dictionary<string, int> dictionary_4 = new Dictionary<string, int>();

        private List<string> keyList = new List<string>();

        private string stateText = "";

        private bool stateFlag = false;

        private string lastText = "";

        private int stateCount = 0;

        private string hintText = "";

        private List<ConfigurationStatus.ShowTap> list_14 = new List<ConfigurationStatus.ShowTap>();

        private string[] startupArgs = null;

        private string extraText = "";

        private List<TabPage> tabPages = new List<TabPage>();

        private List<TabPage> hiddenTabPages = new List<TabPage>();

        private List<string> itemList = null;

        private string firstText = "";

        private string secondText = "";

        private List<Control> controlList = null;

        private List<Control> extraControlList = null;

        /// <summary>
        /// Created here as a field instead of in the designer layout. The constructor hides it,
        /// along with label1 and label2, before it does anything else.
        /// </summary>
        private TextBox Nm_fixSec = new TextBox();

        private Label label1 = new Label();

        private Label label2 = new Label();

        /// <summary>
        /// Starts empty. Each tag branch in the constructor sets it, so it stays empty when the tag
        /// matches none of them.
        /// </summary>
        private string LotteryPT = "";

        /// <summary>
        /// The starting pair is int.MinValue with true. The tick value is one that a real tick
        /// count is unlikely to match.
        /// </summary>
        private int planEncryptCacheTick = int.MinValue;

        private bool planEncryptCacheValue = true;

        private int ReconcileColumnStartIndex = -1;

        private int planViewGeneration = 0;

        private int _planViewRebuilding = 0;

        /// <summary>
        /// Marked volatile, so every read sees the latest write from any thread without needing a
        /// lock.
        /// </summary>
        private volatile bool _planViewPending = false;

        private int _planViewStartTick = 0;

        /// <summary>
        /// Also volatile, for the same reason: reads on any thread see the newest value without a
        /// lock.
        /// </summary>
        private volatile bool _planViewResyncPosted = false;

        private int betsRefreshPending = 0;

        private int betsRefreshStartTick = 0;

        private string lastGlobalBetsState = null;

        private string lastBetExpect = "";

        private string gapReportedExpect = "";

        private bool outcomeSummaryWritten = false;

        private string outcomeExpect = "";

        private bool outcomeBetPlaced = false;

        private DateTime diagRoundStart = DateTime.MinValue;

        private DateTime diagRoundEnd = DateTime.MinValue;

        private bool diagRoundAbandoned = false;

        private DateTime diagDrawArrival = DateTime.MinValue;

        private string diagGuardSkipExpect = "";

        private string diagLastFailExpect = "";

        private string diagLastFailSummary = "";

        private string diagLastDrawExpect = "";

        private DateTime diagLastDrawTime = DateTime.MinValue;

        private string outcomeLastReason = "";

        /// <summary>
        /// readonly fixes only the list reference. Entries can still be added or cleared through
        /// it, here and in _srcDetail.
        /// </summary>
        private readonly List<string> _srcShort = new List<string>();

        private readonly List<string> _srcDetail = new List<string>();

        private string _srcExpect = "";

        public AutoBetsWindow(string[] pArgs)
        {
            this.Nm_fixSec.Visible = false;
            this.label1.Visible = false;
            this.label2.Visible = false;
            // Next's upper bound is exclusive, so the value is a six-digit string from "100000" to
            // "998" followed by "999", that is 999998. It is a new value for each window
            // constructed.
            AppStatus.Rnd = new Random().Next(100000, 999999).ToString();
            // The log product name is the lower-cased platform tag. For example, "LORNETIX"
            // becomes "lornetix".
            WebLogAgent.ProductName = Biaoshi.ToLower();
            // Each branch fills in the same set of Class11 fields for one platform. Tags are
            // compared with ordinal, case-sensitive equality. If no tag matches, the Class11
            // fields keep the values they already had, and AppInfo.BetInterval does too.
            if (Biaoshi == "LORNETIX")
            {
                Class11.icon_0 = Resources.LORNETIX;
                Class11.icon_1 = Resources.LORNETIX;
                Class11.string_3647 = "CXGXO";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台01挂机";
                Class11.AppVer = AppInfo.AppVer;
                // ptbase_0 is the platform object that OnPlatformLogin reads and updates later:
                // login flag, cycle values and countdown provider.
                Class11.ptbase_0 = Class11.lornetix;
                LotteryPT = "示例平台01";
            }
            else if (Biaoshi == "FENNOFEN")
            {
                Class11.icon_0 = Resources.FENNOFEN;
                Class11.icon_1 = Resources.FENNOFEN;
                Class11.string_3647 = "CXGLS";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台02挂机";
                LotteryPT = "示例平台02";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.fennofen;
            }
            else if (Biaoshi == "FENLAREX")
            {
                Class11.icon_0 = Resources.FENLAREX;
                Class11.icon_1 = Resources.FENLAREX;
                Class11.string_3647 = "CXGXY";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台03挂机";
                LotteryPT = "示例平台03";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.fenlarex;
                // This platform's bet interval is 700. Most other platforms that override it use
                // 500, and TALVITIA uses 300.
                AppInfo.BetInterval = 700;
            }
            else if (Biaoshi == "PELRIVIK")
            {
                Class11.icon_0 = Resources.PELRIVIK;
                Class11.icon_1 = Resources.PELRIVIK;
                Class11.string_3647 = "CXGOL";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台04挂机";
                LotteryPT = "示例平台04";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.pelrivik;
            }
            else if (Biaoshi == "PRIVODOR")
            {
                Class11.icon_0 = Resources.PRIVODOR48;
                Class11.icon_1 = Resources.PRIVODOR48;
                Class11.string_3647 = "CXGFB";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台05";
                LotteryPT = "示例平台05";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.privodor_0;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "TALVITIA")
            {
                Class11.icon_0 = Resources.TALVITIA;
                Class11.icon_1 = Resources.TALVITIA;
                Class11.string_3647 = "CXGSH";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台06";
                LotteryPT = "示例平台06";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.talvitia;
                AppInfo.BetInterval = 300;
            }
            else if (Biaoshi == "TALDATIA")
            {
                Class11.icon_0 = Resources.TALDATIA;
                Class11.icon_1 = Resources.TALDATIA;
                Class11.string_3647 = "CXGMT";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台07";
                LotteryPT = "示例平台07";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.taldatia;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "MIVIDOR")
            {
                Class11.icon_0 = Resources.MIVIDOR;
                Class11.icon_1 = Resources.MIVIDOR;
                Class11.string_3647 = "CXGYS";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台08";
                LotteryPT = "示例平台08";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.mividor;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "ZALRIVIO")
            {
                Class11.icon_0 = Resources.ZALRIVIO;
                Class11.icon_1 = Resources.ZALRIVIO;
                Class11.string_3647 = "CXGJD";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台09";
                LotteryPT = "示例平台09";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.zalrivio;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "NORRIREX")
            {
                Class11.icon_0 = Resources.NORRIREX;
                Class11.icon_1 = Resources.NORRIREX;
                Class11.string_3647 = "CXGJY";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台10";
                LotteryPT = "示例平台10";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.norrirex;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "EVVOFEN")
            {
                Class11.icon_0 = Resources.EVVOFEN;
                Class11.icon_1 = Resources.EVVOFEN;
                Class11.string_3647 = "CXGND";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台11挂机";
                LotteryPT = "示例平台11";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.evvofen;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "OBVONO")
            {
                Class11.icon_0 = Resources.OBVONO;
                Class11.icon_1 = Resources.OBVONO;
                Class11.string_3647 = "CXGHS";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台12挂机";
                LotteryPT = "示例平台12";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.obvono;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "MELRIMEX")
            {
                Class11.icon_0 = Resources.MELRIMEX;
                Class11.icon_1 = Resources.MELRIMEX;
                Class11.string_3647 = "CXGYD";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台13挂机";
                LotteryPT = "示例平台13";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.melrimex;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "SYTANIX")
            {
                Class11.icon_0 = Resources.SYTANIX;
                Class11.icon_1 = Resources.SYTANIX;
                Class11.string_3647 = "CXGRF";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台14挂机";
                LotteryPT = "示例平台14";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.sytanix;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "BRIDARIA")
            {
                Class11.icon_0 = Resources.BRIDARIA;
                Class11.icon_1 = Resources.BRIDARIA;
                Class11.string_3647 = "CXGTD";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台15挂机";
                LotteryPT = "示例平台15";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.bridaria;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "FENRIFEN")
            {
                Class11.icon_0 = Resources.FENRIFEN;
                Class11.icon_1 = Resources.FENRIFEN;
                Class11.string_3647 = "CXGCY";
                // This branch, like a few others, assigns a fixed literal instead of
                // AppInfo.SettingUrl.
                Class11.string_3648 = "http://203.0.113.10/";
                Class11.AppCnName = "示例平台16挂机";
                LotteryPT = "示例平台16";
                Class11.AppVer = AppInfo.AppVer;
                // No BetInterval is set in this branch, so the interval stays at the value AppInfo
                // already held.
                Class11.ptbase_0 = Class11.fenrifen;
            }
            else if (Biaoshi == "PRILENOR")
            {
                Class11.icon_0 = Resources.PRILENOR;
                Class11.icon_1 = Resources.PRILENOR;
                Class11.string_3647 = "CXGCJ";
                Class11.string_3648 = "http://203.0.113.11/";
                Class11.AppCnName = "示例平台17挂机";
                LotteryPT = "示例平台17";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.prilenor;
            }
            else if (Biaoshi == "JALLAVIK")
            {
                Class11.icon_0 = Resources.JALLAVIK;
                Class11.icon_1 = Resources.JALLAVIK;
                Class11.string_3647 = "CXGUD";
                Class11.string_3648 = "http://203.0.113.12/";
                Class11.AppCnName = "示例平台18挂机";
                LotteryPT = "示例平台18";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.jallavik;
            }
            else if (Biaoshi == "CYTEREL")
            {
                // The icon resource here is named differently from the tag, unlike most branches
                // where the two match.
                Class11.icon_0 = Resources.XH48;
                Class11.icon_1 = Resources.XH48;
                Class11.string_3647 = "CXGXH";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台19挂机";
                LotteryPT = "示例平台19";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.cyterel;
            }
            else if (Biaoshi == "TORDALIX")
            {
                Class11.icon_0 = Resources.TORDALIX;
                Class11.icon_1 = Resources.TORDALIX;
                Class11.string_3647 = "CXGLT";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台20挂机";
                LotteryPT = "示例平台20";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.tordalix;
            }
            else if (Biaoshi == "JALDALIX")
            {
                Class11.icon_0 = Resources.JALDALIX;
                Class11.icon_1 = Resources.JALDALIX;
                Class11.string_3647 = "CXGXL";
                Class11.string_3648 = "http://203.0.113.13/";
                Class11.AppCnName = "示例平台21挂机";
                LotteryPT = "示例平台21";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.jaldalix;
            }
            else if (Biaoshi == "VELTERA")
            {
                Class11.icon_0 = Resources.VELTERA;
                Class11.icon_1 = Resources.VELTERA;
                Class11.string_3647 = "CXGXB";
                Class11.string_3648 = AppInfo.SettingUrl;
                Class11.AppCnName = "示例平台22挂机";
                LotteryPT = "示例平台22";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.veltera;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "JALVELIN")
            {
                Class11.icon_0 = Resources.JALVELIN;
                Class11.icon_1 = Resources.JALVELIN;
                Class11.string_3647 = "CXGXB2";
                Class11.string_3648 = "http://203.0.113.14/";
                Class11.AppCnName = "示例平台23挂机";
                LotteryPT = "示例平台23";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.jalvelin;
                AppInfo.BetInterval = 500;
            }
            else if (Biaoshi == "NORVATOR")
            {
                Class11.icon_0 = Resources.NORVATOR;
                Class11.icon_1 = Resources.NORVATOR;
                Class11.string_3647 = "CXGV8";
                Class11.string_3648 = "http://203.0.113.15/";
                Class11.AppCnName = "示例平台24挂机";
                LotteryPT = "示例平台24";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.norvator;
            }
            else if (Biaoshi == "VALVOLIA")
            {
                Class11.icon_0 = Resources.VALVOLIA;
                Class11.icon_1 = Resources.VALVOLIA;
                Class11.string_3647 = "CXGVS";
                Class11.string_3648 = "http://203.0.113.16/";
                Class11.AppCnName = "示例平台25挂机";
                LotteryPT = "示例平台25";
                Class11.AppVer = AppInfo.AppVer;
                Class11.ptbase_0 = Class11.valvolia;
            }
            // Runs after the tag chain, so it works on whichever settings URL and platform object
            // the matching branch stored.
            Class11.ApplyVendorUrlSetting();
            // The scheme-line controls are created before InitializeComponent. FN_KMTM is built
            // with false here, and reloadFN replaces it after login with a version that depends on
            // the lottery group.
            this.FN_JKKMTM = new FNJKKMTMLine();
            this.FN_KMTM = new FNKMTMLine(false);
            this.FN_YLCH = new FNYLCHLine();
            this.FN_ZJCH = new FNZJCHLine();
            this.fNZGCHLine = new FNZGCHLine();
            this.FN_GJDMLH = new FNGJDMLHLine();
            this.FN_SJCH = new FNSJCHLine();
            this.FN_WJJH = new FNWJJHLine();
            this.FN_LRWCH = new FNLRWCHLine();
            this.FN_GJKMTM = new FNGJKMTMLine();
            this.FN_LHKMTM = new FNLHKMTMLine();
            this.FN_DMLH = new FNDMLHLine();
            this.FN_GDQM = new FNGDQMLine();
            this.FN_CJKMTM = new FNCJKMTMLine();
            this.FN_ZHFNCH = new FNZHFNCHLine();
            this.FN_ZHFNLT = new FNZHFNLTLine();
            // Builds the designer controls. Every line below touches designer controls such as
            // Stp_Hint, Ckb_CombinaBets, Nm_BetsTime and Pnl_SchemeInfo, so this call must come
            // first.
            this.InitializeComponent();
            // In test mode the title gets a prefix, and a red status label is inserted at index 0
            // so it appears first in the hint strip. The empty catch stops any failure in this
            // cosmetic step from breaking construction.
            if (AppInfo.TestMode)
            {
                try
                {
                    this.Text = "【測試版 TEST BUILD·請勿交付用戶】" + this.Text;
                    ToolStripStatusLabel testBuildLabel = new ToolStripStatusLabel("⚠ 測試版 TEST BUILD · 請勿交付用戶 ⚠")
                    {
                        Name = "Tsp_TestBuild",
                        BackColor = Color.FromArgb(200, 0, 0),
                        ForeColor = Color.White,
                        Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold)
                    };
                    this.Stp_Hint.Items.Insert(0, testBuildLabel);
                }
                catch
                {
                }
            }
            // Whenever combination bets becomes checked while capture logging is on, the handler
            // clears it again. Clearing it raises CheckedChanged once more, but Checked is then
            // false, so the handler does nothing and there is no loop.
            this.Ckb_CombinaBets.CheckedChanged += delegate(object s, EventArgs e)
            {
                if (CaptureLog.Enabled && this.Ckb_CombinaBets.Checked)
                {
                    this.Ckb_CombinaBets.Checked = false;
                }
            };
            // With capture logging on, combination bets is forced off and locked, and the bet-time
            // field is fixed at 2 and locked. The handler above is already attached, so the
            // uncheck here passes through it without effect.
            if (CaptureLog.Enabled)
            {
                this.Ckb_CombinaBets.Checked = false;
                this.Ckb_CombinaBets.Enabled = false;
                this.Nm_BetsTime.Value = new decimal(2);
                this.Nm_BetsTime.Enabled = false;
            }
            // Every scheme line created above goes into the same panel. The order of these Add
            // calls sets their order in Pnl_SchemeInfo.Controls.
            this.Pnl_SchemeInfo.Controls.Add(this.FN_KMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_YLCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_ZJCH);
            this.Pnl_SchemeInfo.Controls.Add(this.fNZGCHLine);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_GJDMLH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_SJCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_WJJH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_LRWCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_GJKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_LHKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_DMLH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_GDQM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_CJKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_JKKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_ZHFNCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_ZHFNLT);
            // Stays disabled until OnPlatformLogin enables it after its first run.
            this.Tab_Main.Enabled = false;
            // Both the form icon and the tray icon use the icon chosen by the tag branch. If no
            // branch matched, they get whatever Class11.icon_0 already held.
            base.Icon = Class11.icon_0;
            this.notifyIcon_0.Icon = Class11.icon_0;
            // From this point, any code that calls through the Class11 delegate slots reaches this
            // window instance.
            RegisterDelegates();
            Class1.smethod_192();
            // The arguments are kept for later use. The constructor itself does not act on them.
            this.startupArgs = pArgs;
        }

        /// <summary>
        /// Binds each static callback slot in Class11 to an instance method of this window, so
        /// other code can reach the form without holding a reference to it. The slots are static,
        /// so constructing a second window would rebind them all to the newer instance. method_96
        /// is both bound here and called directly by OnPlatformLogin.
        /// </summary>
        private void RegisterDelegates()
        {
            Class11.refreshListDelegate_0 = RefreshData;
            Class11.loadDelegate_0 = ThreadStart;
            Class11.loadDelegate_1 = ThreadEnd;
            Class11.betsMainDelegate_0 = ReadBetsSettings;
            Class11.betsRefreshDelegate_0 = method_96;
            Class11.bankRefreshDelegate_0 = method_51;
            Class11.bankRefreshDelegate_1 = method_52;
            Class11.loginMainDelegate_0 = SwitchNextLine;
            Class11.analysisVerifyCodeDelegate_0 = method_3;
            Class11.removeLoginLockDelegate_0 = method_12;
            Class11.gdelegate0_0 = method_4;
            Class11.webDataDelegate_0 = method_5;
            Class11.closeAppDelegate_0 = method_8;
            Class11.refreshUserMainDelegate_0 = method_50;
            Class11.refreshLSDataDelegate_0 = method_129;
            Class11.refreshLSDataLaterDelegate_0 = method_130;
            Class11.refreshTJDataDelegate_0 = refreshTJData;
            Class11.refreshTJDataLaterDelegate_0 = refreshTJDataLater;
            Class11.gdelegate1_0 = OnPlatformLogin;
            Class11.loadConfigurationDelegate_0 = LoadConfigurationInfo;
            Class11.loadConfigurationLaterDelegate_0 = LoadConfigurationInfoLater;
            Class11.refreshLoginHintDelegate_0 = method_7;
            Class11.btimportDelegate_0 = ImportBetsToScheme;
            Class11.tbtoBTFNDelegate_0 = ImportTimesToScheme;
            Class11.bttoBTFNDelegate_0 = ImportLineToScheme;
            Class11.autoBetsMainDelegate_0 = ToggleAutoBets;
            Class11.speedLineLaterDelegate_0 = RefreshLineListAfterSpeedTest;
        }

        /// <summary>
        /// Replaces FN_KMTM with a line built for the current lottery group. The old control is
        /// removed from the panel and the new one is added, which places it at the end of
        /// Pnl_SchemeInfo.Controls rather than in its earlier position.
        /// </summary>
        private void reloadFN()
        {
            this.Pnl_SchemeInfo.Controls.Remove(this.FN_KMTM);
            // The flag is true only for the GPTD and GPPC28 groups. For example, a GPPC28 lottery
            // gives true, while any other group gives false, the same value the constructor used.
            bool Ganv = Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28);
            this.FN_KMTM = new FNKMTMLine(Ganv);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_KMTM);
        }

        /// <summary>
        /// The body runs only while PTLoginStatus is false. The flag is set to true first, so
        /// repeated calls do nothing until some other code clears it.
        /// </summary>
        private void OnPlatformLogin(string message = "")
        {
            if (!Class11.ptbase_0.PTLoginStatus)
            {
                Class11.ptbase_0.PTLoginStatus = true;
                // Refreshes run in a fixed order before the login counters are updated and the
                // success message is logged: method_58, a forced bets refresh, method_68 and then
                // the balance-loading display.
                method_58(false, "");
                method_96(true);
                method_68();
                ShowBalanceLoading();
                this.SetPTLoginCountData();
                this.SetLotteryLoginCountData();
                Class1.smethod_168("登录成功");
                // The plain next-draw label is hidden here. The branch below decides whether the
                // masked label replaces it or whether cycle-value syncing is turned on.
                this.Lbl_NextTime.Visible = false;
                // PRIVODOR shows the masked countdown label. Every other platform instead enables
                // cycle-value syncing.
                if (Class11.ptbase_0 is PRIVODOR)
                {
                    this.Lbl_MaskNextTime.Visible = true;
                }
                else
                {
                    Class11.ptbase_0.SyncLastCycleValue = true;
                }
                // Clearing the stored cycle value means the next value read is treated as new
                // rather than matched against the value from before login.
                Class11.ptbase_0.LastCycleValue = "";
                // The countdown provider is optional. When present, it is reset first and then
                // primed for the configured lottery type, so no countdown state from before login
                // is carried over.
                if (Class11.ptbase_0.CountdownProvider != null)
                {
                    Class11.ptbase_0.CountdownProvider.Reset();
                    Class11.ptbase_0.CountdownProvider.Prime(Class11.configurationStatus_0.Lottery.Type);
                }
                // The first place where the main tab is enabled after the constructor disabled it.
                this.Tab_Main.Enabled = true;
                Class11.ptbase_0.AnalysisVerifyCode = true;
                RefreshPTLogin();
                method_51();
                // FN_KMTM is rebuilt for the now-known lottery group before the schemes are loaded
                // and the current scheme is applied.
                reloadFN();
                LoadSchemes(SchemePath, true);
                // GetScheme may return null, and method_111 is called only when a scheme was
                // found.
                ConfigurationStatus.Scheme scheme = GetScheme("");
                if (scheme != null)
                {
                    method_111(scheme);
                }
            }
        }
    }
}

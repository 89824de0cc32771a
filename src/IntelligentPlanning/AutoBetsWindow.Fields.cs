using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;

namespace IntelligentPlanning
{
    /// <summary>
    /// The window's state fields that are not designer controls, each typed by its uses in the
    /// other partial files.
    /// </summary>
    public partial class AutoBetsWindow
    {
        // The scheme editors, one per scheme kind; the constructor creates them.
        private FNJKKMTMLine FN_JKKMTM;
        private FNKMTMLine FN_KMTM;
        private FNYLCHLine FN_YLCH;
        private FNZJCHLine FN_ZJCH;
        private FNZGCHLine fNZGCHLine;
        private FNGJDMLHLine FN_GJDMLH;
        private FNSJCHLine FN_SJCH;
        private FNWJJHLine FN_WJJH;
        private FNLRWCHLine FN_LRWCH;
        private FNGJKMTMLine FN_GJKMTM;
        private FNLHKMTMLine FN_LHKMTM;
        private FNDMLHLine FN_DMLH;
        private FNGDQMLine FN_GDQM;
        private FNCJKMTMLine FN_CJKMTM;
        private FNZHFNCHLine FN_ZHFNCH;
        private FNZHFNLTLine FN_ZHFNLT;

        /// <summary>
        /// Milliseconds: how long isPlanEncrypt reuses its result ("结果缓存 1 秒"), the factor that
        /// turns the bet delay in seconds into a sleep, and the 1/1000 step plan modes are floored to.
        /// </summary>
        private const int PlanEncryptCacheMs = 1000;

        /// <summary>
        /// Fields kept per row of a times table; in the statistics grid the columns from this index
        /// on are the per-plan value columns (columns 3 to 7 hold the five codes).
        /// </summary>
        private const int TIMES_FIELD_MAX = 8;

        /// <summary>Text of the selected main tab page.</summary>
        private string string_0 = "";

        /// <summary>The window's default title, restored when the title tag is cleared.</summary>
        private string string_1 = "";

        /// <summary>Name of the selected platform line, a key of dictionary_0.</summary>
        private string string_2 = "";

        /// <summary>One-shot platform name that overrides the saved one when the lines load.</summary>
        private string string_4 = "";

        /// <summary>Registry path of the window's saved settings.</summary>
        private string string_6 = "";

        /// <summary>Gates the change handlers; false while pages are filled in code.</summary>
        private bool bool_0;

        /// <summary>Scheme edit mode.</summary>
        private bool bool_1;

        private bool PlanViewReadOnlyPrize;



        /// <summary>Draw expects already handled by the plan view.</summary>
        private Dictionary<string, string> dictionary_3 = new Dictionary<string, string>();


        /// <summary>Number-choosing kinds offered for the current lottery group.</summary>
        private List<string> list_7 = new List<string>();




        /// <summary>Keys of bets that failed, so a failure is reported once.</summary>
        private List<string> list_11 = new List<string>();


        /// <summary>Every page of Tab_Main that can be shown or hidden, in its default order.</summary>
        private List<TabPage> list_16 = new List<TabPage>();

        /// <summary>Controls whose values are saved in the registry.</summary>
        private List<Control> list_17;

        /// <summary>Combo boxes whose selection is saved in the registry.</summary>
        private List<Control> list_18;

        /// <summary>Lottery names in the order the lottery box lists them.</summary>
        private List<string> lotteryNames = new List<string>();

        private Font _histBoldFont;

        private ConfigurationStatus.SCPlan reconcileCacheKey;

        private ReconcileCell reconcileCacheValue;

        private FrmRunProgress runProgress;

        // Filter strip of the execution history, built in code by BuildHistoryFilterBar.
        private ComboBox Cbb_HistType;

        private CheckBox Ckb_HistTime;

        private DateTimePicker Dtp_HistFrom;

        private DateTimePicker Dtp_HistTo;

        private Label Lbl_HistCount;
    }
}

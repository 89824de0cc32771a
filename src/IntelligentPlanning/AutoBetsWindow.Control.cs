/*
 * Wires the AutoBetsWindow controls to shared static state in Class11: the selected lottery, the
 * platform object ptbase_0, the account data scaccountData_0 and the countdown dateTime_0.
 * Switching lottery stops the running loops, points Class11.configurationStatus_0.Lottery at the
 * new entry, rebuilds the lottery-specific grid widths and plan-type options, and replaces
 * Class11.class24_0. Configuration images are loaded on a background thread, which then hands the
 * control updates to the UI thread through Invoke. A timer tick counts down to the next draw,
 * rewrites the window title and starts or stops auto-betting against the configured start and end
 * times. The flag bool_0 gates Cbb_Lottery_SelectedIndexChanged; handlers that change controls
 * save it, clear it, and restore it afterwards so that their changes do not trigger a lottery
 * reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// 智能计划窗体_控件部分
    /// </summary>
    partial class AutoBetsWindow
    {
        #region 窗体加载      
        /// <summary>
        /// 刷新彩种相关的显示与出号类型
        /// </summary>
        private void InitLotteryInfo()
        {
            // 彩种名称
            Lbl_LSLotteryValue.Text = Lbl_TJLotteryValue.Text = Class11.configurationStatus_0.Lottery.Name;

            // The group drives both the width of the draw-number column and the plan types offered
            // below, so each new group needs a branch in both chains.
            ConfigurationStatus.LotteryGroup group = Class11.configurationStatus_0.Lottery.Group;

            // 期号列宽度
            if (group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // Only column 0 is sized here; column 1 is set to Fill in InitBetsList and takes
                // whatever width remains.
                Egv_DataList.Columns[0].Width = 70;
            }
            else if (group == ConfigurationStatus.LotteryGroup.PK6)
            {
                Egv_DataList.Columns[0].Width = 95;
            }
            else if (group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                Egv_DataList.Columns[0].Width = 95;
                // Besides the 95-pixel column, UpDown replaces the grid's default cell font with a
                // new 6-point 微软雅黑 font.
                Egv_DataList.DefaultCellStyle.Font = new Font("微软雅黑", 6f);
            }
            else
            {
                // 100 is the same width InitBetsList gives column 0 when it creates the grid.
                Egv_DataList.Columns[0].Width = 100;
            }

            // 出号类型
            if (group == ConfigurationStatus.LotteryGroup.GPSSC || group == ConfigurationStatus.LotteryGroup.GPTD)
            {
                // These two groups get the longest choice, thirteen types built from a list of six
                // extended by a list of seven.
                list_7 = new List<string> { "定码轮换", "高级定码轮换", "冷热温出号", "外接计划", "高级开某投某", "随机出号" };
                list_7.AddRange(new List<string> { "固定取码", "遗漏出号", "足迹出号", "重号侦测", "开某投某", "超级开某投某", "监测开某投某" });
            }
            else if (group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // The 11X5 group gets five types.
                list_7 = new List<string> { "定码轮换", "高级定码轮换", "外接计划", "随机出号", "超级开某投某" };
            }
            else if (group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // The PK10 group gets nine types.
                list_7 = new List<string> { "定码轮换", "高级定码轮换", "外接计划", "高级开某投某", "随机出号", "超级开某投某", "足迹出号", "重号侦测", "监测开某投某" };
            }
            else if (group == ConfigurationStatus.LotteryGroup.PK6)
            {
                // This is the only branch that offers 龙虎开某投某.
                list_7 = new List<string> { "定码轮换", "高级定码轮换", "外接计划", "高级开某投某", "龙虎开某投某", "随机出号", "超级开某投某", "足迹出号", "重号侦测" };
            }
            else if (group == ConfigurationStatus.LotteryGroup.UpDown
                || group == ConfigurationStatus.LotteryGroup.LuckyHash
                || group == ConfigurationStatus.LotteryGroup.LuckyBaccarat
                || group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger
                || group == ConfigurationStatus.LotteryGroup.TailBigSmall
                || group == ConfigurationStatus.LotteryGroup.TailSingleDouble
                || group == ConfigurationStatus.LotteryGroup.SumSingleDouble
                || group == ConfigurationStatus.LotteryGroup.Lucky28)
            {
                // All eight of these groups share the same three types.
                list_7 = new List<string> { "定码轮换", "高级定码轮换", "随机出号" };
            }
            else if (group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // GP3D gets only two types before the combination entries are prepended.
                list_7 = new List<string> { "定码轮换", "随机出号" };
            }
            else if (group == ConfigurationStatus.LotteryGroup.GPPC28)
            {
                // The PC28 group gets ten types.
                list_7 = new List<string> { "定码轮换", "高级定码轮换", "外接计划", "高级开某投某", "随机出号", "固定取码", "遗漏出号", "足迹出号", "重号侦测", "开某投某" };
            }

            // The combination entries are inserted at index 0 after the group lists are built, so
            // they always head the combo. UpDown gets only 组合方案出号, and every other group also gets
            // 组合方案轮投; for example, GP3D ends with four entries: 组合方案出号, 组合方案轮投, 定码轮换, 随机出号.
            if (group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                list_7.InsertRange(0, new List<string> { "组合方案出号" });
            }
            else
            {
                list_7.InsertRange(0, new List<string> { "组合方案出号", "组合方案轮投" });
            }
            Class1.smethod_386(Cbb_FNCHType, list_7);

            // The second right-hand panel is shown only when the lottery ID exactly equals one of
            // these three IDs, using List.Contains with ordinal, case-sensitive string equality.
            List<string> tjRightLotteries = new List<string>
            {
                "TJ360FFC",
                "JNYLHL30M",
                "TJ360FFFT"
            };
            Pnl_TJRight2.Visible = tjRightLotteries.Contains(Class11.configurationStatus_0.Lottery.ID);
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        private void ThreadLoadConfiguration()
        {
            // The new thread replaces the reference held in class24_0.thread_5, so
            // Class11.class24_0 must already exist; InitConfiguration creates it. IsBackground
            // lets the process end without waiting for this thread.
            Class11.class24_0.thread_5 = new Thread(Class11.loadConfigurationDelegate_0.Invoke);
            Class11.class24_0.thread_5.IsBackground = true;
            Class11.class24_0.thread_5.Start();
        }

        /// <summary>
        /// 加载文件数据4（图片列表）
        /// </summary>
        private void LoadConfigurationInfo()
        {
            // The watermark path and startup directory are computed once and shared by every image
            // key in both loops below.
            string watermarkImagePath = Class1.GetWatermarkImagePath();
            string startupPath = Class11.smethod_10();
            //加载界面配置列表中的图片链接
            foreach (string imageDicKey in Class11.scaccountData_0.Configuration.ImageLinkDic.Keys)
            {
                // ImageList is passed by ref, so smethod_174 may reassign the field itself as well
                // as add to it. The last argument is true for the interface image keys and false
                // for the scheme image keys in the next loop.
                Class1.smethod_174(ref Class11.scaccountData_0.Configuration.ImageList, startupPath, watermarkImagePath, imageDicKey, true);
            }
            //加载方案配置列表中的图片链接
            foreach (string fnphImageDicKey in Class11.scaccountData_0.Configuration.FNPHImageLinkDic.Keys)
            {
                Class1.smethod_174(ref Class11.scaccountData_0.Configuration.FNPHImageList, startupPath, watermarkImagePath, fnphImageDicKey, false);
            }

            // 加载广告图片
            if (Class11.scaccountData_0.GGImage != null)
            {
                // The advertisement image is appended after all linked images. The indexer sets or
                // overwrites the "ImageLink" entry, where Dictionary.Add would throw on a
                // duplicate key.
                Class11.scaccountData_0.Configuration.ImageList.Add(Class11.scaccountData_0.GGImage);
                Class11.scaccountData_0.Configuration.ImageLinkDic["ImageLink"] = Class11.scaccountData_0.Configuration.ImageLink;
            }

            // 获取随机人数
            Class11.scaccountData_0.RandomNum = (Class21.smethod_24());
            // This method runs on the background thread, so the follow-up that touches controls
            // goes through the form's Invoke, which blocks here until the UI thread has run the
            // delegate.
            Invoke(Class11.loadConfigurationLaterDelegate_0);
        }

        /// <summary>
        /// 后期加载来自数据文件LoadConfigurationInfo中的内容
        /// </summary>
        private void LoadConfigurationInfoLater()
        {
            //加载图片
            if (Class11.scaccountData_0.Configuration.ImageList.Count > 0)
            {
                // Piw_Main is only handed images when at least one was loaded; with an empty list
                // the viewer is left untouched.
                Piw_Main.LoadImageList(Class11.scaccountData_0.Configuration.ImageList, Class11.scaccountData_0.Configuration.ImageLinkDic);
            }

            // 显示人数
            Tsp_PeopleValue.Text = Class11.scaccountData_0.RandomNum;

            // 按配置打开相应界面
            if (!Class11.scaccountData_0.IsDL)
            {
                // Panels are opened automatically only when IsDL is false. The click handlers are
                // called with null sender and args, so they must not read either.
                if (Class11.scaccountData_0.Configuration.OpenXYPT)
                {
                    Ckb_XYPT_Click(null, null);
                }
                if (Class11.scaccountData_0.Configuration.OpenHMBG)
                {
                    Ckb_HMBG_Click(null, null);
                }
            }
        }

        /// <summary>
        /// 初始化配置1
        /// </summary>
        private void PreInitConfiguration()
        {
            // InitLotteryInfo later sets Egv_DataList column widths by index, so the columns that
            // InitBetsList creates here must exist before InitConfiguration runs.
            InitSchemeListGrid();                   // 方案配置
            InitBetsList();                 // 列表(当前开奖)
            InitBTFNConfiguration();        // 倍投配置
            InitMNYZ();                     // 秒投验证
            InitFN_BT_QS();                 // 输赢过滤
            InitRightAreaControl();         // 右侧操作区控件
            method_71();                      // 投注/信用配置
            InitLongBet();                  // 趣味投注
            method_146();
            method_153();
            method_150(false, false);         // 倍投列表
            executionHistory_init();
        }

        /// <summary>
        /// 加载投注数据
        /// </summary>
        private void InitConfiguration()
        {
            // InitSchemeTools switches Class11.configurationStatus_0.Lottery to the selected ID,
            // and every later call here reads that Lottery, so it must stay first.
            InitSchemeTools();              // 方案工具
            InitCBB();                      // 初始化控件
            InitLotteryInfo();              // 彩种相关显示
            LoadSchemes(SchemePath, true);
            RefreshSchemeViews();
            LoadTime();
            // A fresh Class24 is built for the new lottery ID and platform object. When the
            // lottery combo changes, EndBetsLoop has already called method_1 on the previous
            // instance before it is replaced here.
            Class11.class24_0 = new Class24(Class11.configurationStatus_0.Lottery.ID, Class11.ptbase_0);
        }

        /// <summary>
        /// 方案工具
        /// </summary>
        private void InitSchemeTools()
        {
            // The LotteryDic indexer throws KeyNotFoundException if the selected ID is not a key
            // in the dictionary.
            string lotteryID = GetSelectLotteryID();
            Class11.configurationStatus_0.Lottery = Class11.configurationStatus_0.LotteryDic[lotteryID];
            // Both money totals are recomputed because the selected lottery has just changed.
            BT_Main.CountMoneyMain();
            TB_Main.CountMoneyMain();
        }
        #endregion

        #region 主Tab控件      
        /// <summary>
        /// 页面选定改变时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tab_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bool_0 is saved and cleared so that any control events raised while the tab loads do
            // not let Cbb_Lottery_SelectedIndexChanged act, since that handler only runs while
            // bool_0 is true. The empty catch guarantees the restore at the end.
            bool bool6_ = bool_0;
            bool_0 = false;
            try
            {
                // Tabs are matched by their caption text, and the caption is kept in string_0.
                // Renaming a tab page changes which branch runs.
                string_0 = Tab_Main.SelectedTab.Text;
                if (string_0 == Tap_Scheme.Text)
                {
                    // 加载方案
                    if (!bool_1)
                    {
                        // Clearing the selection and calling the cell-click handler with nulls
                        // reloads the scheme view. This happens only when bool_1 is false, which
                        // ImportBetsToScheme marks as the non-single-window mode.
                        Egv_SchemeList.ClearSelection();
                        Egv_SchemeList_CellClick(null, null);
                    }
                }
                else if (string_0 == Tap_ZDBets.Text)
                {
                    // 加载自定义列表
                    method_96(true);
                }
                else if (string_0 == Tap_BTFN.Text)
                {
                    // 加载倍投列表
                    method_150(true, false);
                }
            }
            catch
            {
                
            }
            // The saved value is put back even when a branch threw, because the catch above
            // swallows the exception.
            bool_0 = bool6_;
        }

        /// <summary>
        /// 跳转到相应的Tab
        /// </summary>
        /// <param name="selectedIndex">Tab名称</param>
        private void JumpToTab(string selectedIndex)
        {
            // The handler is called directly after the tab is selected, so the tab's content also
            // loads when the selected tab did not change and no SelectedIndexChanged event fires.
            Class1.smethod_403(Tab_Main, selectedIndex);
            Tab_Main_SelectedIndexChanged(null, null);
        }
        #endregion

        #region SCK当前开奖        
        /// <summary>
        /// 设置左边开奖信息
        /// </summary>
        private void SetLeftInfo(string currentlottery, bool refreshUI)
        {
            // Only the empty string returns early; any exception raised further down is caught and
            // written to the console.
            if (currentlottery == "")
            {
                return;
            }
            try
            {
                // The platform's Expect is preferred. Only when it is null or empty is a value
                // derived from currentlottery through Class1.smethod_285. After ClearExpectState
                // empties Expect, this always takes the derived path.
                string expect = string.IsNullOrEmpty(Class11.ptbase_0.Expect) ? Class1.smethod_285(currentlottery, "") : Class11.ptbase_0.Expect;
                Console.WriteLine("string_7: " + currentlottery);
                Console.WriteLine("Expect: " + Class11.ptbase_0.Expect);
                Console.WriteLine("NextExpect: " + Class11.ptbase_0.NextExpect);

                // 刷新当前彩种的期号
                Class11.configurationStatus_0.Lottery.NextExpect = expect;

                // The lottery's NextExpect above is updated whether or not refreshUI is set; only
                // the labels and the sync flag depend on it.
                if (refreshUI)
                {
                    //当前开奖
                    if (expect.Length > 10)
                    {
                        // An expect longer than ten characters, such as a 12-digit one, switches
                        // the label to 8 points in the same font family.
                        Lbl_NextExpect.Font = new Font(Lbl_NextExpect.Font.FontFamily, 8);
                    }
                    Lbl_NextExpect.Text = "距第 " + expect + " 期开奖：";
                    Lbl_BetsExpectValue.Text = expect + "期";

                    // SyncLastCycleValue is set only when a last cycle value exists and
                    // Class1.diffExpectIsLessThan2 holds for the platform Expect against
                    // currentlottery. UpdateCloseTime then shows the real countdown label again.
                    if (Class11.ptbase_0.LastCycleValue != "" && Class1.diffExpectIsLessThan2(Class11.ptbase_0.Expect, currentlottery))
                    {
                        Class11.ptbase_0.SyncLastCycleValue = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are only logged to the console, and the method returns normally.
                Console.WriteLine(e.Message);
            }
        }
        #endregion

        #region SCK数据列表
        /// <summary>
        /// 初始化网格控件
        /// </summary>
        private void InitBetsList()
        {
            // 设置网格控件列
            List<int> sizeMode = new List<int>
            {
                1,
                1
            };
            // The five lists passed to SetColumns are parallel, with one entry per column: index 0
            // is the draw number and index 1 is the code. They must keep the same length.
            List<string> headers = new List<string>
            {
                "开奖期号",
                "号码"
            };
            // The 140-pixel width of column 1 is superseded by the Fill mode set at the end, and
            // column 0 is resized later by InitLotteryInfo.
            List<int> colsWitdh = new List<int>
            {
                100,
                140
            };
            // The sort flags are overridden by the loop below, which makes every column
            // NotSortable.
            List<bool> isSort = new List<bool>
            {
                true,
                true
            };
            List<bool> isReadOnly = new List<bool>
            {
                true,
                true
            };

            // The grid is wired in virtual mode, so it stores no cell values of its own.
            Egv_DataList.SetColumns(sizeMode, headers, colsWitdh, isSort, isReadOnly, null);
            //单元格需要值
            Egv_DataList.VirtualMode = true;
            Egv_DataList.MultiSelect = true;
            Class1.smethod_395(Egv_DataList, 9);
            // In virtual mode the grid raises CellValueNeeded for each visible cell and the
            // handler reads Class11.list_1 by row index, so RowCount must never exceed
            // list_1.Count.
            Egv_DataList.CellValueNeeded += Egv_DataList_CellValueNeeded;

            // 设置不可排序
            for (int i = 0; i < Egv_DataList.ColumnCount; i++)
            {
                Egv_DataList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Column 1 takes all width left over after column 0.
            Egv_DataList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// 虚拟化网格控件
        /// </summary>
        private void Egv_DataList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // When either the grid or the list is empty, the cell is left without a value.
            // Otherwise RowIndex is used directly as an index into list_1.
            if (Egv_DataList.RowCount == 0 || Class11.list_1.Count == 0)
            {
                return;
            }

            // 期号列
            if (e.ColumnIndex == 0)
            {
                // Row i shows list_1[i], so the list's order is the display order.
                e.Value = Class11.list_1[e.RowIndex].Expect;
            }
            // 结果号码
            else if (e.ColumnIndex == 1)
            {
                // The colour is written to the cell's own Style, which stays on that cell across
                // later value requests.
                DataGridViewCell item = Egv_DataList.Rows[e.RowIndex].Cells[1];

                string openCode = Class11.list_1[e.RowIndex].Code;
                // The raw code text is displayed and also picks the colour: any '+' gives green,
                // otherwise any '-' gives red, otherwise black. '+' wins when a code contains
                // both.
                e.Value = openCode;
                // 更新字体颜色
                if (openCode.Contains("+"))
                {
                    item.Style.ForeColor = Color.Green;
                }
                else if (openCode.Contains("-"))
                {
                    item.Style.ForeColor = Color.Red;
                }
                else
                {
              // Black is set explicitly because the per-cell Style keeps its last colour; without
              // this reset, a row whose data shifted would keep a previous row's red or green.
              item.Style.ForeColor = Color.Black;
                }
            }
        }
        #endregion

        #region 基础设置控件
        /// <summary>
        /// 选定彩种时入选选定项_页面初始化时不允许执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cbb_Lottery_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler acts only while bool_0 is true. Tab_Main_SelectedIndexChanged and
            // RefreshPTLogin clear the flag while they change controls, so this handler does
            // nothing during their work.
            if (bool_0)
            {
                if (Class11.configurationStatus_0.Lottery != null)
                {
                    // These flags are reset on the outgoing lottery before it is replaced. The
                    // null check covers the case where no lottery has been assigned yet.
                    Class11.configurationStatus_0.Lottery.IsLoadServerData = false;
                    Class11.bool_12 = false;
                }
                // The loops tied to the old lottery are stopped before InitConfiguration swaps
                // Lottery and replaces Class11.class24_0.
                EndBetsLoop();
                InitConfiguration();
                Class1.LockAllUnitCbbInTree(this);
            }
        }

        /// <summary>
        /// 线路类型改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cbb_BalanceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast and SelectedItem.ToString() throw if the sender is not a ComboBox or
            // nothing is selected.
            ComboBox item = (ComboBox)sender;
            string value = item.SelectedItem.ToString();
            // A caption missing from BalanceTypeDic throws KeyNotFoundException here.
            string balanceType = AppStatus.BalanceTypeDic[value];
            // The comparison runs before AppStatus.BalanceType is assigned below, so
            // ThreadSetBalanceType(true) is called only when the mapped type differs from the
            // previous one.
            if (AppStatus.BalanceType != balanceType)
            {
                //切换余额的类型
                ThreadSetBalanceType(true);
            }
            AppStatus.BalanceType = AppStatus.BalanceTypeDic[Cbb_BalanceType.Text];

            // Account data is re-fetched for the current lottery type, then bankRefreshDelegate_1
            // runs synchronously through Invoke.
            Class11.ptbase_0.GetAccountsMem(Class11.configurationStatus_0.Lottery.Type, Class11.scaccountData_0);
            Invoke(Class11.bankRefreshDelegate_1);
        }
        #endregion       

        #region 秒投验证  
        private void Cbb_MNYZExpect2_TextChanged(object sender, EventArgs e)
        {
            // The count is recomputed on every text change, including each keystroke typed into
            // the combo.
            CountMNYZExpect();
        }
        #endregion

        #region 右侧操作区
        /// <summary>
        /// 软件退出时触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoBetsWindow_FormClosed(object sender, EventArgs e)
        {
            // 终止监测线程
            {
                // Join after Abort waits until the aborted thread has actually ended before
                // ThreadEnd runs.
                Class11.class24_0.thread_0.Abort();
                Class11.class24_0.thread_0.Join();
            }
            ThreadEnd();
        }

        /// <summary>
        /// 隐藏到状态栏
        /// </summary>
        private void HideToTray()
        {
            notifyIcon_0.Visible = true;
            // The tray text is the first space-separated word of the title; for example, a title
            // beginning "Plan A  [..." gives "Plan".
            string title = Text.Split(new char[] { ' ' })[0];
            notifyIcon_0.Text = title;
            // The balloon is requested for 10000 milliseconds, with the app name plus "后台" as its
            // title.
            notifyIcon_0.ShowBalloonTip(10000, Class11.AppCnName + "后台", title, ToolTipIcon.Info);
            Visible = false;
            ShowInTaskbar = false;
            Visible = false;
        }

        /// <summary>
        /// 显示窗口界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tsm_Vis_Click(object sender, EventArgs e)
        {
            // This handler and the left double-click on the tray icon perform the same three
            // steps: show in the taskbar, hide the tray icon, show the form.
            ShowInTaskbar = true;
            //隐藏系统托盘图标  
            notifyIcon_0.Visible = false;
            Visible = true;
        }


        /// <summary>
        /// 退出窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tsm_Colse_Click(object sender, EventArgs e)
        {
            ExitApplication(true, true);
        }

        /// <summary>
        /// 关闭软件
        /// </summary>
        /// <param name="showPrompt">是否提示</param>
        /// <param name="saveFiles">是否保存文件</param>
        private void ExitApplication(bool showPrompt, bool saveFiles = true)
        {
            try
            {
                // With showPrompt false no question is asked; otherwise exit continues only when
                // Class1.smethod_56 returns true.
                if (!showPrompt || Class1.smethod_56("是否要退出软件？", false, MessageBoxIcon.Asterisk , ""))
                {
                    // The closing log carries the global bets state with a 3000 ms limit, and any
                    // exception is swallowed so logging cannot stop the exit.
                    try { WebLog.WebLogAgent.SendLogSync("info", "关闭软件 " + BuildGlobalBetsState(GetAutoBets("")), 3000); } catch { }
                    // With saveFiles false, the registry saves, plan files and EndBetsLoop are all
                    // skipped.
                    if (saveFiles)
                    {
                        SaveControlInfoByReg();
                        SavePTInfoByReg();

                        SavePlanFiles(false);
                        EndBetsLoop();
                    }
                    // Any exception in the steps above is caught by the outer catch and ends the
                    // method, leaving the application running.
                    Dispose(true);
                    Application.ExitThread();
                    Application.Exit();
                    Class1.smethod_167();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 双点时显示出来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_0_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //双击鼠标左键使窗体显示    
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button restores the window; other buttons are ignored.
                ShowInTaskbar = true;
                //隐藏系统托盘图标  
                notifyIcon_0.Visible = false;
                Visible = true;
            }
        }

        /// <summary>
        /// 后台弹出开奖号码提示框
        /// </summary>
        /// <param name="openData"></param>
        private void ShowOpenDataTip(ConfigurationStatus.OpenData openData)
        {
            // The balloon text combines the lottery name, the draw number and the code, and is
            // also set as the tray tooltip.
            string text_ = Class11.configurationStatus_0.Lottery.Name + " 第" + openData.Expect + "期开奖号码为：" + openData.Code;
            notifyIcon_0.Visible = true;
            notifyIcon_0.Text = text_;
            notifyIcon_0.ShowBalloonTip(10000, Class11.AppCnName + "提示", text_, ToolTipIcon.Info);
        }

        /// <summary>
        /// 结束投注循环
        /// </summary>
        private void EndBetsLoop()
        {
            // The counter is bumped atomically so that code holding an older value can tell it
            // belongs to an ended loop.
            System.Threading.Interlocked.Increment(ref planViewGeneration);
            // 终止监测线程
            if (Class11.class24_0 != null)
            {
                // The null check covers calls made before the first Class24 has been created.
                Class11.class24_0.method_1();
            }

            //线程
            StopAllAutoBets();
            // dictionary_1 is cleared only after StopAllAutoBets has run.
            dictionary_1.Clear();

            // 过滤控件
            ClearMNYZControl();
            ClearExpectState();
        }

        /// <summary>
        /// 清除期号状态
        /// </summary>
        private void ClearExpectState()
        {
            try
            {
                // This clears the static next expect, the platform's Expect and ExpectID, and both
                // labels; after this, SetLeftInfo derives the expect from its argument.
                Class1.NextExpect = string.Empty;
                if (Class11.ptbase_0 != null)
                {
                    Class11.ptbase_0.Expect = string.Empty;
                    Class11.ptbase_0.ExpectID = string.Empty;
                }
                Lbl_NextExpect.Text = string.Empty;
                Lbl_BetsExpectValue.Text = string.Empty;
                ResetExpectTracking();
                WebLog.WebLogAgent.ResetThrottle();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 左边开奖信息是否显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ckb_LeftInfo_CheckedChanged(object sender, EventArgs e)
        {
            Pnl_OpenData.Visible = Ckb_LeftInfo.Checked;
        }

        /// <summary>
        /// 刷新平台信息是否显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ckb_RrfreshPT_CheckedChanged(object sender, EventArgs e)
        {
            Pnl_RrfreshPT.Visible = Ckb_RrfreshPT.Checked;
        }

        /// <summary>
        /// 数据列表是否显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ckb_Data_CheckedChanged(object sender, EventArgs e)
        {
            Egv_DataList.Visible = Ckb_Data.Checked;
        }

        /// <summary>
        /// 顶部信息显示/隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ckb_ViewTop_Click(object sender, EventArgs e)
        {
            // The image and tooltip follow the new visibility: WindowUp with "隐藏" while the panel
            // is showing, WindowDown with "显示" while it is hidden.
            Pnl_Top.Visible = !Pnl_Top.Visible;
            Ckb_ViewTop.Image = Pnl_Top.Visible ? IntelligentPlanning.Properties.Resources.WindowUp : IntelligentPlanning.Properties.Resources.WindowDown;
            toolTip_0.SetToolTip(Ckb_ViewTop, Pnl_Top.Visible ? "隐藏" : "显示");
        }

        /// <summary>
        /// 标题命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ckb_AppName_Click(object sender, EventArgs e)
        {
            string text = Txt_AppName.Text;
            // The tag is stored even when empty; an empty tag puts string_1 back as the title.
            Class11.scaccountData_0.Configuration.AppTag = text;
            if (text == "")
            {
                Text = string_1;
            }
            else
            {
                Text = text;
            }
        }

        /// <summary>
        /// 打开网址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lbl_Web_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class1.smethod_170(Class11.scaccountData_0.Configuration.WebUrl);
        }


        #endregion

        #region 公共

        /// <summary>
        /// 将倍投导入方案
        /// </summary>
        /// <param name="schemeName"></param>
        /// <param name="bts"></param>
        private void ImportBetsToScheme(string schemeName, List<string> bts)
        {
            //保存
            ConfigurationStatus.Scheme scheme = GetScheme(schemeName);

            //非单窗体模式
            if (!bool_1)
            {
                // In non-single-window mode the passed list is assigned by reference to the
                // scheme, saved, the scheme view is refreshed, and a success message is shown.
                scheme.fnbase_0.list_0 = bts;
                SaveScheme(schemeName, "");
                Egv_SchemeList_CellClick(null, null);
                Class1.smethod_55("成功将倍投导入【" + schemeName + "】", true, MessageBoxIcon.Asterisk, "");
            }
            //单窗体模式时，跳转到方案Tab
            else
            {
                Class1.smethod_403(Tab_Main, Tap_Scheme.Text);
                // In single-window mode nothing is saved here; the scheme tab is selected and the
                // values go to SetSchemeBTPlanValue.
                SetSchemeBTPlanValue(scheme, Class1.smethod_95(bts, ","));
            }
        }

        /// <summary>
        /// 将推波导入倍投方案
        /// </summary>
        /// <param name="pTimesList"></param>
        /// <param name="timesCount"></param>
        private void ImportTimesToScheme(List<ConfigurationStatus.TimesData> pTimesList, ConfigurationStatus.TimesCount timesCount)
        {
            //当前选中的方案名
            string currentScheme = method_152();
            //保存
            if (currentScheme != "")
            {
                // An empty scheme name from method_152 skips everything. The dictionary_15 lookup
                // throws if the name is missing. New entries are appended after any existing ones.
                List<ConfigurationStatus.TimesScheme> timesSchemeList = Class11.dictionary_15[currentScheme].TimesSchemeList;
                // Numbering runs block by block, so pTimesList needs at least Cycle × TBCycle
                // items. For example, Cycle 2 and TBCycle 3 give times 1 to 6, with times =
                // sequence + multiple × TBCycle.
                for (int multiple = 0; multiple < timesCount.Cycle; multiple++)
                {
                    for (int sequence = 1; sequence <= timesCount.TBCycle; sequence++)
                    {
                        int times = sequence + (multiple * timesCount.TBCycle);
                        // Times stores the multiplier × 100 (1.5 becomes 150). A win jumps to the
                        // next step, or to 1 at the end of a block; a loss jumps to the start of
                        // the next block, or to 1 in the last block. With Cycle 2 and TBCycle 3,
                        // entries 1–3 have YesAfter 2,3,1 and NoAfter 4,4,4, and entries 4–6 have
                        // YesAfter 5,6,1 and NoAfter 1,1,1.
                        ConfigurationStatus.TimesScheme times_data = new ConfigurationStatus.TimesScheme(times)
                        {
                            Times = Convert.ToInt32(pTimesList[times - 1].Times * 100d),
                            YesAfter = (sequence == timesCount.TBCycle) ? 1 : (times + 1),
                            NoAfter = (multiple == (timesCount.Cycle - 1)) ? 1 : ((multiple + 1) * timesCount.TBCycle + 1)
                        };
                        timesSchemeList.Add(times_data);
                    }
                }
                method_150(true, false);
                // After method_150 refreshes the grid, the last row is selected, which is the last
                // entry just added.
                Egv_BTFNTimesList.Rows[Egv_BTFNTimesList.RowCount - 1].Selected = true;
                Class1.smethod_403(Tab_Main, Tap_BTFN.Text);
                Class1.smethod_55("成功将推波导入【" + currentScheme + "】", true, MessageBoxIcon.Asterisk, "");
            }
        }

        /// <summary>
        /// Straight-line variant: one entry per list item, with Times taken without the ×100
        /// scaling. A win always returns to 1, and a loss advances until the last entry, which
        /// returns to 1. For example, three items give NoAfter 2,3,1.
        /// </summary>
        private void ImportLineToScheme(List<ConfigurationStatus.TimesData> pTimesList)
        {
            //当前选中的方案名
            string currentScheme = method_152();
            //保存
            if (currentScheme != "")
            {
                List<ConfigurationStatus.TimesScheme> timesSchemeList = Class11.dictionary_15[currentScheme].TimesSchemeList;
                for (int multiple = 0; multiple < pTimesList.Count; multiple++)
                {
                    int times = multiple + 1;
                    ConfigurationStatus.TimesScheme times_data = new ConfigurationStatus.TimesScheme(times)
                    {
                        Times = Convert.ToInt32(pTimesList[times - 1].Times),
                        YesAfter = 1,
                        NoAfter = (multiple == (pTimesList.Count - 1)) ? 1 : (times + 1)
                    };
                    timesSchemeList.Add(times_data);
                }
                method_150(true, false);
                Egv_BTFNTimesList.Rows[Egv_BTFNTimesList.RowCount - 1].Selected = true;
                Class1.smethod_403(Tab_Main, Tap_BTFN.Text);
                Class1.smethod_55("成功将直线倍投导入【" + currentScheme + "】", true, MessageBoxIcon.Asterisk, "");
            }
        }

        /// <summary>
        /// 计算投数
        /// </summary>
        private void Ckb_TBCount_Click(object sender, EventArgs e)
        {
            // Tap_TBCount.Tag must be set, since ToString() on a null Tag throws.
            method_162(Tap_TBCount.Tag.ToString(), true, true);
            Class1.smethod_403(Tab_Main, Tap_TBCount.Text);
        }
        #endregion

        #region 底部
        /// <summary>
        /// 打开QQ聊天窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tsp_QQValue_Click(object sender, EventArgs e)
        {
            Class1.smethod_171(Class11.scaccountData_0.Configuration.QQ);
        }
        #endregion Bottom

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_0_Tick(object sender, EventArgs e)
        {
            try
            {
                // When the countdown reaches 00:00:00, ResetTime is called instead of subtracting,
                // so the countdown never goes below zero; otherwise one second is subtracted per
                // tick.
                if (Class11.dateTime_0.Hour == 0 && Class11.dateTime_0.Minute == 0 && Class11.dateTime_0.Second == 0)
                {
                    ResetTime();
                }
                else
                {
                    Class11.dateTime_0 = Class11.dateTime_0.AddSeconds(-1.0);
                }
                // UpdateCloseTime can also call ResetTime, depending on the seconds component.
                UpdateCloseTime();
                // The title is rebuilt on every tick from string_1 and the local clock. When the
                // server time is synced, the label shows "平台" for a platform anchor and "校准"
                // otherwise, with a signed offset to one decimal: 0.4 shows "+0.4" and -2 shows
                // "-2.0".
                Text = string_1 + "  [" + DateTime.Now.ToString("HH:mm:ss") + "]" + (ServerTime.IsSynced ? string.Format("  [{0} {1:HH:mm:ss}  {2:+0.0;-0.0;0.0}s]", ServerTime.AnchorIsPlatform ? "平台" : "校准", ServerTime.Now, ServerTime.OffsetSeconds) : "  [平台 未校准]");
                // Automatic start and stop are checked only while the platform reports a login.
                if (Class11.ptbase_0.PTLoginStatus)
                {
                    ConfigurationStatus.AutoBets autoBets = GetAutoBets("");  // 遍历方案检测相关设置
                    try
                    {
                        if (Class11.configurationStatus_0 != null && Class11.configurationStatus_0.Lottery != null)
                        {
                            // Reporting has its own try, so a monitoring failure cannot skip the
                            // start and stop checks below.
                            ReportGlobalStateIfChanged(autoBets);
                        }
                    }
                    catch
                    {
                        // 忽略运行时监控日志的非关键异常。
                    }
                    // An empty TimeList or an unparseable beginOpenTime throws here, and the outer
                    // catch then skips both checks for this tick.
                    DateTime beginBetsTime = DateTime.Parse(Class11.configurationStatus_0.Lottery.TimeList[0].beginOpenTime);
                    beginBetsTime = beginBetsTime.AddMinutes(-1.0 * Class11.configurationStatus_0.Lottery.OpenInterval);
                    // Betting starts once the start time has passed while the end time has not and
                    // the plan is idle, and stops once the end time has passed while the plan
                    // runs. For example, with start 09:00 and end 22:00, it starts on the first
                    // tick after 09:00 and, after 22:00, stops and is not restarted.
                    if (StartConditionSatisfied() && !EndConditionReached() && !autoBets.PlanRun)
                    {
                        ThreadSetBet(true);
                    }
                    if (EndConditionReached() && autoBets.PlanRun)
                    {
                        ThreadSetBet(false);
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 设置开时间是否满足启动投注开启投注
        /// </summary>
        private bool StartConditionSatisfied()
        {
            // The picker's time is formatted as short time and parsed back, which puts it on
            // today's date at minute precision; 09:30:45 becomes today 09:30. When the checkbox is
            // unchecked, the result is false.
            bool result = false;
            bool value = Ckb_BetsBeginTime.Checked;
            if (value)
            {
                result = DateTime.Now >= DateTime.Parse(Dtp_BetsBeginTime.Value.ToShortTimeString());
            }
            return result;
        }
        /// <summary>
        /// 设置结束时间是否满足启动投注关闭投注
        /// </summary>
        private bool EndConditionReached()
        {
            bool result = false;
            // Only end type index 0 is time-based here; any other selected end type never reports
            // the end condition.
            if (Ckb_BetsEndTime.Checked && Cbb_BetsEndType.SelectedIndex == 0)
            {
                result = DateTime.Now >= DateTime.Parse(Dtp_BetsEndTime.Value.ToShortTimeString());
            }
            return result;
        }
        /// <summary>
        /// True exactly when the countdown shows 00:00:00.
        /// </summary>
        private bool isTimeout()
        {
            DateTime timestamp = Class11.dateTime_0;
            return timestamp.Hour == 0 && timestamp.Minute == 0 && timestamp.Second == 0;
        }

        /// <summary>
        /// 睡眠时仍响应停止投注按钮；停止投注后即时退出。
        /// </summary>
        private void BetsLoopSleep(ConfigurationStatus.AutoBets autoBets, int pMs)
        {
            // A non-positive pMs returns at once. When autoBets is null or StartBets is already
            // true, the method sleeps the full time in one call. Otherwise it sleeps in 100 ms
            // steps and returns as soon as StartBets becomes true; 250 ms runs three steps, up to
            // 300 ms.
            if (pMs <= 0) return;
            if (autoBets == null || autoBets.StartBets) { Thread.Sleep(pMs); return; }
            int elapsed = 0;
            while (elapsed < pMs)
            {
                Thread.Sleep(100);
                elapsed += 100;
                if (autoBets.StartBets) return;
            }
        }

        /// <summary>
        /// 计时器_更新距开奖时间
        /// </summary>
        private void UpdateCloseTime()
        {
            // The countdown drops the hour field when the hour is 0: 00:04:07 shows "04:07", while
            // 01:04:07 shows "01:04:07".
            DateTime dateTime_ = Class11.dateTime_0;
            // The threshold is in seconds but is compared with the seconds component, which is
            // 0–59. With GetInterval of 1 or more the threshold is at least 60, so ResetTime is
            // not reached here.
            int reconcileAfterSec = Class11.configurationStatus_0.Lottery.GetInterval * 60;
            if (dateTime_.Second > reconcileAfterSec)
            {
                ResetTime();
            }

            // 刷新距开奖时间显示
            string nextTime = (Class11.dateTime_0.Hour == 0) ? Class11.dateTime_0.ToString("mm:ss") : Class11.dateTime_0.ToString("HH:mm:ss");

            //显示剩余时间
            if ((Class11.ptbase_0 is PRIVODOR) && isTimeout()
                && (Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.TRXHF3D
                || Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.TRXHFC
                || Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.TRX15SSC
                || Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.TRXHFPK10
                || Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.JNDPC28
                || Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.JNDTD
                || Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.BINGOPC28))
            {
                // For these lottery types on PRIVODOR, the countdown is masked once it reaches zero,
                // until the next cycle value syncs.
                Class11.ptbase_0.SyncLastCycleValue = false;
                // Clearing SyncLastCycleValue keeps the show block further down from undoing this
                // mask on the same tick.
                Lbl_NextTime.Visible = false;
                Lbl_MaskNextTime.Visible = true;
            }

            // DDYL：倒计时期号已领先当前期号时隐藏倒计时
            try
            {
                // For equal-length digit strings, an ordinal comparison matches numeric order: a
                // cycle of 1002 against an expect of 1001 masks the countdown. Missing values or
                // different lengths set the sync flag instead.
                if (Class11.ptbase_0 is DDYL)
                {
                    CountdownProviderBase provider = Class11.ptbase_0.CountdownProvider;
                    string currentCycle = provider != null ? provider.CurrentCycleValue : null;
                    string currentExpect = Class11.ptbase_0.Expect;
                    bool currentPreview = !string.IsNullOrEmpty(currentCycle)
                                          && !string.IsNullOrEmpty(currentExpect)
                                          && currentCycle.Length == currentExpect.Length
                                          && string.CompareOrdinal(currentCycle, currentExpect) > 0;
                    if (currentPreview)
                    {
                        Class11.ptbase_0.SyncLastCycleValue = false;
                        Lbl_NextTime.Visible = false;
                        Lbl_MaskNextTime.Visible = true;
                    }
                    else
                    {
                        Class11.ptbase_0.SyncLastCycleValue = true;
                    }
                }
            }
            catch { }

            // The real countdown is shown only while the flag is true; otherwise both labels keep
            // their visibility. The text is updated in either case.
            if (Class11.ptbase_0.SyncLastCycleValue)
            {
                Lbl_NextTime.Visible = true;
                Lbl_MaskNextTime.Visible = false;
            }
            Lbl_NextTime.Text = nextTime;
        }

        /// <summary>
        /// 刷新平台登录状态
        /// </summary>
        private void RefreshPTLogin()
        {
            // bool_0 is saved and cleared, as in the tab handler, so that control changes here
            // cannot trigger a lottery reload.
            bool tempBool = bool_0;
            bool_0 = false;
            try
            {
                // When logged in, the account panel, the refresh and hide buttons and the ID are
                // shown, and Pnl_RrfreshPT is disabled. When logged out, account data is reset and
                // every statistic label below is blanked.
                if (Class11.ptbase_0.PTLoginStatus)
                {
                    Pnl_UserLogin2.Visible = false;
                    Pnl_UserLogin1.Visible = true;
                    Ckb_Login.Text = "退出登录";
                    Ckb_RefreshUser.Text = "刷新";
                    Ckb_RefreshUser.Image = IntelligentPlanning.Properties.Resources.Refresh;
                    Ckb_RefreshUser.Visible = true;
                    Ckb_ShowHideUser.Text = "隐藏";
                    Ckb_ShowHideUser.Visible = true;
                    Pnl_RrfreshPT.Enabled = false;

                    Lbl_IDValue.Text = Class11.scaccountData_0.PTID;
                }
                else
                {
                    Class11.scaccountData_0.LoadDefultData(false);
                    Pnl_UserLogin2.Visible = true;
                    Pnl_UserLogin1.Visible = false;
                    Ckb_Login.Text = "平台登录";
                    Ckb_RefreshUser.Text = "取消";
                    Ckb_RefreshUser.Image =IntelligentPlanning.Properties.Resources.CancelRound;
                    Ckb_RefreshUser.Visible = false;
                    Ckb_ShowHideUser.Visible = false;
                    Pnl_RrfreshPT.Enabled = true;

                    Lbl_IDValue.Text = Lbl_BankBalanceValue.Text = Lbl_BetsCountValue.Text = Lbl_BetsGainPlanValue.Text = Lbl_BetsMoneyPlanValue.Text = Lbl_MNBetsGainPlanValue.Text = Lbl_MNBetsMoneyPlanValue.Text = Lbl_LZMaxValue.Text = Lbl_LGMaxValue.Text =Lbl_ZQLValue.Text = Lbl_ZTYLHTValue.Text = Lbl_ZTYLHTGainValue.Text = Lbl_GBQKCKValue.Text = Lbl_GBQKCKGainValue.Text = Lbl_FNZJHTValue.Text = Lbl_ZTCJHTValue.Text = Lbl_DFNYLHTValue.Text = Lbl_DQYLHTValue.Text = Lbl_BDHTValue.Text = "";
                }
                // These three calls run in both login states.
                method_49();
                RefreshMNYZControl();
                method_6();
            }
            catch { }
            bool_0 = tempBool;
        }

        /// <summary>
        /// 检测是否处于登录状态
        /// </summary>
        /// <returns></returns>
        private bool CheckLoginStatus(bool showTip = false)
        {
            // 检测是否处于登录状态
            if (!Class11.ptbase_0.PTLoginStatus)
            {
                // This test uses PTLoginStatus, whereas CheckLoginStatus1 tests for a non-empty
                // PTID, so the two can disagree.
                if (showTip)
                {
                    Class1.smethod_55("请先登录平台后再使用该功能！", true, MessageBoxIcon.Asterisk, "");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检测是否处于登录状态2
        /// </summary>
        /// <returns></returns>
        private bool CheckLoginStatus1(bool showTip = false)
        {
            // 检测是否处于登录状态
            bool flag = Class11.scaccountData_0.PTID != "";
            if (showTip && !flag)
            {
                Class1.smethod_55("请先登录平台后再使用该功能！", true, MessageBoxIcon.Asterisk, "");
            }
            return flag;
        }

        private void ShowBalanceLoading()
        {
            // The placeholder stays until the balance label is overwritten.
            Lbl_BankBalanceValue.Text = "加载中...";
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Ckb_Login_Click(object sender, EventArgs e)
        {
            // The captcha flag is reset and gb_currency is enabled before the login starts; the
            // await keeps the UI thread free while LoginAction runs.
            AppStatus.IsV8LoginCaptchaing = false;
            gb_currency.Enabled = true;// 解除禁用的状态
            await LoginAction();
        }
    }
}

/*
 * Covers two parts of the AutoBetsWindow form: sharing schemes with a remote store, and the
 * recent-statistics grid. The share handler has two modes. It either uploads every local scheme
 * through Class21, or it checks a share code and the follow list and then downloads schemes into
 * Class11.scaccountData_0.SchemeDic and Class11.dictionary_15, after which it saves and refreshes
 * the views. For statistics, Btn_LSRefresh_Click builds an LSData from the controls and starts a
 * background thread. method_129, which takes that LSData as a plain object the way a thread start
 * does, replays the chosen scheme over the open data in Class11.list_0 and fills the form's list_8
 * with LSDataView rows. The grid runs in virtual mode, so Egv_LSDataList_CellValueNeeded reads
 * list_8 on demand, and method_133 sets the highlight flags those reads use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        #region 其他
        // 分享方案
        private void Ckb_ShareScheme_Checked(object sender, EventArgs e)
        {
            // An empty SendUserID makes the whole handler do nothing; no message is shown.
            if (Class11.scaccountData_0.SendUserID == "")
            {
            }
            else
            {
                try
                {
                    // The button text picks the direction. The text "上传" uploads the local
                    // schemes; any other text downloads schemes using the share code stored in
                    // string_6.
                    if (Ckb_ShareScheme.Text == "上传")
                    {
                        // These two counts are the totals both loops must reach. GK schemes are
                        // counted from SchemeDic and GJ schemes from Class11.list_7.
                        int GKSchemeCount = Class11.scaccountData_0.SchemeDic.Count;
                        int GJSchemeCount = Class11.list_7.Count;
                        int GKSchemeIndex = 0;
                        int GJSchemeIndex = 0;
                        // The combined total is handed to smethod_51 as the size of the work about
                        // to be stepped through.
                        long allSchemeCount = (long)(GKSchemeCount + GJSchemeCount);
                        string hintMessage = Class1.smethod_147("是否要上传当前", GKSchemeCount, GJSchemeCount, true);
                        if (Class1.smethod_56(hintMessage, false, MessageBoxIcon.Asterisk, ""))
                        {
                            // The remote side is cleared before anything is sent. A false result
                            // aborts with a message saying the earlier schemes could not be
                            // deleted, and nothing is uploaded.
                            if (!Class21.smethod_42())
                            {
                                Class1.smethod_55("删除之前方案失败，请重新上传！", true, MessageBoxIcon.Asterisk, "");
                                return;
                            }
                            Class1.smethod_51(this, "", allSchemeCount, 2);
                            bool IsFormClose = false;
                            // Before each item, smethod_52 is checked. A true result stops the
                            // loop early, which leaves the success counters short, so the
                            // shortfall check below reports an incomplete upload.
                            foreach (string GKKey in Class11.scaccountData_0.SchemeDic.Keys)
                            {
                                if (Class1.smethod_52(ref IsFormClose))
                                {
                                    break;
                                }
                                ConfigurationStatus.Scheme GKScheme = Class11.scaccountData_0.SchemeDic[GKKey];
                                // A failed item does not stop the loop; it only goes uncounted.
                                // The scheme is sent under its Name property, not under its
                                // dictionary key.
                                if (Class21.smethod_40(Class11.configurationStatus_0.Lottery.GroupString, GKScheme.Name, GKScheme.CHType, GKScheme.fnbase_0.Play, GKScheme.GetFileValue(false, true)))
                                {
                                    GKSchemeIndex++;
                                }
                            }
                            foreach (string GJKey in Class11.dictionary_15.Keys)
                            {
                                if (Class1.smethod_52(ref IsFormClose))
                                {
                                    break;
                                }
                                ConfigurationStatus.GJBTScheme GJBTFNScheme = Class11.dictionary_15[GJKey];
                                // GJ schemes are sent under the fixed group "BTFN", using their
                                // dictionary key as the name and "无" for both type and play.
                                if (Class21.smethod_40("BTFN", GJKey, "无", "无", GJBTFNScheme.GetFileValue()))
                                {
                                    GJSchemeIndex++;
                                }
                            }
                            Class1.smethod_53();
                            // Any shortfall in either kind stops here, before smethod_41 is told
                            // the counts. For example, with 3 GK schemes where 2 sends succeed, 3
                            // != 2 triggers the retry message.
                            if (GKSchemeCount != GKSchemeIndex || GJSchemeCount != GJSchemeIndex)
                            {
                                Class1.smethod_55("方案没有全部上传，请重新上传！", true, MessageBoxIcon.Asterisk, "");
                                return;
                            }
                            // smethod_41 receives only counts that equal the totals. The success
                            // text is built by smethod_147 from the same two numbers.
                            if (Class21.smethod_41(GKSchemeIndex, GJSchemeIndex))
                            {
                                Class1.smethod_55(Class1.smethod_147("成功上传",GKSchemeIndex,GJSchemeIndex,false), true, MessageBoxIcon.Asterisk, "");
                            }
                            else
                            {
                                Class1.smethod_55("上传失败，请重新上传！", true, MessageBoxIcon.Asterisk, "");
                            }
                        }
                    }
                    else
                    {
                        // The share code is read from string_6 under "ShareCode", with "" as the
                        // default when it is absent.
                        string shareCode = Class1.smethod_10(this.string_6, "ShareCode", "");
                        // The code is decoded before it is checked for emptiness. A decode result
                        // of "" is treated as a wrong code below.
                        string userId = ConfigurationStatus.ShareBets.GetDecodeShareCode(shareCode);
                        // On an empty or invalid code, the share-manage handler is called with
                        // null arguments so the user can enter a code, and the download stops.
                        if (shareCode == "")
                        {
                            Class1.smethod_55("请输入上级发给你的共享码！", true, MessageBoxIcon.Asterisk, "");
                            this.Ckb_ShareSchemeManage_Click(null, null);
                            return;
                        }
                        if (userId == "")
                        {
                            Class1.smethod_55("您输入的共享码错误，请重新输入！", true, MessageBoxIcon.Asterisk, "");
                            this.Ckb_ShareSchemeManage_Click(null, null);
                            return;
                        }
                        // The follow list is a comma-separated string and needs an exact match of
                        // the account ID. For example, "a,b" admits "b" but not "B" or " b".
                        string gJFollowUserList = Class21.GetFollowUserList(userId);
                        string[] GJFollowUserArr = gJFollowUserList.Split(new char[]
                        {
                            ','
                        });
                        if (!GJFollowUserArr.Contains(Class11.scaccountData_0.ID))
                        {
                            Class1.smethod_55("您不在上级允许的清单中！", true, MessageBoxIcon.Asterisk, "");
                            return;
                        }
                        string Message = "";
                        int GKSchemeCountOne = 0;
                        int GJSchemeCountOne = 0;
                        // On failure, smethod_43 fills Message, which is shown as is. On success,
                        // it fills the two counts that drive the download loops.
                        if (!Class21.smethod_43(userId, shareCode, ref Message, ref GKSchemeCountOne, ref GJSchemeCountOne))
                        {
                            Class1.smethod_55(Message, true, MessageBoxIcon.Asterisk, "");
                            return;
                        }
                        // The clear prompt appears only when local schemes exist. Declining it
                        // keeps them, and downloaded schemes with the same name overwrite them.
                        if (Class11.scaccountData_0.SchemeDic.Count + Class11.list_7.Count > 0 && Class1.smethod_56("在下载方案之前是否要清空当前全部方案？\r\n确定：清空当前全部方案，取消：不清空", false, MessageBoxIcon.Asterisk, ""))
                        {
                            ClearAllSchemes();
                        }
                        int GKSchemeIndex = 0;
                        int GJSchemeIndex = 0;
                        long allSchemeCount = (long)(GKSchemeCountOne + GJSchemeCountOne);
                        string hintMessage = Class1.smethod_147("是否要下载上级共享的", GKSchemeCountOne, GJSchemeCountOne, true);
                        if (Class1.smethod_56(hintMessage, false, MessageBoxIcon.Asterisk, ""))
                        {
                            Class1.smethod_51(this, "", allSchemeCount, 2);
                            bool IsFormClose = false;
                            // Shared GK schemes are fetched by position, from 0 up to the count
                            // reported by smethod_43.
                            for (int GKSchemeIndexOne = 0; GKSchemeIndexOne < GKSchemeCountOne; GKSchemeIndexOne++)
                            {
                                if (Class1.smethod_52(ref IsFormClose))
                                {
                                    break;
                                }
                                string jsonString = "";
                                // Although the variable is named jsonString, the response is
                                // parsed as XML. Only the first Scheme/Item node is read, for
                                // FNName and Value. A missing node throws, and the outer catch
                                // then ends the whole download silently.
                                if (Class21.smethod_44(Class11.configurationStatus_0.Lottery.GroupString, userId, GKSchemeIndexOne, ref Message, ref jsonString))
                                {
                                    XmlDocument configXMLDoc = new XmlDocument();
                                    configXMLDoc.LoadXml(jsonString);
                                    XmlNodeList roomiItemNODE = configXMLDoc.SelectNodes("Scheme/Item");
                                    XmlNode roomiItem = roomiItemNODE[0];
                                    string FNName = roomiItem.SelectSingleNode("FNName").InnerText;
                                    string schemeFileValue = roomiItem.SelectSingleNode("Value").InnerText;
                                    ConfigurationStatus.Scheme scheme = ConfigurationStatus.Scheme.GetSchemeByFileValue(schemeFileValue,FNName);
                                    if (scheme != null)
                                    {
                                        // A scheme with an existing name replaces the old one.
                                        // Class11.list_8 gets each name once, so the order of
                                        // names is kept without duplicates.
                                        Class11.scaccountData_0.SchemeDic[FNName] = scheme;
                                        if (!Class11.list_8.Contains(FNName))
                                        {
                                            Class11.list_8.Add(FNName);
                                        }
                                        GKSchemeIndex++;
                                    }
                                }
                            }
                            // GJ schemes follow the same fetch-and-parse path, go into
                            // Class11.dictionary_15, and have their names added once to
                            // Class11.list_7.
                            for (int GJSchemeIndexOne = 0; GJSchemeIndexOne < GJSchemeCountOne; GJSchemeIndexOne++)
                            {
                                if (Class1.smethod_52(ref IsFormClose))
                                {
                                    break;
                                }
                                string jsonString = "";
                                if (Class21.smethod_44("BTFN", userId, GJSchemeIndexOne, ref Message, ref jsonString))
                                {
                                    XmlDocument configXMLDoc = new XmlDocument();
                                    configXMLDoc.LoadXml(jsonString);
                                    XmlNodeList roomiItemNODE = configXMLDoc.SelectNodes("Scheme/Item");
                                    XmlNode roomiItem = roomiItemNODE[0];
                                    string FNName = roomiItem.SelectSingleNode("FNName").InnerText;
                                    string schemeFileValue = roomiItem.SelectSingleNode("Value").InnerText;
                                    ConfigurationStatus.GJBTScheme GJBTFNScheme = ConfigurationStatus.GJBTScheme.GetBTFNByFileValue(schemeFileValue);
                                    if (GJBTFNScheme != null)
                                    {
                                        Class11.dictionary_15[FNName] = GJBTFNScheme;
                                        if (!Class11.list_7.Contains(FNName))
                                        {
                                            Class11.list_7.Add(FNName);
                                        }
                                        GJSchemeIndex++;
                                    }
                                }
                            }
                            Class1.smethod_53();
                            // A partial download only changes the message. The export and refresh
                            // below still run, so whatever did arrive is kept.
                            if (GKSchemeCountOne != GKSchemeIndex || GJSchemeCountOne != GJSchemeIndex)
                            {
                                Class1.smethod_55("方案没有全部下载，请重新下载！", true, MessageBoxIcon.Asterisk, "");
                            }
                            else
                            {
                                Class1.smethod_55(Class1.smethod_147("成功下载", GKSchemeIndex, GJSchemeIndex,false), true, MessageBoxIcon.Asterisk, "");
                            }
                            // After downloading, the schemes are exported and the views rebuilt:
                            // method_149, smethod_329 on Class11.list_8, the refresh, and the edit
                            // state. The list click handler is then called with nulls so the
                            // selection-dependent state is rebuilt.
                            ExportAllSchemes("");
                            method_149(false,"");
                            Class1.smethod_329(Class11.list_8);
                            RefreshSchemeViews();
                            UpdateSchemeEditState();
                            this.Egv_SchemeList_CellClick(null, null);
                        }
                    }
                }
                catch
                {
                }
                // This runs after the try block completes or throws. The early returns inside the
                // try skip it.
                Class1.smethod_53();
            }
        }

        // 分享方案管理
        private void Ckb_EncryptShareManage_Click(object sender, EventArgs e)
        {
            // Opens the share-management dialog modally, passing string_6 and the CJEncrypt mode.
            FrmSendBets frmSendBets = new FrmSendBets(true, this.string_6, ClientManageMode.CJEncrypt);
            frmSendBets.ShowDialog();
        }
        #endregion

        #region 最近统计
        /// <summary>
        /// Sets up the statistics grid. method_0 receives the headers, widths and two flag lists,
        /// the grid is switched to virtual mode, column 1 is set to fill the spare width, and
        /// sorting is turned off with a tooltip per column.
        /// </summary>
        private void method_124()
        {
            List<int> lstColWidthPercent = new List<int>()
            {
                1,1,1,1,1,1,1,1,1
            };
            List<string> list = new List<string>()
            {
                "方案名称",
                "内容",
                "目前连中",
                "上次连中",
                "目前连错",
                "上次开出",
                "今日未出",
                "昨日未出",
                "一周未出"
            };
            List<int> list2 = new List<int>()
            {
                90,
                130,
                71,
                71,
                71,
                71,
                71,
                71,
                71,
                71
            };
            List<bool> list3 = new List<bool>()
            {
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            List<bool> list4 = new List<bool>()
            {
                false,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            this.Egv_LSDataList.method_0(lstColWidthPercent, list, list2, list3, list4,null);
            this.Egv_LSDataList.MultiSelect = false;
            // In virtual mode the grid stores no cell values. Each visible cell is asked for
            // through CellValueNeeded, which reads the form's list_8.
            this.Egv_LSDataList.VirtualMode = true;
            Class1.smethod_395(this.Egv_LSDataList, 9);
            this.Egv_LSDataList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Egv_LSDataList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_LSDataList_CellValueNeeded);
            List<string> list5 = new List<string>
            {
                "方案名称",
                "下期投注内容",
                "目前连中N轮",
                "上次连中N轮",
                "目前连错N轮",
                "上次第N轮开出",
                "今日最长N轮未出",
                "昨日最长N轮未出",
                "一周最长N轮未出",
                "一月最长N轮未出"
            };
            // Sorting is turned off because the row order must match list_8 indices. Tooltips come
            // from list5 by column index, and only as many are read as the grid has columns.
            for (int l = 0; l < this.Egv_LSDataList.ColumnCount; l++)
            {
                this.Egv_LSDataList.Columns[l].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Egv_LSDataList.Columns[l].HeaderCell.ToolTipText = list5[l];
            }
        }

        /// <summary>
        /// Supplies each cell from the LSDataView at the same index in the form's list_8, which
        /// holds LSDataView rows and is separate from Class11.list_8. The color of each cell
        /// follows the row's IsBJ highlight flag.
        /// </summary>
        private void Egv_LSDataList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // This guard covers the window between clearing list_8 and resetting the row
                // count, when the grid may still ask for cells.
                if (Egv_LSDataList.RowCount == 0 || list_8.Count == 0)
                {
                    return;
                }
                DataGridViewCell dataGridViewCell = Egv_LSDataList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                ConfigurationStatus.LSDataView lsDataview = list_8[e.RowIndex];
                string value = "";
                if (e.ColumnIndex == 0)
                {
                    // Column 0 shows the scheme name currently selected in the combo box, so every
                    // row shows the same name.
                    value = GetSelectLSFN();
                }
                else if (e.ColumnIndex == 1)
                {
                    value = lsDataview.Value;
                }
                else if (e.ColumnIndex == 2)
                {
                    // Column 2 (current win streak) gets its color here: smethod_4 when the row is
                    // highlighted, otherwise smethod_0. The other columns use color_2 below
                    // instead of smethod_0.
                    dataGridViewCell.Style.ForeColor = dataGridViewCell.Style.SelectionForeColor = (lsDataview.IsBJ ? Class11.smethod_4() : Class11.smethod_0());
                    value = lsDataview.LZExpect;
                }
                else if (e.ColumnIndex == 3)
                {
                    value = lsDataview.string_0;
                }
                else if (e.ColumnIndex == 4)
                {
                    value = lsDataview.LGExpect;
                }
                else if (e.ColumnIndex == 5)
                {
                    value = lsDataview.PerExpect;
                }
                else if (e.ColumnIndex == 6)
                {
                    value = lsDataview.TodayExpect;
                }
                else if (e.ColumnIndex == 7)
                {
                    value = lsDataview.YesterdayExpect;
                }
                else if (e.ColumnIndex == 8)
                {
                    value = lsDataview.WeekExpect;
                }
                e.Value = value;
                if (e.ColumnIndex == 2)
                {
                }
                else
                {
                    // Both ForeColor and SelectionForeColor are set, so highlighted text keeps its
                    // color when the row is selected.
                    dataGridViewCell.Style.ForeColor = (dataGridViewCell.Style.SelectionForeColor = (lsDataview.IsBJ ? Class11.smethod_4() : Class11.color_2));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// method_125 sets the grid's row count to the current size of list_8 and then resizes the
        /// columns to fit the new content.
        /// </summary>
        private void method_125()
        {
            int count = list_8.Count;
            Class1.smethod_397(Egv_LSDataList, count);
            Egv_LSDataList.AutoResizeColumns();
        }

        /// <summary>
        /// Enables or disables every highlight control to match Ckb_LSBJ. The flag chain carries
        /// the same checked value to each control. The final call then narrows the combo box and
        /// numeric box to whichever radio button is checked.
        /// </summary>
        private void Ckb_LSBJ_CheckedChanged(object sender, EventArgs e)
        {
            ComboBox lSBJTypeComboBox = Cbb_LSBJType;
            RadioButton lSBJTypeRadioButton = Rdb_LSBJType;
            RadioButton lSBJExpectRadioButton = Rdb_LSBJExpect;
            bool flag;
            Lbl_LSBJExpect2.Enabled = (flag = Ckb_LSBJ.Checked);
            bool flag2 = flag;
            bool flag3 = flag2;
            lSBJExpectRadioButton.Enabled = (flag = flag3);
            bool flag4 = flag;
            bool flag5 = flag4;

            lSBJTypeRadioButton.Enabled = (flag = flag5);
            bool flag6 = flag;
            bool flag7 = flag6;

            lSBJTypeComboBox.Enabled = (flag = flag7);
            bool flag8 = flag;
            bool flag9 = flag8;
            Rdb_LSBJType_CheckedChanged(null, null);
        }

        private void Rdb_LSBJType_CheckedChanged(object sender, EventArgs e)
        {
            // Each input is usable only when its radio button is both checked and enabled.
            // Unchecking Ckb_LSBJ therefore disables both inputs.
            Cbb_LSBJType.Enabled = (Rdb_LSBJType.Checked && Rdb_LSBJType.Enabled);
            Nm_LSBJExpect.Enabled = (Rdb_LSBJExpect.Checked && Rdb_LSBJExpect.Enabled);
        }

        private void method_126()
        {
            // The scheme combo box is filled from Class11.list_8, the same name list that the
            // download adds to.
            Class1.smethod_386(Cbb_LSFN, Class11.list_8);
        }

        private void Cbb_LSFN_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes are ignored while bool_0 is false.
            if (!bool_0)
            {
            }
            else
            {
                method_127();
            }
        }

        private void method_127()
        {
            // GetScheme is expected to find the selected name. Its ViewPlay text is shown in
            // Lbl_LSPlayValue.
            string selectLSFN = GetSelectLSFN();
            ConfigurationStatus.Scheme scheme = GetScheme(selectLSFN);
            this.Lbl_LSPlayValue.Text = scheme.fnbase_0.ViewPlay;
            this.Lbl_LSPlayValue.Visible = true;
        }

        private void Btn_LSRefresh_Click(object sender, EventArgs e)
        {
            if (!this.Btn_LSRefresh.Enabled)
            {
            }
            else
            {
                try
                {
                    // An empty selection does nothing. Any exception from the steps below is
                    // swallowed, which leaves the button enabled.
                    string selectLSFN = GetSelectLSFN();
                    if (!(selectLSFN == ""))
                    {
                        method_127();
                        ConfigurationStatus.LSData lSData = method_128();
                        lSData.SchemeInfo = GetScheme(selectLSFN);
                        // If Boolean_0 is set, the scheme is rejected as a combined scheme and no
                        // thread is started.
                        if (lSData.SchemeInfo.Boolean_0)
                        {
                            Class1.smethod_55("【" + selectLSFN + "】属于组合方案类型，无法计算！", true, MessageBoxIcon.Asterisk, "");
                        }
                        else
                        {
                            // RefreshControl makes the worker write into the form's list_8 and
                            // hand control back to the UI thread when it ends. The button stays
                            // disabled until method_130 re-enables it.
                            lSData.RefreshControl = true;
                            this.Btn_LSRefresh.Enabled = false;
                            this.Lbl_LSRefreshHint.Visible = true;
                            this.Pnl_LSDataRight.Visible = true;
                            // The thread is stored in Class11.class24_0.thread_6 so that
                            // Ckb_LSStop_Click can find it. IsBackground keeps it from holding the
                            // process open on exit.
                            Class11.class24_0.thread_6 = new Thread(Class11.refreshLSDataDelegate_0.Invoke);
                            Class11.class24_0.thread_6.IsBackground = true;
                            Class11.class24_0.thread_6.Start(lSData);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private ConfigurationStatus.LSData method_128()
        {
            ConfigurationStatus.LSData lSData = new ConfigurationStatus.LSData();
            lSData.LotteryName = this.Lbl_LSLotteryValue.Text;
            // Class11.dictionary_8 maps the lottery name shown in the label to its ID. A name that
            // is not a key throws KeyNotFoundException.
            lSData.LotteryID = Class11.dictionary_8[lSData.LotteryName];
            lSData.IsBJ = this.Ckb_LSBJ.Checked;
            // Only the date part of the picker value is kept. It becomes the last day of the
            // statistics window.
            lSData.Date = this.Dtp_LSDataRange.Value.Date;
            lSData.LSBJTypeIndex = this.Cbb_LSBJType.SelectedIndex;
            lSData.BJExpectSelect = this.Rdb_LSBJExpect.Checked;
            // The NumericUpDown value is a decimal, and Convert.ToInt32 rounds it to an int.
            lSData.BJExpectValue = Convert.ToInt32(this.Nm_LSBJExpect.Value);
            return lSData;
        }

        private void Ckb_LSStop_Click(object sender, EventArgs e)
        {
            // Stopping only acts on a thread that has not already stopped.
            Thread thread_ = Class11.class24_0.thread_6;
            if (!(thread_.ThreadState == ThreadState.Stopped))
            {
                // On .NET Framework, Thread.Abort raises ThreadAbortException in the worker, and
                // the exception is re-raised at the end of any catch block that handles it. The
                // worker's own final Invoke is then skipped, so this handler invokes the same
                // delegate itself.
                thread_.Abort();
                base.Invoke(Class11.refreshLSDataLaterDelegate_0);
            }
        }

        private void method_129(object object_0)
        {
            // Replays the scheme across each period in the date window, from oldest to newest. For
            // each code key, it records runs of misses as ExpectCount entries. It then summarizes
            // key "0" into one LSDataView and, when asked, sets the highlight flags.
            ConfigurationStatus.LSData ldata = object_0 as ConfigurationStatus.LSData;
            try
            {
                DateTime date = ldata.Date;
                ConfigurationStatus.Scheme scheme_ = ldata.SchemeInfo;
                // With no scheme there is nothing to compute. The return happens inside the try,
                // so the final Invoke below still runs.
                if (scheme_ == null)
                {
                    return;
                }
                List<ConfigurationStatus.OpenData> opendatalist = method_131(date);
                Dictionary<string, List<ConfigurationStatus.ExpectCount>> expectCountDic = new Dictionary<string, List<ConfigurationStatus.ExpectCount>>();
                Dictionary<string, int> zukeyIndexDic = new Dictionary<string, int>();
                ConfigurationStatus.BetsScheme scheme = new ConfigurationStatus.BetsScheme();
                ConfigurationStatus.AutoBets auto = new ConfigurationStatus.AutoBets();
                scheme.SchemeInfo = scheme_;
                // If CheckCount fails, the results list is left as it was, but the final Invoke
                // still runs when RefreshControl is set.
                if (scheme.SchemeInfo.fnbase_0.CheckCount(scheme , ref auto.ErrorState))
                {
                    int lSDataSeriesCount = opendatalist.Count;
                    // The cap keeps enough older periods behind each replayed period for
                    // CountNumber. For example, with 100 entries in Class11.list_0 and string_3 of
                    // length 5, at most 94 periods are replayed.
                    int maxExpectCount = Class11.list_0.Count - scheme_.fnbase_0.string_3.Length - 1;
                    if (lSDataSeriesCount > maxExpectCount)
                    {
                        lSDataSeriesCount = maxExpectCount;
                    }
                    Dictionary<string, ConfigurationStatus.BetsCode> nextBetsCodeDic = new Dictionary<string, ConfigurationStatus.BetsCode>();
                    string userId = "";
                    // Counting down walks opendatalist from its oldest entry to its newest. The
                    // final step at -1 stands for the upcoming period, which has no result yet.
                    for (int hmExpectIndex = lSDataSeriesCount - 1 ; hmExpectIndex >= -1 ; hmExpectIndex--)
                    {
                        #region 当前期号处理
                        int openExpectIndex = hmExpectIndex;
                        ConfigurationStatus.OpenData expectInfo = null;
                        if (openExpectIndex != -1)
                        {
                            expectInfo = opendatalist[hmExpectIndex];
                            // The period's own position in Class11.list_0 is looked up.
                            // CountNumber below works from that list, not from opendatalist.
                            openExpectIndex = GetOpenDataIndexByExpect(expectInfo.Expect, null);

                            // A period with no older entry behind it has no history to predict
                            // from, so it is skipped.
                            if (!(openExpectIndex + 1 < Class11.list_0.Count))
                            {
                                continue;
                            }

                            string time = expectInfo.Time.ToShortDateString();
                            // userId holds the short date string of the current period. When the
                            // date changes, the miss counters, FNBTIndexDic and ZuKeyDic are all
                            // cleared, so runs restart each day.
                            if (userId != "" && userId != time)
                            {
                                zukeyIndexDic.Clear();
                                scheme.FNBTIndexDic.Clear();
                                scheme.ZuKeyDic.Clear();
                            }
                            userId = time;
                        }
                        #endregion                        

                        #region 计算奖号


                        // The codes are computed from the data starting one entry after the
                        // period, which is the history before it. At -1 this start is index 0, the
                        // newest data.
                        Dictionary<string, ConfigurationStatus.BetsCode> rationalBetsCodeDic = scheme_.fnbase_0.CountNumber(scheme, Class11.list_0, openExpectIndex + 1);

                        // method_77 runs on the code dictionary only when IsBetsZJ is false.
                        if (!scheme.SchemeInfo.fnbase_0.IsBetsZJ)
                        {
                            method_77(ref rationalBetsCodeDic, scheme.SchemeInfo.fnbase_0);
                        }
                        ConfigurationStatus.FNBase.AddFNBTIndex(rationalBetsCodeDic, scheme.FNBTIndexDic);

                        // The codes for the upcoming period are kept for the "next bet" column,
                        // and no win or miss is counted for them.
                        if (openExpectIndex == -1)
                        {
                            nextBetsCodeDic = rationalBetsCodeDic;
                            continue;
                        }

                        if (rationalBetsCodeDic.Count == 0)
                        {
                            continue;
                        }
                        #endregion

                        #region 统计数据
                        List<string> openCodeList = expectInfo.CodeList;
                        string expect = expectInfo.Expect;
                        foreach (string rationalCodeKey in rationalBetsCodeDic.Keys)
                        {
                            // A key seen for the first time starts with 0 misses.
                            if (!zukeyIndexDic.ContainsKey(rationalCodeKey))
                            {
                                zukeyIndexDic[rationalCodeKey] = 0;
                            }
                            ConfigurationStatus.BetsCode rationalBetsCode = rationalBetsCodeDic[rationalCodeKey];
                            ConfigurationStatus.FBType fbInfo = scheme.FBInfo;
                            List<List<int>> verificationArrayList = Class1.smethod_293(scheme.PlayType, scheme.PlayName, scheme.RXWZ, rationalBetsCode.CodeList);
                            string compareData = "";
                            int verificationCode = Class1.VerificationCode(scheme.Play, verificationArrayList, openCodeList, rationalBetsCode.CodeList, ref compareData, out string newCompareData);
                            // A result of "撤" marks the code as cancelled. The miss counter and
                            // FNBTIndexDic are left unchanged, but an entry is still recorded
                            // below.
                            if ("撤".Equals(newCompareData))
                            {
                                rationalBetsCode.IsCancel = true;
                            }
                            else
                            {
                                rationalBetsCode.IsWin = Class1.smethod_297(verificationCode, scheme.Play, scheme_.fnbase_0.RXZJList);
                                if (rationalBetsCode.IsWin)
                                {
                                    zukeyIndexDic[rationalCodeKey] = 0;
                                    // FNBTIndexDic moves in opposite directions by type. BZFB
                                    // resets to 0 on a win and adds 1 on a miss, while ZFB adds 1
                                    // on a win and resets on a miss.
                                    switch (fbInfo)
                                    {
                                        case ConfigurationStatus.FBType.BZFB:
                                            scheme.FNBTIndexDic[rationalCodeKey] = 0;
                                            break;
                                        case ConfigurationStatus.FBType.ZFB:
                                            scheme.FNBTIndexDic[rationalCodeKey]++;
                                            break;
                                    }
                                }
                                else
                                {
                                    zukeyIndexDic[rationalCodeKey]++;
                                    if (expectCountDic.ContainsKey(rationalCodeKey))
                                    {
                                        List<ConfigurationStatus.ExpectCount> expectList = expectCountDic[rationalCodeKey];
                                        ConfigurationStatus.ExpectCount lastExpect = expectList[expectList.Count - 1];
                                        // Consecutive misses are collapsed into one entry. For
                                        // example, win, miss, miss gives [0,1] and then [0,2],
                                        // because the entry with 1 is removed before 2 is added.
                                        if (lastExpect.Count != 0)
                                        {
                                            expectList.RemoveAt(expectList.Count - 1);
                                        }
                                    }
                                    switch (fbInfo)
                                    {
                                        case ConfigurationStatus.FBType.BZFB:
                                            scheme.FNBTIndexDic[rationalCodeKey]++;
                                            break;
                                        case ConfigurationStatus.FBType.ZFB:
                                            scheme.FNBTIndexDic[rationalCodeKey] = 0;
                                            break;
                                    }
                                }
                                if (!rationalBetsCode.IsCancel)
                                {
                                    scheme.SchemeInfo.fnbase_0.CountZuKeyList(rationalCodeKey, scheme, rationalBetsCode.IsWin);
                                }
                            }
                            // Each period adds an entry holding the current miss run and its date
                            // string, so a win records 0.
                            ConfigurationStatus.ExpectCount expectKindItem = new ConfigurationStatus.ExpectCount(expect, zukeyIndexDic[rationalCodeKey], userId);
                            if (!expectCountDic.ContainsKey(rationalCodeKey))
                            {
                                expectCountDic[rationalCodeKey] = new List<ConfigurationStatus.ExpectCount>
                                {
                                    expectKindItem
                                };
                            }
                            else
                            {
                                expectCountDic[rationalCodeKey].Add(expectKindItem);
                            }
                        }
                        #endregion
                    }
                    #region 最近统计数据

                    List<ConfigurationStatus.LSDataView> list;
                    // A refresh from the button writes into the grid's list_8. Otherwise the
                    // results go into the caller's ViewList.
                    if (ldata.RefreshControl)
                    {
                        list = list_8;
                    }
                    else
                    {
                        list = ldata.ViewList;
                    }
                    list.Clear();

                    // Only the code key "0" is summarized into a row.
                    string zukey = "0";
                    ConfigurationStatus.LSDataView lSDataResult = new ConfigurationStatus.LSDataView();
                    lSDataResult.ZuKey = zukey;
                    if (nextBetsCodeDic.ContainsKey(zukey))
                    {
                        ConfigurationStatus.BetsCode betsCode = nextBetsCodeDic[zukey];
                        lSDataResult.Value = Class1.smethod_276(betsCode.CodeList, scheme_.fnbase_0.Play);
                    }
                    if (expectCountDic.ContainsKey(zukey))
                    {
                        List<ConfigurationStatus.ExpectCount> expectList = expectCountDic[zukey];
                        int lzCount = 0;
                        int lgCount = 0;
                        // The entries are scanned from the newest. A nonzero newest entry is the
                        // current miss run (LGExpect). Otherwise, consecutive zeros are counted as
                        // the current win streak (LZExpect). For example, [0,2,0,0] gives LZ 2,
                        // and [0,3] gives LG 3.
                        for (int lmIndex = expectList.Count - 1 ; lmIndex >= 0 ; lmIndex--)
                        {
                            ConfigurationStatus.ExpectCount expectKind = expectList[lmIndex];
                            int value = expectKind.Count;
                            if (lzCount == 0 && lgCount == 0)
                            {
                                if (value != 0)
                                {
                                    lgCount = value;
                                    break;
                                }
                                else
                                {
                                    lzCount = 1;
                                }
                            }
                            else if (lzCount != 0)
                            {
                                if (value != 0)
                                {
                                    break;
                                }
                                else
                                {
                                    lzCount++;
                                }
                            }

                        }
                        if (lzCount != 0)
                        {
                            lSDataResult.LZExpect = lzCount.ToString();
                        }
                        else if (lgCount != 0)
                        {
                            lSDataResult.LGExpect = lgCount.ToString();
                        }
                        // PerExpect is the round of the last hit: the miss run just before the
                        // newest zero, plus 1. For example, [0,2,0] gives 3, and [0] gives 1.
                        for (int pmIndex = expectList.Count - 1 ; pmIndex >= 0 ; pmIndex--)
                        {
                            ConfigurationStatus.ExpectCount expectKind = expectList[pmIndex];
                            if (expectKind.Count != 0)
                            {
                                continue;
                            }
                            lSDataResult.PerExpect = ((pmIndex > 0 ? expectList[pmIndex - 1].Count : 0) + 1).ToString();
                            break;
                        }
                        int yesterdayCount = 0;
                        // string_0 (the previous win streak) counts the zeros just before the
                        // newest nonzero entry. For example, [0,0,0,2,0] gives 3.
                        for (int jmIndex = expectList.Count - 1 ; jmIndex >= 0 ; jmIndex--)
                        {
                            ConfigurationStatus.ExpectCount expectKind = expectList[jmIndex];
                            if (expectKind.Count != 0)
                            {
                                for (int kmIndex = jmIndex - 1 ; kmIndex >= 0 ; kmIndex--)
                                {
                                    ConfigurationStatus.ExpectCount count = expectList[kmIndex];
                                    if (count.Count != 0)
                                    {
                                        break;
                                    }
                                    yesterdayCount++;
                                }
                                break;
                            }
                        }
                        lSDataResult.string_0 = yesterdayCount.ToString();

                        // The day windows 0, 1 and 8 give today, yesterday only, and the eight
                        // days before the chosen date.
                        lSDataResult.TodayExpect = method_132(expectList, date, 0);
                        lSDataResult.YesterdayExpect = method_132(expectList, date, 1);
                        lSDataResult.WeekExpect = method_132(expectList, date, 8);
                    }
                    list.Add(lSDataResult);

                    #region 变色
                    //如果等于刷新按钮需要记录数据的话
                    if (ldata.RefreshControl && ldata.IsBJ)
                    {
                        method_133(ldata);
                    }
                    #endregion

                    #endregion
                }
            }
            catch (Exception ex)
            {
                Class10.smethod_5(ex, "");
            }
            // This is reached whether the try block finished or threw. It gives control back to
            // the UI thread to restore the controls.
            if (ldata.RefreshControl)
            {
                this.Invoke(Class11.refreshLSDataLaterDelegate_0);
            }
        }

        /// <summary>
        /// method_130 resets the grid's row count, re-enables refresh, and hides the hint label and
        /// panel shown while the refresh ran.
        /// </summary>
        private void method_130()
        {
            method_125();
            this.Btn_LSRefresh.Enabled = true;
            this.Lbl_LSRefreshHint.Visible = false;
            this.Pnl_LSDataRight.Visible = false;
        }

        private List<ConfigurationStatus.OpenData> method_131(DateTime dateTime_0)
        {
            // Collects the open data dated from 31 days before the given date through that date.
            // The early break stops at the first older entry, which relies on Class11.list_0
            // running from newest to oldest.
            List<ConfigurationStatus.OpenData> list = new List<ConfigurationStatus.OpenData>();
            DateTime minDate = dateTime_0.AddDays(-31.0).Date;
            DateTime maxDate = dateTime_0.Date;
            for (int i = 0; i < Class11.list_0.Count; i++)
            {
                ConfigurationStatus.OpenData expect = Class11.list_0[i];
                DateTime now = expect.Time.Date;
                if (now >= minDate && now <= maxDate)
                {
                    list.Add(expect);
                }
                else if (now < minDate)
                {
                    break;
                }
            }
            return list;
        }

        // 获取当日或者过往日的最高连出值
        private string method_132(List<ConfigurationStatus.ExpectCount> pExpectList, DateTime dateTime_0, int int_1)
        {
            // Returns the largest miss run among entries dated inside the window, or "" when none
            // fall inside it. For a date of the 10th, 0 gives the 10th only, 1 gives the 9th only,
            // and 8 gives the 2nd through the 9th.
            string todayExpect = "";
            DateTime minDate = dateTime_0.AddDays(int_1 * -1).Date;
            DateTime maxDate = dateTime_0.Date;
            if (int_1 != 0)
            {
                maxDate = maxDate.AddDays(-1.0);
            }

            int todayMaxCount = -1;
            List<int> todayZReList = new List<int>();
            for (int i = pExpectList.Count - 1; i >= 0; i--)
            {
                ConfigurationStatus.ExpectCount computeSeries = pExpectList[i];
                string saveDate = computeSeries.Data;
                // Data holds the string made by ToShortDateString, and Convert.ToDateTime reads it
                // back with the current culture.
                DateTime now = Convert.ToDateTime(saveDate);
                if (now >= minDate && now <= maxDate)
                {
                    int count = computeSeries.Count;
                    if (count > todayMaxCount)
                    {
                        todayMaxCount = count;
                    }
                    todayZReList.Add(count);
                }
                else if (now < minDate)
                {
                    // Entries are walked from newest to oldest, so the first entry before the
                    // window ends the scan.
                    break;
                }
            }
            todayZReList.Sort();
            todayZReList.Reverse();
            if (todayMaxCount != -1)
            {
                todayExpect = todayMaxCount.ToString();
            }
            return todayExpect;
        }

        private void method_133(ConfigurationStatus.LSData lsdata_0)
        {
            // Sets IsBJ on each row of the grid's list_8. The threshold comes from the numeric box
            // when that option is chosen. For type 4 or 5, it is the highest current miss run or
            // win streak across the rows. Otherwise, each row is compared with its own day-window
            // maximum.
            int lSBJTypeIndex = lsdata_0.LSBJTypeIndex;
            int num = -1;
            if (lsdata_0.BJExpectSelect)
            {
                num = lsdata_0.BJExpectValue;
            }
            else if (lSBJTypeIndex >= 4)
            {
                List<int> list = new List<int>();
                foreach (ConfigurationStatus.LSDataView lSView in list_8)
                {
                    if (lSBJTypeIndex != 0)
                    {
                        if (lSBJTypeIndex != 1)
                        {
                            if (lSBJTypeIndex != 2)
                            {
                                if (lSBJTypeIndex == 4)
                                {
                                    list.Add(ConfigurationStatus.LSDataView.GetNum(lSView.LGExpect));
                                }
                                else if (lSBJTypeIndex == 5)
                                {
                                    list.Add(ConfigurationStatus.LSDataView.GetNum(lSView.LZExpect));
                                }
                            }
                        }
                    }
                }
                list.Sort();
                list.Reverse();
                // When two rows tie for the top value, the method returns without changing any
                // IsBJ flags.
                if (list.Count > 1 && list[0] == list[1])
                {
                    return;
                }
                num = list[0];
            }
            foreach (ConfigurationStatus.LSDataView lSView in list_8)
            {
                int num2 = num;
                if (num2 == -1)
                {
                    if (lSBJTypeIndex != 0)
                    {
                        if (lSBJTypeIndex != 1)
                        {
                            if (lSBJTypeIndex == 2)
                            {
                                num2 = ConfigurationStatus.LSDataView.GetNum(lSView.WeekExpect);
                            }
                        }
                        else
                        {
                            num2 = ConfigurationStatus.LSDataView.GetNum(lSView.YesterdayExpect);
                        }
                    }
                    else
                    {
                        num2 = ConfigurationStatus.LSDataView.GetNum(lSView.TodayExpect);
                    }
                    int num5 = ConfigurationStatus.LSDataView.GetNum(lSView.LGExpect);
                    // A row is highlighted when its current miss run is within one of the window
                    // maximum. For example, a week maximum of 5 with a current LG of 4 is
                    // highlighted. A row with no current miss run is never highlighted.
                    lSView.IsBJ = (lSView.LGExpect != "" && num5 >= num2 - 1);
                }
                else if (lsdata_0.BJExpectSelect)
                {
                    // With a user-chosen threshold N, the rule is the same: highlight when the
                    // current miss run is at least N-1.
                    int num5 = ConfigurationStatus.LSDataView.GetNum(lSView.LGExpect);
                    lSView.IsBJ = (lSView.LGExpect != "" && num5 >= num2 - 1);
                }
                else
                {
                    if (lSBJTypeIndex != 4)
                    {
                        if (lSBJTypeIndex == 5)
                        {
                            int num7 = ConfigurationStatus.LSDataView.GetNum(lSView.LZExpect);
                            // For type 5, only rows whose current win streak equals the top value
                            // are highlighted.
                            lSView.IsBJ = (lSView.LZExpect != "" && num7 == num2);
                        }
                    }
                    else
                    {
                        int num5 = ConfigurationStatus.LSDataView.GetNum(lSView.LGExpect);
                        // For type 4, only rows whose current miss run equals the top value are
                        // highlighted.
                        lSView.IsBJ = (lSView.LGExpect != "" && num5 == num2);
                    }
                }
            }
        }
        #endregion
    }
}

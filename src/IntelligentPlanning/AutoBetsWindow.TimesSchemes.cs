/*
 * Manages multiplier schemes and tab visibility for AutoBetsWindow. Multiplier schemes are read
 * from .txt files under BTFNPath into the shared Class11.dictionary_15, and Class11.list_7 holds
 * their names in display order. The virtual-mode grids Egv_BTFNMain and Egv_BTFNTimesList fetch
 * cell text from these on demand, keyed by the row currently selected in Egv_BTFNMain. Edits
 * change only the in-memory lists, and method_149 writes every scheme back to its file. Tab
 * visibility is kept in list_14, which is read from and written to the ShowTapData setting, and it
 * is applied to Tab_Main by detaching or reinserting pages taken from list_16.
 */
using static IntelligentPlanning.ConfigurationStatus;
using IntelligentPlanning.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IntelligentPlanning
{
  public partial class AutoBetsWindow : Form
    {
        private static readonly string ReconcileDash = "-";

    /// <summary>
    /// Passes the grid and the count of tjdataList1 to Class1.smethod_397, then fits the columns to
    /// the cells currently displayed.
    /// </summary>
    private void method_144()
    {
      int num = this.tjdataList1.Count;
      Class1.smethod_397(this.Egv_TJDataList1, num);
      this.Egv_TJDataList1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
    }

    /// <summary>
    /// Does the same as method_144 for tjdataList2 and its grid, but does not resize the columns.
    /// </summary>
    private void method_145()
    {
      int num = this.tjdataList2.Count;
      Class1.smethod_397(this.Egv_TJDataList2, num);
    }

    /// <summary>
    /// Fits both the columns and the rows (headers excluded) of Egv_TJDataList2 to their content.
    /// </summary>
    private void Ckb_AutoSizeTJ_Click(object sender, EventArgs e) {
      this.Egv_TJDataList2.AutoResizeColumns();
      this.Egv_TJDataList2.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
    }

    /// <summary>
    /// Toggles Egv_TJDataList1, then sets the icon and tooltip from its new visibility, so the
    /// tooltip names the action the next click performs (隐藏 while shown, 显示 while hidden).
    /// </summary>
    private void Ckb_TJTop_Click(object sender, EventArgs e)
    {
      this.Egv_TJDataList1.Visible = !this.Egv_TJDataList1.Visible;
      this.Ckb_TJTop.Image = (Image)(!this.Egv_TJDataList1.Visible ? (Image) Resources.WindowDown : (Image) Resources.WindowUp);
      this.toolTip_0.SetToolTip(this.Ckb_TJTop, this.Egv_TJDataList1.Visible ? "隐藏" : "显示");
    }

    /// <summary>
    /// Configures Egv_BTFNMain as a one-column virtual grid whose text comes from
    /// Egv_BTFNMain_CellValueNeeded, then loads the scheme files from BTFNPath.
    /// </summary>
    private void method_146()
    {
      this.Egv_BTFNMain.method_0(new List<int>()
      {
        1
      }, new List<string>()
      {
        "方案名称"
      }, new List<int>() { 10 }, new List<bool>() { true }, new List<bool>()
      {
        true
      }, null);
      this.Egv_BTFNMain.MultiSelect = false;
      this.Egv_BTFNMain.VirtualMode = true;
      Class1.smethod_395(this.Egv_BTFNMain, 9);
      this.Egv_BTFNMain.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      // In virtual mode the grid stores no values, so every paint asks this handler for the row's
      // name.
      this.Egv_BTFNMain.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_BTFNMain_CellValueNeeded);
      // Sorting is disabled because rows map to Class11.list_7 by position, and a re-sorted view
      // would no longer match that list.
      for (int index = 0; index < this.Egv_BTFNMain.ColumnCount; ++index)
        this.Egv_BTFNMain.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.method_147(AutoBetsWindow.BTFNPath);
    }

    /// <summary>
    /// Loads each .txt file in the folder into Class11.dictionary_15 under its file name without
    /// extension and returns how many were parsed. A missing folder returns 0, and files that
    /// GJBTScheme.GetBTFNByFileValue turns into null are skipped and not counted.
    /// </summary>
    private int method_147(string directoryPath)
    {
      int num = 0;
      if (!Directory.Exists(directoryPath))
        return num;
      foreach (FileInfo file in new DirectoryInfo(directoryPath).GetFiles("*.txt"))
      {
        string nameWithoutExtension = Path.GetFileNameWithoutExtension(file.FullName);
        string str1 = Class1.smethod_40(file.FullName);
        GJBTScheme byFileValue = GJBTScheme.GetBTFNByFileValue(str1);
        if (byFileValue != null)
        {
          // The indexer overwrites a scheme already loaded under the same name, and the Contains
          // check keeps list_7 free of duplicates, so loading a folder twice leaves one entry per
          // name.
          Class11.dictionary_15[nameWithoutExtension] = byFileValue;
          if (!Class11.list_7.Contains(nameWithoutExtension))
            Class11.list_7.Add(nameWithoutExtension);
          ++num;
        }
      }
      return num;
    }

    /// <summary>
    /// Row e.RowIndex shows the name at the same position in Class11.list_7, so the list order is
    /// the on-screen order.
    /// </summary>
    private void Egv_BTFNMain_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      if (this.Egv_BTFNMain.RowCount == 0 || Class11.list_7.Count == 0)
        return;
      e.Value = (object) Class11.list_7[e.RowIndex];
    }

    private void Egv_BTFNMain_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) => this.method_151();

    private void Ckb_AddBTFN_Click(object sender, EventArgs e) => this.method_148();

    /// <summary>
    /// Writes every scheme in Class11.dictionary_15 to folderPath + name + ".txt", using BTFNPath
    /// when no folder is given, and can show a confirmation box. The path is joined by plain
    /// concatenation, so folderPath must end with a directory separator; for example, folder
    /// "C:\s\" and name "A" give "C:\s\A.txt".
    /// </summary>
    private bool method_149(bool showMessage, string folderPath = "")
    {
      if (folderPath == "")
        folderPath = AutoBetsWindow.BTFNPath;
      bool flag = true;
      Class1.smethod_129(folderPath);
      foreach (string key in Class11.dictionary_15.Keys)
      {
        string str = folderPath + key + ".txt";
        string fileValue = Class11.dictionary_15[key].GetFileValue();
        Class1.smethod_49(str, fileValue);
      }
      if (showMessage)
        Class1.smethod_55("保存成功！", true, MessageBoxIcon.Asterisk, "");
      return flag;
    }

    /// <summary>
    /// After confirmation, deletes the selected scheme's file, its name in list_7 and its entry in
    /// dictionary_15. It then recounts the grid with the last row selected and reloads the times
    /// grid.
    /// </summary>
    private void Ckb_DeleteBTFN_Click(object sender, EventArgs e)
    {
      string btfName = this.method_152();
      if (btfName == "")
        return;
      if (Class1.smethod_56("是否要删除方案【" + btfName + "】？", true, MessageBoxIcon.Asterisk, ""))
      {
        File.Delete(AutoBetsWindow.BTFNPath + btfName + ".txt");
        Class11.list_7.Remove(btfName);
        Class11.dictionary_15.Remove(btfName);
        this.method_150(true, true);
      }
    }

    /// <summary>
    /// Resets the scheme grid to the length of list_7, can select the last row, and, when
    /// refreshTimes is set, reloads the times grid for whatever is now selected. Every edit below
    /// ends here so that both virtual grids query their values again.
    /// </summary>
    private void method_150(bool refreshTimes, bool selectLast = false)
    {
      Class1.smethod_397(this.Egv_BTFNMain, Class11.list_7.Count);
      if (selectLast && Class11.list_7.Count > 0)
        this.Egv_BTFNMain.Rows[Class11.list_7.Count - 1].Selected = true;
      if (!refreshTimes)
        return;
      this.method_151();
    }

    /// <summary>
    /// With no selection, the times grid is emptied. For a scheme flagged IsViewFNEncrypt,
    /// Lbl_GJFNEncrypt is placed on top, and neither the times grid nor the button states are
    /// refreshed. Otherwise the grid is recounted, and the delete, clear, edit and times-delete
    /// buttons are enabled only when their grid has rows.
    /// </summary>
    private void method_151()
    {
      string btfName = this.method_152();
      if (btfName == "")
      {
        Class1.smethod_397(this.Egv_BTFNTimesList, 0);
      }
      else
      {
        GJBTScheme gjbtScheme = Class11.dictionary_15[btfName];
        if (gjbtScheme.IsViewFNEncrypt)
        {
          this.Lbl_GJFNEncrypt.Visible = true;
          this.Lbl_GJFNEncrypt.BringToFront();
        }
        else
        {
          this.Lbl_GJFNEncrypt.Visible = false;
          this.Lbl_GJFNEncrypt.SendToBack();
          this.method_154();
          this.Ckb_DeleteBTFN.Enabled = this.Egv_BTFNMain.RowCount > 0;
          this.Ckb_ClearTimes.Enabled = this.Ckb_DeleteTimes.Enabled = this.Ckb_EditTimes.Enabled = this.Egv_BTFNTimesList.RowCount > 0;
        }
      }
    }

    /// <summary>
    /// Returns the text in the first cell of the selected row, or "" when nothing is selected; each
    /// caller treats "" as meaning no scheme.
    /// </summary>
    private string method_152()
    {
      string Scheme_IsWin = "";
      if (this.Egv_BTFNMain.SelectedRows.Count != 0)
        Scheme_IsWin = this.Egv_BTFNMain.SelectedRows[0].Cells[0].Value.ToString();
      return Scheme_IsWin;
    }

    /// <summary>
    /// Configures Egv_BTFNTimesList as a five-column virtual grid filled by
    /// Egv_BTFNTimesList_CellValueNeeded; method_154 sets its row count later.
    /// </summary>
    private void method_153()
    {
      this.Egv_BTFNTimesList.method_0(new List<int>()
      {
        1,
        1,
        1,
        1,
        1
      }, new List<string>()
      {
        "局数",
        "倍数",
        "跳转1",
        "跳转2",
        "取集"
      }, new List<int>() { 70 , 40 , 60 , 60 , 60 }, new List<bool>()
      {
        true,
        true,
        true,
        true,
        true
      }, new List<bool>()
      {
        true,
        true,
        true,
        true,
        false
      }, null);
      this.Egv_BTFNTimesList.MultiSelect = false;
      this.Egv_BTFNTimesList.VirtualMode = true;
      Class1.smethod_395(this.Egv_BTFNTimesList, 9);
      this.Egv_BTFNTimesList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      this.Egv_BTFNTimesList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_BTFNTimesList_CellValueNeeded);
      for (int index = 0; index < this.Egv_BTFNTimesList.ColumnCount; ++index)
        this.Egv_BTFNTimesList.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Looks up the selected scheme on every cell request and reads row e.RowIndex of its
    /// TimesSchemeList. Column 0 shows the ID as 第N局 (ID 3 gives 第3局), column 1 shows Times, and
    /// columns 2 and 3 show AppYesAfter and AppNoAfter. Column 4 matches no branch, so it shows an
    /// empty string.
    /// </summary>
    private void Egv_BTFNTimesList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      if (this.Egv_BTFNTimesList.RowCount == 0)
        return;
      string btfName = this.method_152();
      if (btfName == "")
        return;
      if (!Class11.dictionary_15.TryGetValue(btfName, out GJBTScheme _))
        return;
      List<TimesScheme> timesSchemeList = Class11.dictionary_15[btfName].TimesSchemeList;
      // Skips rows past the end of the list, which can happen when the grid's row count is stale.
      if (timesSchemeList.Count == 0 || e.RowIndex >= timesSchemeList.Count)
        return;
      TimesScheme timesScheme = timesSchemeList[e.RowIndex];
      string str = "";
      if (e.ColumnIndex == 0)
        str = string.Format("第{0}局", (object) timesScheme.ID);
      else if (e.ColumnIndex == 1)
        str = timesScheme.Times.ToString();
      else if (e.ColumnIndex == 2)
        str = timesScheme.AppYesAfter;
      else if (e.ColumnIndex == 3)
        str = timesScheme.AppNoAfter;
      e.Value = (object) str;
    }

    /// <summary>
    /// Opens the same edit dialog as the edit button; that handler does not use its arguments, so
    /// nulls are passed.
    /// </summary>
    private void Egv_BTFNTimesList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) => this.Ckb_EditTimes_Click((object) null, (EventArgs) null);

    /// <summary>
    /// Sets the times grid's row count from the selected scheme's list; with no selection the grid
    /// is left as it is.
    /// </summary>
    private void method_154()
    {
      string btfName = this.method_152();
      if (btfName == "")
        return;
      List<TimesScheme> timesSchemeList = Class11.dictionary_15[btfName].TimesSchemeList;
      Class1.smethod_397(this.Egv_BTFNTimesList, timesSchemeList.Count);
    }

    /// <summary>
    /// After confirmation, applies one operator from Cbb_BTFNEdit, with Nm_BTFNEdit as the operand,
    /// to every multiplier of the selected scheme. The change is made in memory only, and
    /// method_149 must run to persist it.
    /// </summary>
    private void Ckb_BTFNEdit_Click(object sender, EventArgs e)
    {
      string brand = AutoBetsWindow.BTFNPath;
      Class1.smethod_129(brand);
      string btfName = this.method_152();
      if (btfName == "")
        return;
      string text = this.Cbb_BTFNEdit.Text;
      int num1 = Convert.ToInt32(this.Nm_BTFNEdit.Value);
      if (!Class1.smethod_56(string.Format("是否将【{0}】的所有倍数批量【{1}{2}】？", (object) btfName, (object) text, (object) num1), false, MessageBoxIcon.Asterisk, ""))
        return;
      List<TimesScheme> timesSchemeList = Class11.dictionary_15[btfName].TimesSchemeList;
      foreach (TimesScheme timesScheme in timesSchemeList)
      {
        int num2 = timesScheme.Times;
        // With Ckb_BTFNEditSkip checked, zero multipliers are left untouched, so adding 2 to the
        // values 0 and 3 gives 0 and 5.
        if (!this.Ckb_BTFNEditSkip.Checked || num2 != 0)
        {
          // Operator text other than these four cases leaves the value unchanged apart from the
          // clamp below. / is integer division, so 7 / 2 gives 3.
          switch (text)
          {
            case "+":
              num2 += num1;
              break;
            case "-":
              num2 -= num1;
              break;
            case "*":
              num2 *= num1;
              break;
            case "/":
              num2 /= num1;
              break;
          }
          // Results are clamped at zero: 5 - 8 gives -3, which is stored as 0.
          if (num2 < 0)
            num2 = 0;
          timesScheme.Times = num2;
        }
      }
      this.method_150(true);
    }

    /// <summary>
    /// After confirmation, empties the selected scheme's multiplier list in memory; the file keeps
    /// its content until the next save.
    /// </summary>
    private void Ckb_ClearTimes_Click(object sender, EventArgs e)
    {
      string btfName = this.method_152();
      if (btfName == "" || !Class1.smethod_56("是否要清空方案【" + btfName + "】的所有倍投数据？", true, MessageBoxIcon.Asterisk, ""))
        return;
      Class11.dictionary_15[btfName].TimesSchemeList.Clear();
      this.method_150(true);
    }

    /// <summary>
    /// Opens the input dialog on a new TimesScheme built with the ID that GetDefultTimesID returns
    /// for the existing IDs. On OK, the dialog's static OutValue is appended.
    /// </summary>
    private void Ckb_AddTimes_Click(object sender, EventArgs e)
    {
      string btfName = this.method_152();
      if (btfName == "")
        return;
      List<TimesScheme> timesSchemeList = Class11.dictionary_15[btfName].TimesSchemeList;
      List<int> idList = new List<int>();
      foreach (TimesScheme timesScheme in timesSchemeList)
        idList.Add(timesScheme.ID);
      int defultTimesID = this.GetDefultTimesID(idList);
      TimesScheme pObject = new TimesScheme(defultTimesID);
      FrmTimesInput timesInput = new FrmTimesInput(pObject, true);
      if (timesInput.ShowDialog() != DialogResult.OK)
        return;
      TimesScheme outValue = FrmTimesInput.OutValue;
      timesSchemeList.Add(outValue);
      // Sorting by ID keeps the list, and so the grid rows, in ascending order before the grid is
      // recounted and its last row selected.
      this.method_155(timesSchemeList);
      this.method_150(true);
      this.Egv_BTFNTimesList.Rows[this.Egv_BTFNTimesList.RowCount - 1].Selected = true;
    }

    private void Ckb_SaveTimes_Click(object sender, EventArgs e) => this.method_149(true);

    /// <summary>
    /// Replaces the entry at the selected row with the dialog result. The row index equals the list
    /// index because the grid is virtual and unsortable.
    /// </summary>
    private void Ckb_EditTimes_Click(object sender, EventArgs e)
    {
      string btfName = this.method_152();
      int index = this.method_157();
      if (btfName == "" || index == -1)
        return;
      List<TimesScheme> timesSchemeList = Class11.dictionary_15[btfName].TimesSchemeList;
      TimesScheme timesScheme = timesSchemeList[index];
      FrmTimesInput timesInput = new FrmTimesInput(timesScheme, false);
      if (timesInput.ShowDialog() != DialogResult.OK)
        return;
      timesSchemeList[index] = FrmTimesInput.OutValue;
      this.method_150(true);
    }

    /// <summary>
    /// Removes the selected row's entry without asking for confirmation.
    /// </summary>
    private void Ckb_DeleteTimes_Click(object sender, EventArgs e)
    {
      string btfName = this.method_152();
      int index = this.method_157();
      if (btfName == "" || index == -1)
        return;
      Class11.dictionary_15[btfName].TimesSchemeList.RemoveAt(index);
      this.method_150(true);
    }

    /// <summary>
    /// Sorts in place by ascending ID: when the first has ID 2 and the second ID 5, the comparison
    /// returns -3, so ID 2 comes first.
    /// </summary>
    private void method_155(List<TimesScheme> pTimesList)
    {
      pTimesList.Sort((Comparison<TimesScheme>) ((first, second) =>
      {
        int id1 = first.ID;
        int id2 = second.ID;
        return id1 - id2;
      }));
    }

    /// <summary>
    /// Returns the index of the selected times row, or -1 when none is selected.
    /// </summary>
    private int method_157()
    {
      int num = -1;
      if (this.Egv_BTFNTimesList.SelectedRows.Count != 0)
        num = this.Egv_BTFNTimesList.SelectedRows[0].Index;
      return num;
    }

    /// <summary>
    /// Configures Egv_ShowTapList with a narrow column 0 for the Selected flag and a filling column
    /// 1 for the tab name. Edits in column 0 come back through CellValuePushed.
    /// </summary>
    private void method_158()
    {
      this.Egv_ShowTapList.method_0(new List<int>()
      {
        0,
        1
      }, new List<string>()
      {
        "辅助功能"
      }, new List<int>() { 21 , 60 }, new List<bool>()
      {
        false,
        true
      }, new List<bool>()
      {
        true,
        true
      }, null);
      this.Egv_ShowTapList.MultiSelect = false;
      this.Egv_ShowTapList.VirtualMode = true;
      Class1.smethod_395(this.Egv_ShowTapList, 9);
      this.Egv_ShowTapList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.Egv_ShowTapList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_ShowTapList_CellValueNeeded);
      this.Egv_ShowTapList.CellValuePushed += new DataGridViewCellValueEventHandler(this.Egv_ShowTapList_CellValuePushed);
      for (int index = 0; index < this.Egv_ShowTapList.ColumnCount; ++index)
        this.Egv_ShowTapList.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Reads the comma-separated ShowTap values of the ShowTapData setting into list_14 and drops
    /// entries whose Name comes out null. If the count then differs from list_16, the list is
    /// rebuilt with every page at its position and only Tap_TrendView and Tap_Setting selected.
    /// Finally the grid is recounted and unselected pages are detached.
    /// </summary>
    private void method_159()
    {
      string str = Class1.smethod_10(this.string_6, "ShowTapData", "");
      if (str != "")
      {
        foreach (string pValue in (List<string>) Class1.smethod_86(str, ",", -1))
        {
          ShowTap showTap = new ShowTap(pValue);
          if (showTap.Name != null)
            this.list_14.Add(showTap);
        }
      }
      if (this.list_14.Count != this.list_16.Count)
        this.list_14.Clear();
      if (this.list_14.Count == 0)
      {
        for (int index = 0; index < this.list_16.Count; ++index)
        {
          TabPage tabPage = this.list_16[index];
          bool pSelected = tabPage == this.Tap_TrendView || tabPage == this.Tap_Setting;
          ShowTap showTap = new ShowTap(tabPage.Tag.ToString(), pSelected, index);
          this.list_14.Add(showTap);
        }
      }
      this.method_160();
      this.method_164();
    }

    /// <summary>
    /// Column 0 gives the Selected flag and column 1 the name. Any exception, such as one from a
    /// stale row index, is caught so that painting continues.
    /// </summary>
    private void Egv_ShowTapList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      try
      {
        if (this.Egv_ShowTapList.RowCount == 0 || this.list_14.Count == 0)
          return;
        ShowTap showTap = this.list_14[e.RowIndex];
        if (e.ColumnIndex == 0)
          e.Value = (object) Convert.ToBoolean(showTap.Selected);
        else if (e.ColumnIndex == 1)
          e.Value = (object) showTap.Name;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Only column 0 is handled: the new flag is stored and the matching page is shown or hidden at
    /// once, without recounting the grid that is being edited.
    /// </summary>
    private void Egv_ShowTapList_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {
      try
      {
        if (this.Egv_ShowTapList.RowCount == 0 || this.list_14.Count == 0 || e.ColumnIndex != 0)
          return;
        ShowTap showTap = this.list_14[e.RowIndex];
        showTap.Selected = Convert.ToBoolean(e.Value);
        this.method_163(showTap, false);
      }
      catch
      {
      }
    }

    private void method_160()
    {
      Class1.smethod_397(this.Egv_ShowTapList, this.list_14.Count - 1);
      this.Egv_ShowTapList.method_15();
    }

    /// <summary>
    /// Mirrors the read in method_159: joins each ShowTap.GetValue with commas and stores the
    /// result under ShowTapData.
    /// </summary>
    private void method_161()
    {
      List<string> list = new List<string>();
      foreach (ShowTap showTap in this.list_14)
        list.Add(showTap.GetValue());
      string str = Class1.smethod_95(list, ",");
      Class1.smethod_13(this.string_6, "ShowTapData", str);
    }

    /// <summary>
    /// Sets the Selected flag of the named entry and applies it; a name that is not in list_14 is
    /// ignored.
    /// </summary>
    private void method_162(string tapName, bool selected, bool refreshList = true)
    {
      Dictionary<string, ShowTap> showTapDict = this.method_165();
      if (!showTapDict.ContainsKey(tapName))
        return;
      ShowTap showTap = showTapDict[tapName];
      showTap.Selected = selected;
      this.method_163(showTap, refreshList);
    }

    /// <summary>
    /// Finds the page in list_16 whose Tag equals showTap.Name. Hiding it detaches it from
    /// Tab_Main. Showing it inserts it before the first visible page whose entry has a larger
    /// Index, which keeps the pages in Index order. Captions are then renumbered without hiding
    /// anything.
    /// </summary>
    private void method_163(ShowTap showTap, bool refreshList = true)
    {
      foreach (TabPage listTapPage in this.list_16)
      {
        if (listTapPage.Tag.ToString() == showTap.Name)
        {
          if (!showTap.Selected)
          {
            listTapPage.Parent = null;
          }
          else
          {
            // The page is already visible, so the loop ends here and neither the list refresh nor
            // the renumbering runs.
            if (listTapPage.Parent == this.Tab_Main)
              break;
            Dictionary<string, ShowTap> showTapDict = this.method_165();
            // When no visible page has a larger Index, position Count - 1 is used, which is before
            // the current last page. For example, with pages of Index 0 and 1 visible, a page with
            // Index 5 goes in at position 1.
            int index1 = this.Tab_Main.TabPages.Count - 1;
            for (int index2 = 0; index2 < this.Tab_Main.TabPages.Count; ++index2)
            {
              TabPage tabPage = this.Tab_Main.TabPages[index2];
              string key = tabPage.Tag.ToString();
              if (showTapDict.ContainsKey(key) && showTapDict[key].Index > showTap.Index)
              {
                index1 = index2;
                break;
              }
            }
            this.Tab_Main.TabPages.Insert(index1, listTapPage);
          }
          if (refreshList)
            this.method_160();
          this.method_164(false);
          break;
        }
      }
    }

    /// <summary>
    /// Can first detach each page whose entry is unselected. It then captions the visible pages in
    /// order as 1-Tag, 2-Tag and so on, and narrows the tab headers as their number grows: 13 or
    /// more pages give width 70, 10 to 12 give 80, and fewer give 100.
    /// </summary>
    private void method_164(bool hideUnselected = true)
    {
      if (hideUnselected)
      {
        Dictionary<string, ShowTap> showTapDict = this.method_165();
        for (int index = this.list_16.Count - 1; index >= 0; --index)
        {
          TabPage listTapPage = this.list_16[index];
          string str = listTapPage.Tag.ToString();
          // The Tag of every page in list_16 must have an entry in list_14, or this lookup throws.
          if (!showTapDict[str].Selected)
            listTapPage.Parent = null;
        }
      }
      int count = this.Tab_Main.TabPages.Count;
      for (int index = 0; index < count; ++index)
      {
        TabPage tabPage = this.Tab_Main.TabPages[index];
        string str = tabPage.Tag.ToString();
        tabPage.Text = (index + 1).ToString() + "-" + str;
      }
      if (count >= 13)
        this.Tab_Main.ItemSize = new Size(70, 30);
      else if (count >= 10)
        this.Tab_Main.ItemSize = new Size(80, 30);
      else
        this.Tab_Main.ItemSize = new Size(100, 30);
    }

    /// <summary>
    /// Builds a lookup from name to entry over list_14; when names repeat, the later entry wins.
    /// </summary>
    private Dictionary<string, ShowTap> method_165()
    {
      Dictionary<string, ShowTap> showTapDict = new Dictionary<string, ShowTap>();
      foreach (ShowTap showTap in this.list_14)
        showTapDict[showTap.Name] = showTap;
      return showTapDict;
    }

    /// <summary>加载方案数据</summary>
    private void method_111(Scheme scheme)
    {
      // Shows only the panel whose SchemeCHType equals scheme.FNCHType and fills the controls
      // through LoadSchemeControlValue. For encrypted-view or NZJH schemes, Lbl_FNEncrypt is
      // placed on top. Any exception is caught and ignored, so the controls stay as far as they
      // were set.
      try
      {
        this.Txt_FNName.Text = scheme.Name;
        Class1.smethod_385(this.Cbb_FNCHType, scheme.CHType);
        this.FN_DMLH.Visible = scheme.FNCHType == SchemeCHType.DMLH;
        this.FN_GJDMLH.Visible = scheme.FNCHType == SchemeCHType.GJDMLH;
        this.FN_GJKMTM.Visible = scheme.FNCHType == SchemeCHType.GJKMTM;
        this.FN_LRWCH.Visible = scheme.FNCHType == SchemeCHType.LRWCH;
        this.FN_WJJH.Visible = scheme.FNCHType == SchemeCHType.WJJH;
        this.FN_SJCH.Visible = scheme.FNCHType == SchemeCHType.SJCH;
        this.FN_YLCH.Visible = scheme.FNCHType == SchemeCHType.YLCH;
        this.FN_ZJCH.Visible = scheme.FNCHType == SchemeCHType.ZJCH;
        this.FN_JKKMTM.Visible = scheme.FNCHType == SchemeCHType.JKKMTM;
        this.fNZGCHLine.Visible = scheme.FNCHType == SchemeCHType.ZGCH;
        this.FN_KMTM.Visible = scheme.FNCHType == SchemeCHType.KMTM;
        this.FN_GDQM.Visible = scheme.FNCHType == SchemeCHType.GDQM;
        this.FN_LHKMTM.Visible = scheme.FNCHType == SchemeCHType.LHKMTM;
        this.FN_CJKMTM.Visible = scheme.FNCHType == SchemeCHType.CJKMTM;
        this.FN_ZHFNCH.Visible = scheme.FNCHType == SchemeCHType.ZHFNCH;
        this.FN_ZHFNLT.Visible = scheme.FNCHType == SchemeCHType.ZHFNLT;
        this.LoadSchemeControlValue(scheme);
        if (scheme.IsViewFNEncrypt || scheme.FNCHType == SchemeCHType.NZJH)
        {
          this.Lbl_FNEncrypt.Visible = true;
          this.Lbl_FNEncrypt.BringToFront();
        }
        else
        {
          this.Lbl_FNEncrypt.Visible = false;
          this.Lbl_FNEncrypt.SendToBack();
        }
      }
      catch
      {
      }
    }

    private void Txt_ZTYLHT_TextChanged(object sender, EventArgs e)
    {
      double result;
      string text = this.Txt_ZTYLHT.Text;
      // Any edit that parses as a number shows the restart prompt; empty or non-numeric text shows
      // nothing.
      if (string.IsNullOrEmpty(text) || !double.TryParse(text, out result))
        return;
      Class1.smethod_55("请重启自动投注", true, MessageBoxIcon.Asterisk, "");
    }

    private void Txt_ZTCJHT_TextChanged(object sender, EventArgs e)
    {
      double result;
      string text = this.Txt_ZTCJHT.Text;
      // Prompts only when Ckb_ZTCJHT is checked and the text parses to zero or less: -5 prompts,
      // while 3 or abc do not.
      if (string.IsNullOrEmpty(text) || !double.TryParse(text, out result) || !this.Ckb_ZTCJHT.Checked || result > 0.0)
        return;
      Class1.smethod_55("请输入正值", true, MessageBoxIcon.Asterisk, "");
    }
  }
}

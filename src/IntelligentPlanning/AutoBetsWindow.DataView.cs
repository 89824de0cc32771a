/*
 * Manages the window's list of betting schemes. Schemes are loaded from per-scheme
 * "name-CHType.txt" files into Class11.scaccountData_0.SchemeDic, with their display order kept in
 * Class11.list_8, and each change is written back to those files. A virtual-mode grid shows the
 * list by mapping each row index to a list_8 key and then to the SchemeDic entry, so every add,
 * copy, delete, clear or load updates both collections before RefreshSchemeViews and
 * UpdateSchemeEditState run. The bool_1 flag marks edit mode: it locks the list and unlocks the
 * info panels until the scheme is saved or editing is cancelled. The share and bets-type panels
 * switch between upper-level and follower modes based on SendUserID and IsSendUserID.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using WebLog;

using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{

		#region 定位表格事件

		/// <summary>
		/// Passes planValue to the editor panel that matches scheme.FNCHType, checking 16 types. A
		/// type outside the chain, such as NZJH, sets no panel. LoadSchemeControlValue checks the
		/// same 16 types, so a new type has to be added to both methods.
		/// </summary>
		private void SetSchemeBTPlanValue(Scheme scheme, string planValue)
		{
			if (scheme.FNCHType == SchemeCHType.DMLH)
			{
				this.FN_DMLH.SetBTPlanValue(planValue);
			}
			else
			{
				if (scheme.FNCHType == SchemeCHType.GJDMLH)
				{
					this.FN_GJDMLH.SetBTPlanValue(planValue);
				}
				else
				{
					if (scheme.FNCHType == SchemeCHType.GJKMTM)
					{
						this.FN_GJKMTM.SetBTPlanValue(planValue);
					}
					else
					{
						if (scheme.FNCHType == SchemeCHType.LRWCH)
						{
							this.FN_LRWCH.SetBTPlanValue(planValue);
						}
						else
						{
							if (scheme.FNCHType == SchemeCHType.WJJH)
							{
								this.FN_WJJH.SetBTPlanValue(planValue);
							}
							else
							{
								if (scheme.FNCHType == SchemeCHType.SJCH)
								{
									this.FN_SJCH.SetBTPlanValue(planValue);
								}
								else
								{
									if (scheme.FNCHType == SchemeCHType.YLCH)
									{
										this.FN_YLCH.SetBTPlanValue(planValue);
									}
									else
									{
										if (scheme.FNCHType == SchemeCHType.ZJCH)
										{
											this.FN_ZJCH.SetBTPlanValue(planValue);
										}
										else
										{
											if (scheme.FNCHType == SchemeCHType.JKKMTM)
											{
												this.FN_JKKMTM.SetBTPlanValue(planValue);
											}
											else
											{
												if (scheme.FNCHType == SchemeCHType.ZGCH)
												{
													this.fNZGCHLine.SetBTPlanValue(planValue);
												}
												else
                                                {
													if (scheme.FNCHType == SchemeCHType.KMTM)
													{
														this.FN_KMTM.SetBTPlanValue(planValue);
													}
													else
                                                    {
														if (scheme.FNCHType == SchemeCHType.GDQM)
														{
															this.FN_GDQM.SetBTPlanValue(planValue);
														}
														else
														{
															if (scheme.FNCHType == SchemeCHType.LHKMTM)
															{
																this.FN_LHKMTM.SetBTPlanValue(planValue);
															}
															else
															{
																if (scheme.FNCHType == SchemeCHType.CJKMTM)
                                                                {
																	this.FN_CJKMTM.SetBTPlanValue(planValue);
																}
																else
																{
                                                                    if (scheme.FNCHType == SchemeCHType.ZHFNCH)
                                                                    {
                                                                        this.FN_ZHFNCH.SetBTPlanValue(planValue);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (scheme.FNCHType == SchemeCHType.ZHFNLT)
                                                                        {
                                                                            this.FN_ZHFNLT.SetBTPlanValue(planValue);
                                                                        }
                                                                    }
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads scheme.fnbase_0 into the editor panel for the scheme's FNCHType. Because each type
		/// matches at most one branch, ZGCH being checked last here and earlier in
		/// SetSchemeBTPlanValue does not change the result.
		/// </summary>
		private void LoadSchemeControlValue(Scheme scheme)
		{
			if (scheme.FNCHType == SchemeCHType.DMLH)
			{
				this.FN_DMLH.SetControlValue(scheme.fnbase_0);
			}
			else
			{
				if (scheme.FNCHType == SchemeCHType.GJDMLH)
				{
					this.FN_GJDMLH.SetControlValue(scheme.fnbase_0);
				}
				else
				{
					if (scheme.FNCHType == SchemeCHType.GJKMTM)
					{
						this.FN_GJKMTM.SetControlValue(scheme.fnbase_0);
					}
					else
					{
						if (scheme.FNCHType == SchemeCHType.LRWCH)
						{
							this.FN_LRWCH.SetControlValue(scheme.fnbase_0);
						}
						else
						{
							if (scheme.FNCHType == SchemeCHType.WJJH)
							{
								this.FN_WJJH.SetControlValue(scheme.fnbase_0);
							}
							else
							{
								if (scheme.FNCHType == SchemeCHType.SJCH)
								{
									this.FN_SJCH.SetControlValue(scheme.fnbase_0);
								}
								else
								{
									if (scheme.FNCHType == SchemeCHType.YLCH)
									{
										this.FN_YLCH.SetControlValue(scheme.fnbase_0);
									}
									else
									{
										if (scheme.FNCHType == SchemeCHType.ZJCH)
										{
											this.FN_ZJCH.SetControlValue(scheme.fnbase_0);
										}
										else
										{
											if (scheme.FNCHType == SchemeCHType.JKKMTM)
											{
												this.FN_JKKMTM.SetControlValue(scheme.fnbase_0);
											}
											else
											{
												if (scheme.FNCHType == SchemeCHType.KMTM)
												{
													this.FN_KMTM.SetControlValue(scheme.fnbase_0);
												}
												else
												{
													if (scheme.FNCHType == SchemeCHType.GDQM)
													{
														this.FN_GDQM.SetControlValue(scheme.fnbase_0);
													}
													else
                                                    {
														if (scheme.FNCHType == SchemeCHType.LHKMTM)
														{
															this.FN_LHKMTM.SetControlValue(scheme.fnbase_0);
														}
														else 
                                                        { 
															if (scheme.FNCHType == SchemeCHType.CJKMTM)
															{
																this.FN_CJKMTM.SetControlValue(scheme.fnbase_0);
															}
															else
                                                            {
                                                                if (scheme.FNCHType == SchemeCHType.ZHFNCH)
                                                                {
                                                                    this.FN_ZHFNCH.SetControlValue(scheme.fnbase_0);
                                                                }
                                                                else
                                                                {
                                                                    if (scheme.FNCHType == SchemeCHType.ZHFNLT)
                                                                    {
                                                                        this.FN_ZHFNLT.SetControlValue(scheme.fnbase_0);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (scheme.FNCHType == SchemeCHType.ZGCH)
                                                                        {
                                                                            this.fNZGCHLine.SetControlValue(scheme.fnbase_0);
                                                                        }
                                                                    }
                                                                }
                                                            }
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion

		#region 方案数据表格

		/// <summary>
		/// Builds four columns. Column 0 holds the editable Selected value, and columns 1–3 are
		/// read-only text. In virtual mode the grid stores no data: it asks CellValueNeeded for
		/// every cell it shows and reports edits through CellValuePushed, and RefreshSchemeGrid
		/// supplies the row count.
		/// </summary>
		private void InitSchemeListGrid()
		{
			//定义列样式
			List<Int32> VisibleList = new List<Int32> { 0, 1, 1, 1 };
			List<string> HeaderTextList = new List<string> { "方案", "类别", "玩法" };
			List<Int32> Width = new List<Int32> { 21, 60, 120, 120 };
			List<bool> ReadOnlyList = new List<bool> { false, true, true, true };
			List<bool> SortableList = new List<bool> { true, true, true, true };
			Egv_SchemeList.AddTextColumnByMode(VisibleList, HeaderTextList, Width, ReadOnlyList, SortableList, null);

			Egv_SchemeList.MultiSelect = false;
			Egv_SchemeList.VirtualMode = true;
			Class1.smethod_395(Egv_SchemeList, 9);

			Egv_SchemeList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;//让第2列自动填充满
			//定义虚表取值事件
			Egv_SchemeList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_SchemeList_CellValueNeeded);
			//定义虚表设置值事件
			Egv_SchemeList.CellValuePushed += new DataGridViewCellValueEventHandler(this.Egv_SchemeList_CellValuePushed);
			//定义虚表取ToolTipText值事件
			Egv_SchemeList.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(Egv_SchemeList_CellToolTipTextNeeded);

			//设置各列的排序属性
			for (int i = 0; i < Egv_SchemeList.ColumnCount; i++)
			{
				// This loop overrides the all-true SortableList, so clicking a header never sorts
				// and rows stay in list_8 order. The value handlers depend on that order to find
				// the right scheme.
				Egv_SchemeList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}

		/// <summary>
		/// Row index -1 is the header row, so only data rows get the edit hint.
		/// </summary>
		private void Egv_SchemeList_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
			if(e.RowIndex < 0)
            {
				return;
			}

			e.ToolTipText = "双击可编辑修改方案";
		}

		/// <summary>
		/// Maps the row to a scheme through list_8[e.RowIndex] and SchemeDic, then picks a field by
		/// column. For example, row 2, column 1 shows the ViewName of the scheme whose key is
		/// list_8[2]. Any exception, such as a row count that is out of step with list_8 or a key
		/// missing from SchemeDic, is swallowed and the cell stays empty.
		/// </summary>
		private void Egv_SchemeList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			try
			{
				if (Egv_SchemeList.RowCount == 0 || Class11.list_8.Count == 0)
				{
					return;
				}

				string key = Class11.list_8[e.RowIndex];
				ConfigurationStatus.Scheme scheme = Class11.scaccountData_0.SchemeDic[key];
				if (e.ColumnIndex == 0)
				{
					e.Value = (object)scheme.Selected;
				}
				else
				{
					if (e.ColumnIndex == 1)
					{
						e.Value = (object)scheme.ViewName;
					}
					else
					{
						if (e.ColumnIndex == 2)
						{
							e.Value = (object)scheme.String_0;
						}
						else
						{
							if (e.ColumnIndex == 3)
							{
								e.Value = (object)scheme.ViewPlay;
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only column 0 can change data. It sets Selected, reports whether the scheme joined or
		/// left, then saves the scheme file. SaveScheme also reports its own "方案存档" event.
		/// </summary>
		private void Egv_SchemeList_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			try
			{
				if (Egv_SchemeList.RowCount == 0 || Class11.list_8.Count == 0)
				{
					return;
				}
				if (e.ColumnIndex != 0)
				{
					return;
				}

				string key = Class11.list_8[e.RowIndex];
				ConfigurationStatus.Scheme scheme = Class11.scaccountData_0.SchemeDic[key];
				Boolean value;
				scheme.Selected = value = Convert.ToBoolean(e.Value);
				//把改变选中状态的方案，保存到文件
				if(scheme.Selected)
                {
					ReportSchemeEvent("加入新方案", scheme);
				}
				else
                {
					ReportSchemeEvent("移除方案", scheme);
				}
				SaveScheme(scheme.Name);
			}
			catch
			{
			}
		}

		#endregion

		#region 方案数据操作

		/// <summary>
		/// Returns how many .txt files produced a non-null scheme. With clearCurrent, the target
		/// folder and the old scheme folder are passed to Class1 helpers first, and both
		/// collections are emptied. Without it, files are merged: a later file with the same key
		/// replaces the SchemeDic entry, while list_8 keeps a single copy of the key.
		/// </summary>
		private Int32 LoadSchemes(string path, bool clearCurrent)
		{
			Int32 intCount = 0;
			if (clearCurrent)
			{
				Class1.smethod_129(path);
				string oldPath = this.SchemeOldPath;
				Class1.smethod_143(oldPath, path);//把当前已存在的方案文件夹，备份
				Class11.scaccountData_0.SchemeDic.Clear();
				Class11.list_8.Clear();
			}
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			FileInfo[] files = directoryInfo.GetFiles("*.txt");
			FileInfo[] array = files;
			for (int i = 0; i < array.Length; i++)
			{
				FileInfo fileInfo = array[i];
				try
				{
					string str = Path.GetFileNameWithoutExtension(fileInfo.FullName);

					// The key is the text before the first '-'. For example, "A-DMLH.txt" gives
					// the key "A" and "A-B-DMLH.txt" also gives "A". The try/catch around each
					// file means an unreadable or unparsable file skips only itself.
					string[] strArr = str.Split(new char[] { '-' });
					str = strArr[0];

					string fileValue = Class1.smethod_40(fileInfo.FullName);
					ConfigurationStatus.Scheme scheme = ConfigurationStatus.Scheme.GetSchemeByFileValue(fileValue, str);
					if (scheme != null)
					{
						Class11.scaccountData_0.SchemeDic[str] = scheme;
						if (!Class11.list_8.Contains(str))
						{
							Class11.list_8.Add(str);
						}

						intCount++;
					}
				}
				catch
				{
				}
			}
			// When nothing was loaded, bool_12 is false and capture logging is off, one default
			// scheme is made for each entry of this.list_7. For example, list_7 = ["X","Y"]
			// creates 方案1 of type X and 方案2 of type Y. All schemes are then written to SchemePath.
			if (!Class11.bool_12  && Class11.scaccountData_0.SchemeDic.Count == 0 && !CaptureLog.Enabled)//加入默认方案
			{
				for (int k = 1; k <= this.list_7.Count; k++)
				{
					string schemeName = string.Format("方案{0}", k);
					string chType = this.list_7[k - 1];
					ConfigurationStatus.Scheme scheme2 = new ConfigurationStatus.Scheme(false, schemeName, chType, "", false, false, false, "", "","");
					Class11.scaccountData_0.SchemeDic[schemeName] = scheme2;
					Class11.list_8.Add(schemeName);
				}
				this.ExportAllSchemes("");
			}
			// After the collections change, list_8 goes to smethod_329 and every view is rebuilt.
			// The closing CellClick call ignores its null arguments and reloads the editor for the
			// selected row.
			Class1.smethod_329(Class11.list_8);
			this.RefreshSchemeViews();
			this.UpdateSchemeEditState();

			//更新数据绑定
			this.UpdateBetsTypePanel();
			this.UpdateShareSchemePanel();

			Egv_SchemeList_CellClick(null , null);
			return intCount;
		}


		/// <summary>
		/// An empty path means SchemePath. Any other path must end in a separator, because file
		/// names are appended to it directly.
		/// </summary>
		private void ExportAllSchemes(string path = "")
		{
			if (path == "")
			{
				path = SchemePath;
			}
			foreach (string schemeName in Class11.scaccountData_0.SchemeDic.Keys)
			{
				this.exportScheme(schemeName, path);
			}
		}

		/// <summary>
		/// Writes one scheme using GetFileValue(true, false). Files matching "name-*.txt" are
		/// deleted first, so a scheme whose CHType changed leaves no file with the old suffix.
		/// Nothing is caught here, so a failure stops ExportAllSchemes partway through.
		/// </summary>
		private void exportScheme(string schemeName, string path)
        {
			if (path == "")
			{
				path = SchemePath;
			}
			ConfigurationStatus.Scheme scheme = Class11.scaccountData_0.SchemeDic[schemeName];
			string text = scheme.GetFileValue(true, false);
			string filePath = path + schemeName + "-" + scheme.CHType + ".txt";

			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			FileInfo[] array = directoryInfo.GetFiles(schemeName + "-*.txt");
			FileInfo[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				FileInfo fileInfo = array2[i];
				fileInfo.Delete();
			}
			Class1.smethod_49(filePath, text);
		}

		/// <summary>
		/// Does the same delete-then-write as exportScheme, but serializes with GetFileValue(false,
		/// false). Every failure, including a name missing from SchemeDic, is caught and printed to
		/// the console instead of thrown. The inner try keeps a reporting failure from reaching
		/// that console message after the file is already written.
		/// </summary>
		private void SaveScheme(string schemeName, string path = "")
		{
			try
			{
				if (path == "")
				{
					path = SchemePath;
				}
				ConfigurationStatus.Scheme scheme = Class11.scaccountData_0.SchemeDic[schemeName];
				string text = scheme.GetFileValue(false, false);
				string filePath = path + schemeName + "-" + scheme.CHType + ".txt";

				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				FileInfo[] array = directoryInfo.GetFiles(schemeName + "-*.txt");
				FileInfo[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					FileInfo fileInfo = array2[i];
					fileInfo.Delete();
				}
				Class1.smethod_49(filePath, text);
                try
                {
					ReportSchemeEvent("方案存档", scheme);
				}
				catch
                {

                }
			}
			catch(Exception e)
			{
				Console.WriteLine(String.Format("method_115 ex: {0}", e));
			}
		}

		/// <summary>
		/// Hands the grid and the current list_8 count to Class1.smethod_397, then calls the grid's
		/// method_15. It runs after list_8 changes so the number of rows matches the keys that
		/// CellValueNeeded indexes.
		/// </summary>
		private void RefreshSchemeGrid()
		{
			Class1.smethod_397(this.Egv_SchemeList, Class11.list_8.Count);
			this.Egv_SchemeList.method_15();
		}
		
        #endregion

        #region 方案列表操作事件


        /// <summary>
        /// MultiSelect is off, so the first selected row is the only one. Its index is the position
        /// in list_8. Returns "" when the grid is empty or nothing is selected.
        /// </summary>
        private string GetSelectedSchemeName()
		{
			string result = "";
			if (this.Egv_SchemeList.Rows.Count != 0 && this.Egv_SchemeList.SelectedRows.Count != 0)
			{
				Int32 num = this.Egv_SchemeList.SelectedRows[0].Index;
				result = Class11.list_8[num];
			}
			return result;
		}

		/// <summary>
		/// With "" it falls back to the selected row and returns null only when there is none. A
		/// non-empty name that is not in SchemeDic throws KeyNotFoundException rather than
		/// returning null.
		/// </summary>
		private ConfigurationStatus.Scheme GetScheme(string schemeName = "")
		{
			if (schemeName == "")
			{
				schemeName = this.GetSelectedSchemeName();
			}
			if (schemeName == "")
			{
				return null;
			}
			return Class11.scaccountData_0.SchemeDic[schemeName];
		}

        /// <summary>
        /// Ignores sender and e, which is why other methods call it with nulls to reload the editor
        /// for the current selection through method_111.
        /// </summary>
        private void Egv_SchemeList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
			Scheme scheme = this.GetScheme("");
			if (scheme != null)
			{
				this.method_111(scheme);
			}
		}
		

		/// <summary>
		/// After confirmation, deletes the file whose name is built from the scheme's current
		/// CHType, then removes the key from both SchemeDic and list_8 so the grid rows stay
		/// aligned. File.Delete does not throw for a file that is already gone. A failure while
		/// logging is ignored.
		/// </summary>
		private void Ckb_DeleteScheme_Click(object sender, EventArgs e)
		{
			Scheme scheme = this.GetScheme("");
			if (scheme != null)
			{
				string schemePath = SchemePath;
				string name = scheme.Name;
				if (!Class1.smethod_56("是否要删除【" + name + "】？", true, MessageBoxIcon.Asterisk, ""))
				{
					return;
				}
				string filePath = schemePath + name + "-" + scheme.CHType + ".txt";
				System.IO.File.Delete(filePath);
				Class11.scaccountData_0.SchemeDic.Remove(name);
				Class11.list_8.Remove(name);
				this.RefreshSchemeViews();//更新方案列表
				this.UpdateSchemeEditState();
                try
                {
					WebLogAgent.Info("删除方案 " + name + "  ||全局|| " + BuildGlobalBetsState(GetAutoBets(""))); 
				}
				catch (Exception)
				{

				}
			}
		}

		/// <summary>
		/// The prompt text is built by smethod_147 from the scheme count and the Class11.list_7
		/// count. Nothing is cleared unless the user confirms.
		/// </summary>
		private void Ckb_ClearScheme_Click(object sender, EventArgs e)
		{
			Int32 count = Class11.scaccountData_0.SchemeDic.Count;
			Int32 count2 = Class11.list_7.Count;
			if (!Class1.smethod_56(Class1.smethod_147("是否要清空当前", count, count2, true), false, MessageBoxIcon.Asterisk, ""))
			{
				return;
			}
			this.ClearAllSchemes();
		}

		/// <summary>
		/// Deletes every scheme file while only reading the Keys, and clears SchemeDic after the
		/// loop, so the enumeration is not invalidated. It then deletes the BTFNPath file for each
		/// Class11.list_7 name, empties list_7 and dictionary_15, and finishes with
		/// method_150(true, false).
		/// </summary>
		private void ClearAllSchemes()
		{
			foreach (string schemeName in Class11.scaccountData_0.SchemeDic.Keys)
			{
				ConfigurationStatus.Scheme scheme = this.GetScheme(schemeName);
				string str = SchemePath + schemeName + "-" + scheme.CHType + ".txt";
				File.Delete(str);
			}
			Class11.scaccountData_0.SchemeDic.Clear();
			Class11.list_8.Clear();
			this.RefreshSchemeViews();
			this.UpdateSchemeEditState();
			foreach (string str2 in Class11.list_7)
			{
				string str3 = BTFNPath + str2 + ".txt";
				File.Delete(str3);
			}
			Class11.list_7.Clear();
			Class11.dictionary_15.Clear();
			method_150(true, false);
		}

		/// <summary>
		/// Clearing first is optional; declining merges the imported schemes into the current ones.
		/// The folder path returned by smethod_112 has no trailing separator, hence the leading
		/// backslash on the GJBTScheme subfolder. ExportAllSchemes("") copies every loaded scheme
		/// into SchemePath so the imported ones persist there.
		/// </summary>
		private void Ckb_ImportScheme_Click(object sender, EventArgs e)
		{
			if (Class11.scaccountData_0.SchemeDic.Count + Class11.list_7.Count > 0)
			{
				if (Class1.smethod_56("在导入方案之前是否要清空当前全部方案？\r\n确定：清空当前全部方案，取消：不清空", false, MessageBoxIcon.Asterisk, ""))
				{
					this.ClearAllSchemes();
				}
			}
			string result = "";
			string text = "请选择导入方案的文件夹";
			if (Class1.smethod_112(ref result, base.Name, text))
			{
				Int32 num = LoadSchemes(result, false);
				this.ExportAllSchemes("");
				string BtPath = result + @"\GJBTScheme\";
				Int32 int2 = 0;
				if (Directory.Exists(BtPath))
				{
					int2 = method_147(BtPath);
					this.method_149(false, "");
				}
				// Reports both counts: schemes loaded from the folder and the value returned by
				// method_147. The second count stays 0 when the GJBTScheme subfolder does not
				// exist.
				Class1.smethod_55(Class1.smethod_147("成功导入", num, int2, false), true, MessageBoxIcon.Asterisk, "");
			}
		}


		private void Ckb_ExportScheme_Click(object sender, EventArgs e)
		{
			string result = "";
			string title = "请选择保存导出方案的文件夹";
			if (!Class1.smethod_112(ref result, base.Name, title))
			{
				return;
			}
			// exportScheme concatenates the path and the file name directly, so the folder path
			// needs a trailing separator. The GJBTScheme part is written only when dictionary_15
			// has entries.
			result += "\\";
			this.ExportAllSchemes(result);
			if (Class11.dictionary_15.Count > 0)
			{
				string pathstr = result + "\\GJBTScheme\\";
				method_149(false, pathstr);
			}
			Class1.smethod_55("导出成功！", true, MessageBoxIcon.Asterisk, "");
		}

		#endregion

		#region 方案列表选中操作

		//新增加方案
		private void Ckb_AddScheme_Click(object sender, EventArgs e)
		{
			// The prompt repeats until the name is not in list_8. An empty answer cancels without
			// changing anything. The new scheme takes its type from Cbb_FNCHType. When
			// IsSendUserID is set, it also gets the encoded share code of the current SendUserID
			// as its creator.
			string text;
			for (; ; )
			{
				text = Class1.smethod_57("请输入方案的名称", GetDefultSchemeName(), "", false, "", false);
				if (text == "")
				{
					return;
				}
				if (!Class11.list_8.Contains(text))
				{
					break;
				}
                Class1.smethod_55("方案名【" + text + "】已存在，请重新输入？", true, MessageBoxIcon.Asterisk, "");
			}
			string cHType = this.Cbb_FNCHType.Text;
			string IssueNo = "";
			string schemeCreator = string.Empty;
			if (Class11.scaccountData_0.Configuration.IsSendUserID)
			{
				schemeCreator = ShareBets.GetEncodeShareCode(Class11.scaccountData_0.SendUserID);
			}
			ConfigurationStatus.Scheme scheme = new ConfigurationStatus.Scheme(false, text, cHType, IssueNo, false, false, false, "", "",schemeCreator);
			Class11.scaccountData_0.SchemeDic[text] = scheme;
			Class11.list_8.Add(text);
			Class1.smethod_329(Class11.list_8);
			SaveScheme(text, "");//序列化方案存档文件
			RefreshSchemeViews();//更新方案列表
			Class1.smethod_387(Egv_SchemeList, text, 1);
			UpdateSchemeEditState();
		}

		//复制方案
		private void Ckb_CopyScheme_Click(object sender, EventArgs e)
		{
			// Nothing happens when no row is selected or CheckFNEncrypt returns true. The copy
			// reuses the same name prompt and is stored under the new key through
			// GetNewScheme(text, true).
			ConfigurationStatus.Scheme scheme = this.GetScheme("");
			if (scheme!=null && !this.CheckFNEncrypt(scheme))
			{
				string text;
				while (true)
				{
					text = Class1.smethod_57("请输入方案的名称", GetDefultSchemeName(), "", false, "", false);
					if (text == "")
					{
						return;
					}
					if (!Class11.list_8.Contains(text))
					{
						break;
					}
                    Class1.smethod_55("方案名【" + text + "】已存在，请重新输入？", true, MessageBoxIcon.Asterisk, "");
				}
				Class11.scaccountData_0.SchemeDic[text] = scheme.GetNewScheme(text, true);
				Class11.list_8.Add(text);
				Class1.smethod_329(Class11.list_8);
				SaveScheme(text, "");
				RefreshSchemeViews();
				Class1.smethod_387(this.Egv_SchemeList, text, 1);
				UpdateSchemeEditState();
			}
		}

		//更新所有方案展示区
		private void RefreshSchemeViews()
		{
			// Rebuilds every place schemes are shown: method_126, initTJFN, the grid row count and
			// the BT_Main list.
			method_126();
			initTJFN();
			RefreshSchemeGrid();//加载方案表格数据
			BT_Main.RefreshBTList();
		}

		#endregion

		#region 加载编辑保存


		/// <summary>
		/// Double-clicking any cell behaves exactly like the Edit button.
		/// </summary>
		private void Egv_SchemeList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.Ckb_EditScheme_Click(null, null);
		}

		/// <summary>
		/// Built-in NZJH schemes are refused with a message. Edit mode (bool_1) starts only when
		/// CheckFNEncrypt returns false, and UpdateSchemeEditState then locks the list.
		/// </summary>
		private void Ckb_EditScheme_Click(object sender, EventArgs e)
		{
			ConfigurationStatus.Scheme scheme = this.GetScheme("");
			if (scheme != null)
			{
				if(scheme.FNCHType == SchemeCHType.NZJH)
                {
					Class1.smethod_55("暂时不支持内置计划！", true, MessageBoxIcon.Asterisk, "");
					return;
				}

				if (!this.CheckFNEncrypt(scheme))
				{
					this.bool_1 = true;
					this.UpdateSchemeEditState();
				}
			}
		}

		/// <summary>
		/// Copies the combo box type and, when IsSendUserID is set, the creator code into the
		/// scheme before method_108 processes it by ref. Only when method_108 returns true is the
		/// file written, edit mode left and the grid refreshed. The "方案变更" event is reported either
		/// way.
		/// </summary>
		private void Ckb_SaveScheme_Click(object sender, EventArgs e)
		{
			ConfigurationStatus.Scheme scheme = this.GetScheme("");
			scheme.CHType = this.Cbb_FNCHType.Text;

			if (Class11.scaccountData_0.Configuration.IsSendUserID)
			{
				//作者是自己
				string schemeCreator = ShareBets.GetEncodeShareCode(Class11.scaccountData_0.SendUserID);
				scheme.SchemeCreator = schemeCreator;
			}
			if (this.method_108(ref scheme))
			{
				SaveScheme(scheme.Name, "");//序列化方案存档文件
				this.bool_1 = false;
				this.UpdateSchemeEditState();
				this.RefreshSchemeGrid();
			}
			ReportSchemeEvent("方案变更", scheme);
		}

		/// <summary>
		/// Leaves edit mode and restores the panel states. Nothing is written to disk here.
		/// </summary>
		private void Ckb_CancelScheme_Click(object sender, EventArgs e)
		{
			this.bool_1 = false;
			this.UpdateSchemeEditState();
		}


		#endregion

		#region 加载可视化编辑区

		/// <summary>
		/// Every action that needs a scheme is enabled only when count &gt; 0. While bool_1 is
		/// true, the list and its top and bottom panels are disabled and the info panels are
		/// enabled. For example, count = 3 with bool_1 true disables Edit and the list and enables
		/// Pnl_SchemeInfo. The final CellClick reloads the editor for the selected row.
		/// </summary>
		private void UpdateSchemeEditState()
		{
			Int32 count = Class11.list_8.Count;
			this.Ckb_DeleteScheme.Enabled = (count > 0);
			this.Ckb_CopyScheme.Enabled = (count > 0);
			this.Ckb_EditScheme.Enabled = (!this.bool_1 && count > 0);
			this.Ckb_BatchEdit.Enabled = (count > 0);
			this.Ckb_ExportScheme.Enabled = (count > 0);
			this.Ckb_ClearScheme.Enabled = (count > 0);
			this.Egv_SchemeList.Enabled = ! this.bool_1;
			this.Pnl_SchemeBottom.Enabled = this.Egv_SchemeList.Enabled;
			this.Pnl_SchemeTop1.Enabled = this.Egv_SchemeList.Enabled;
			this.Pnl_SchemeInfo.Enabled = this.bool_1;
			this.Pnl_SchemeTop2.Enabled = this.Pnl_SchemeInfo.Enabled;
			this.Pnl_SchemeMain.Visible = (count > 0);
			Egv_SchemeList_CellClick(null, null);
		}



		/// <summary>
		/// The panel is hidden when SendUserID is empty. Otherwise IsSendUserID chooses upload or
		/// download mode. Ckb_ShareSchemeManage_Click branches on the "上传" text set here, so that
		/// text also serves as the mode flag.
		/// </summary>
		private void UpdateShareSchemePanel()
		{
			if (Class11.scaccountData_0.SendUserID != "")
			{
				if (Class11.scaccountData_0.Configuration.IsSendUserID)
				{
					this.Ckb_ShareScheme.Text = "上传";
					this.Ckb_ShareScheme.Image = IntelligentPlanning.Properties.Resources.WindowUp;
					this.Ckb_ShareSchemeManage.Text = "共享管理";
					toolTip_0.SetToolTip(this.Ckb_ShareSchemeManage, "添加或删除方案共享的下级");
					toolTip_0.SetToolTip(this.Ckb_ShareScheme, "上传共享的方案，不在发送方案文件给下级");

					this.Ckb_EncryptShareManage.Visible = true;
				}
				else
				{
					this.Ckb_ShareScheme.Text = "下载";
					this.Ckb_ShareScheme.Image = IntelligentPlanning.Properties.Resources.WindowDown;
					this.Ckb_ShareSchemeManage.Text = "下载设置";
					toolTip_0.SetToolTip(this.Ckb_ShareSchemeManage, "设置上级的信息");
					toolTip_0.SetToolTip(this.Ckb_ShareScheme, "下载上级共享的方案");

					this.Ckb_EncryptShareManage.Visible = false;
				}
				Pnl_SchemeShare.Visible = true;
			}
			else
			{
				Pnl_SchemeShare.Visible = false;
			}
		}

		/// <summary>
		/// Class11.bool_14 mirrors whether the bets-type panel is visible.
		/// Ckb_ShareBetsManage_Click branches on the "共享投注" text set here, so the label must keep
		/// that exact value in sharing mode.
		/// </summary>
		private void UpdateBetsTypePanel()
		{
			if (Class11.scaccountData_0.SendUserID != "")
			{
				if (Class11.scaccountData_0.Configuration.IsSendUserID)
				{

					this.Rdb_ShareBets.Text = "共享投注";
					toolTip_0.SetToolTip(this.Rdb_ShareBets, "将投注数据共享给指定的会员，建议开启模拟投注");

					this.Ckb_ShareBetsManage.Text = "共享管理";
					toolTip_0.SetToolTip(this.Ckb_ShareBetsManage, "添加或删除投注共享的下级");
					Class1.smethod_142(errorProvider_0, this.Rdb_ShareBets, "上级投注什么，下级跟单投注，不用再担心方案的泄密");

				}
				else
				{
					this.Rdb_ShareBets.Text = "跟单投注";
					toolTip_0.SetToolTip(this.Rdb_ShareBets, "跟随上级投注");

					this.Ckb_ShareBetsManage.Text = "跟单设置";
					toolTip_0.SetToolTip(this.Ckb_ShareBetsManage, "设置上级的信息");
					Class1.smethod_142(errorProvider_0, this.Rdb_ShareBets, "输入上级发给你的共享码，即可跟着上级投注，不在进行方案的设置");
				}
				this.Pnl_BetsType.Visible = true;
				Class11.bool_14 = true;
			}
			else
			{
				this.Pnl_BetsType.Visible = false;
				Class11.bool_14 = false;
			}
		}
		#endregion

		#region 批量修改

		/// <summary>
		/// A scheme whose encrypted content has already been viewed is passed to the dialog as
		/// null. On OK every scheme is rewritten through ExportAllSchemes, and the edit state is
		/// refreshed.
		/// </summary>
		private void Ckb_BatchEdit_Click(object sender, EventArgs e)
		{
			ConfigurationStatus.Scheme scheme = this.GetScheme("");
			// 已经查看过的方案加密，不让修改
			if(scheme != null && scheme.IsViewFNEncrypt)
            {
				scheme = null;
			}
			FrmBatchEdit frmBatchEdit = new FrmBatchEdit(scheme);
			if (frmBatchEdit.ShowDialog() == DialogResult.OK)
			{
				this.ExportAllSchemes("");
				this.UpdateSchemeEditState();
			}
		}
		#endregion

		#region 更改投注投注级别


		/// <summary>
		/// Acts only when bool_0 is set and the window is in edit mode. The selected scheme is
		/// replaced by a fresh one with the same name and the new type, so its other settings are
		/// reset. For example, scheme "A" stored as A-X.txt and switched to type Y has A-X.txt
		/// deleted and A-Y.txt written by SaveScheme.
		/// </summary>
		private void Cbb_FNCHType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bool_0)
			{
				if (bool_1)
				{
					Scheme scheme = this.GetScheme("");
					scheme.CHType = Cbb_FNCHType.Text;
					scheme = new Scheme(false, scheme.Name, scheme.CHType, "", false, false, false, "", "","");
					Class11.scaccountData_0.SchemeDic[scheme.Name] = scheme;
					this.SaveScheme(scheme.Name, "");//序列化方案存档文件
					this.UpdateSchemeEditState();
				}
			}
		}

		#endregion

		#region 方案共享操作

		/// <summary>
		/// Does nothing without a SendUserID. The radio button's text picks between the sharing
		/// dialog and the follow dialog. After a follow dialog closes with OK, the FollowFNDSHint
		/// message is shown if it is not empty.
		/// </summary>
		private void Ckb_ShareBetsManage_Click(object sender, EventArgs e)
		{
            if(Class11.scaccountData_0.SendUserID == "")
            {
				return;
            }
			if(Rdb_ShareBets.Text == "共享投注")
			{
				FrmSendBets FrmShare = new FrmSendBets(true , string_6, ClientManageMode.Default);
				FrmShare.ShowDialog();

            }
			else
			{
				FrmFollowBets FrmAddKey = new FrmFollowBets(string_6 , "");
				if (FrmAddKey.ShowDialog() == DialogResult.OK  )
				{
					if(Class11.scaccountData_0.Configuration.FollowFNDSHint != "")
                    {
						Class1.smethod_55(Class11.scaccountData_0.Configuration.FollowFNDSHint, true, MessageBoxIcon.Asterisk, "");
					}
				}
			}
		}

		/// <summary>
		/// The Ckb_ShareScheme text set by UpdateShareSchemePanel chooses between the upload-side
		/// share dialog and the follow download dialog. Both receive string_6.
		/// </summary>
		private void Ckb_ShareSchemeManage_Click(object sender, EventArgs e)
		{
            if (Class11.scaccountData_0.SendUserID != "")
			{
				if (Ckb_ShareScheme.Text == "上传")
				{
					FrmSendBets frmSendBets = new FrmSendBets(false, string_6, ClientManageMode.Default);
					frmSendBets.ShowDialog();
				}
				else
				{
					FrmFollowFN frmFollow = new FrmFollowFN(string_6);
					frmFollow.ShowDialog();
				}
			}
		}


        #endregion


    }
}

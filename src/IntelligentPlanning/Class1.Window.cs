using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
	/// <summary>
	/// The window side of Class1: settings kept under HKCU\&lt;key&gt; (each control by its Name),
	/// message and input boxes, the progress window, pickers and small shell helpers.
	/// </summary>
	public static partial class Class1
	{
		private static Form progressForm;

		private static ProgressBar progressBar;

		private static bool progressClosed;

		/// <summary>
		/// Saves the state of each control: check and radio boxes, number boxes, date pickers,
		/// tab controls, text boxes, and the window's size and position.
		/// </summary>
		public static void smethod_0(List<Control> pControlList, string pKey)
		{
			foreach (Control control in pControlList)
			{
				string value;
				if (control is Form)
				{
					Form form = (Form)control;
					if (form.WindowState != FormWindowState.Normal)
					{
						continue;
					}
					value = form.Left + "," + form.Top + "," + form.Width + "," + form.Height;
				}
				else if (control is CheckBox)
				{
					value = ((CheckBox)control).Checked.ToString();
				}
				else if (control is RadioButton)
				{
					value = ((RadioButton)control).Checked.ToString();
				}
				else if (control is NumericUpDown)
				{
					value = ((NumericUpDown)control).Value.ToString();
				}
				else if (control is DateTimePicker)
				{
					value = ((DateTimePicker)control).Value.ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (control is TabControl)
				{
					value = ((TabControl)control).SelectedIndex.ToString();
				}
				else
				{
					value = control.Text;
				}
				smethod_13(pKey, control.Name, value);
			}
		}

		/// <summary>
		/// Restores what smethod_0 saved; a control with no saved value keeps its own.
		/// </summary>
		public static void smethod_1(List<Control> pControlList, string pKey)
		{
			foreach (Control control in pControlList)
			{
				string value = smethod_10(pKey, control.Name, null);
				if (value == null)
				{
					continue;
				}
				try
				{
					if (control is Form)
					{
						string[] bounds = value.Split(',');
						((Form)control).StartPosition = FormStartPosition.Manual;
						control.SetBounds(Convert.ToInt32(bounds[0]), Convert.ToInt32(bounds[1]), Convert.ToInt32(bounds[2]), Convert.ToInt32(bounds[3]));
					}
					else if (control is CheckBox)
					{
						((CheckBox)control).Checked = Convert.ToBoolean(value);
					}
					else if (control is RadioButton)
					{
						((RadioButton)control).Checked = Convert.ToBoolean(value);
					}
					else if (control is NumericUpDown)
					{
						NumericUpDown numericUpDown = (NumericUpDown)control;
						numericUpDown.Value = Math.Min(numericUpDown.Maximum, Math.Max(numericUpDown.Minimum, Convert.ToDecimal(value)));
					}
					else if (control is DateTimePicker)
					{
						((DateTimePicker)control).Value = Convert.ToDateTime(value);
					}
					else if (control is TabControl)
					{
						TabControl tabControl = (TabControl)control;
						int index = Convert.ToInt32(value);
						if (index >= 0 && index < tabControl.TabCount)
						{
							tabControl.SelectedIndex = index;
						}
					}
					else
					{
						control.Text = value;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Saves the selected text of each combo box.
		/// </summary>
		public static void smethod_2(List<Control> pComboBoxList, string pKey)
		{
			foreach (Control control in pComboBoxList)
			{
				smethod_13(pKey, control.Name, control.Text);
			}
		}

		/// <summary>
		/// Selects in each combo box the item smethod_2 saved, when the box still holds it.
		/// </summary>
		public static void smethod_3(List<Control> pComboBoxList, string pKey)
		{
			foreach (Control control in pComboBoxList)
			{
				string value = smethod_10(pKey, control.Name, null);
				if (value != null && control is ComboBox)
				{
					smethod_385((ComboBox)control, value);
				}
			}
		}

		public static bool smethod_8(string pKey, string pName, string pDefault)
		{
			bool result;
			return bool.TryParse(smethod_10(pKey, pName, pDefault), out result) ? result : Convert.ToBoolean(pDefault);
		}

		public static string smethod_10(string pKey, string pName, string pDefault)
		{
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(pKey))
				{
					object value = registryKey?.GetValue(pName);
					return value == null ? pDefault : value.ToString();
				}
			}
			catch
			{
				return pDefault;
			}
		}

		/// <summary>
		/// Removes a key with everything under it, so a list can be written anew.
		/// </summary>
		public static void smethod_11(string pKey)
		{
			try
			{
				Registry.CurrentUser.DeleteSubKeyTree(pKey, false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads the values stored under a key into the list.
		/// </summary>
		public static void smethod_12(string pKey, ref List<string> pList)
		{
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(pKey))
				{
					if (registryKey == null)
					{
						return;
					}
					foreach (string name in registryKey.GetValueNames())
					{
						string value = Convert.ToString(registryKey.GetValue(name));
						if (!pList.Contains(value))
						{
							pList.Add(value);
						}
					}
				}
			}
			catch
			{
			}
		}

		public static void smethod_13(string pKey, string pName, string pValue)
		{
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(pKey))
				{
					registryKey.SetValue(pName, pValue ?? "");
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens a progress window with pMaximum steps; smethod_52 advances it, smethod_53 closes it.
		/// </summary>
		public static void smethod_51(Form pOwner, string pText, long pMaximum, int pStep)
		{
			smethod_53();
			progressClosed = false;
			progressBar = new ProgressBar
			{
				Dock = DockStyle.Fill,
				Maximum = (int)Math.Max(1L, Math.Min(int.MaxValue, pMaximum)),
				Step = 1
			};
			progressForm = new Form
			{
				Text = pText == "" ? Class11.AppCnName : pText,
				FormBorderStyle = FormBorderStyle.FixedToolWindow,
				StartPosition = FormStartPosition.CenterParent,
				ClientSize = new System.Drawing.Size(300, 24),
				ShowInTaskbar = false
			};
			progressForm.Controls.Add(progressBar);
			progressForm.FormClosed += delegate
			{
				progressClosed = true;
			};
			progressForm.Show(pOwner);
			Application.DoEvents();
		}

		/// <summary>
		/// Advances the progress window by one step; true (and pIsClosed) once the user closed it.
		/// </summary>
		public static bool smethod_52(ref bool pIsClosed)
		{
			Application.DoEvents();
			if (progressClosed)
			{
				pIsClosed = true;
				return true;
			}
			if (progressBar != null && progressBar.Value < progressBar.Maximum)
			{
				progressBar.PerformStep();
			}
			return false;
		}

		public static void smethod_53()
		{
			if (progressForm != null)
			{
				Form form = progressForm;
				progressForm = null;
				progressBar = null;
				if (!form.IsDisposed)
				{
					form.Close();
				}
			}
		}

		/// <summary>
		/// Message box without the show switch.
		/// </summary>
		public static void smethod_54(string pHint, MessageBoxIcon pIcon = MessageBoxIcon.Asterisk)
		{
			smethod_55(pHint, true, pIcon, "");
		}

		/// <summary>
		/// Message box; nothing is shown when bool_2 is false. An empty title means the app name.
		/// </summary>
		public static void smethod_55(string pHint, bool bool_2 = true, MessageBoxIcon pIcon = MessageBoxIcon.Asterisk, string pTitle = "")
		{
			if (bool_2)
			{
				MessageBox.Show(pHint, pTitle == "" ? Class11.AppCnName : pTitle, MessageBoxButtons.OK, pIcon);
			}
		}

		/// <summary>
		/// OK/Cancel question; true when the user answers OK. bool_2 makes OK the default button.
		/// </summary>
		public static bool smethod_56(string pHint, bool bool_2 = true, MessageBoxIcon pIcon = MessageBoxIcon.Asterisk, string pTitle = "")
		{
			return MessageBox.Show(pHint, pTitle == "" ? Class11.AppCnName : pTitle, MessageBoxButtons.OKCancel, pIcon, bool_2 ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.OK;
		}

		/// <summary>
		/// Input box: returns the trimmed text, "" when cancelled. pIsPassword masks the input;
		/// pSkipChar characters are dropped from the answer and pIsNumber accepts digits only.
		/// </summary>
		public static string smethod_57(string pHint, string pDefault = "", string pTitle = "", bool pIsPassword = false, string pSkipChar = "", bool pIsNumber = false)
		{
			using (Form form = new Form())
			{
				Label label = new Label
				{
					Text = pHint,
					AutoSize = true,
					MaximumSize = new System.Drawing.Size(320, 0),
					Location = new System.Drawing.Point(12, 12)
				};
				form.Controls.Add(label);
				TextBox textBox = new TextBox
				{
					Text = pDefault,
					Width = 320,
					Location = new System.Drawing.Point(12, label.PreferredHeight + 20),
					UseSystemPasswordChar = pIsPassword
				};
				if (pIsNumber)
				{
					textBox.KeyPress += delegate(object sender, KeyPressEventArgs e)
					{
						e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
					};
				}
				Button okButton = new Button
				{
					Text = "确定",
					DialogResult = DialogResult.OK,
					Location = new System.Drawing.Point(176, textBox.Bottom + 12)
				};
				Button cancelButton = new Button
				{
					Text = "取消",
					DialogResult = DialogResult.Cancel,
					Location = new System.Drawing.Point(257, textBox.Bottom + 12)
				};
				form.Controls.AddRange(new Control[] { textBox, okButton, cancelButton });
				form.Text = pTitle == "" ? Class11.AppCnName : pTitle;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = form.MaximizeBox = false;
				form.ClientSize = new System.Drawing.Size(344, okButton.Bottom + 12);
				form.AcceptButton = okButton;
				form.CancelButton = cancelButton;
				if (form.ShowDialog() != DialogResult.OK)
				{
					return "";
				}
				string text = textBox.Text.Trim();
				foreach (char c in pSkipChar)
				{
					text = text.Replace(c.ToString(), "");
				}
				return text;
			}
		}

		/// <summary>
		/// Text of a file (UTF-8), "" when it is missing.
		/// </summary>
		public static string smethod_40(string pPath)
		{
			return File.Exists(pPath) ? File.ReadAllText(pPath, Encoding.UTF8) : "";
		}

		/// <summary>
		/// Lines of a file (UTF-8), none when it is missing.
		/// </summary>
		public static List<string> smethod_41(string pPath)
		{
			return File.Exists(pPath) ? new List<string>(File.ReadAllLines(pPath, Encoding.UTF8)) : new List<string>();
		}

		public static void smethod_47(string pPath, List<string> pLines)
		{
			smethod_49(pPath, string.Join("\r\n", pLines));
		}

		/// <summary>
		/// Writes a text file (UTF-8), creating its folder first.
		/// </summary>
		public static void smethod_49(string pPath, string pText)
		{
			string folder = Path.GetDirectoryName(pPath);
			if (!string.IsNullOrEmpty(folder))
			{
				smethod_129(folder);
			}
			File.WriteAllText(pPath, pText, Encoding.UTF8);
		}

		public static void smethod_129(string pFolder)
		{
			if (!Directory.Exists(pFolder))
			{
				Directory.CreateDirectory(pFolder);
			}
		}

		/// <summary>
		/// Copies the scheme files of the old folder into the new one, leaving files the new folder
		/// already has as they are.
		/// </summary>
		public static void smethod_143(string pOldFolder, string pFolder)
		{
			if (!Directory.Exists(pOldFolder))
			{
				return;
			}
			smethod_129(pFolder);
			foreach (string file in Directory.GetFiles(pOldFolder, "*.txt"))
			{
				string target = Path.Combine(pFolder, Path.GetFileName(file));
				if (!File.Exists(target))
				{
					File.Copy(file, target);
				}
			}
		}

		/// <summary>
		/// Folder picker; pPath gets the chosen folder.
		/// </summary>
		public static bool smethod_112(ref string pPath, string pName, string pTitle)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = pTitle;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				pPath = dialog.SelectedPath;
				return true;
			}
		}

		/// <summary>
		/// Loads the platform lines the user added (PTLine/newlines.txt, written by Ckb_AddLine_Click).
		/// </summary>
		public static void smethod_116()
		{
			try
			{
				if (File.Exists("PTLine/newlines.txt"))
				{
					List<string> lines = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText("PTLine/newlines.txt"));
					if (lines != null)
					{
						AppStatus.NewLines = lines;
					}
				}
			}
			catch
			{
			}
		}

		public static void smethod_142(ErrorProvider pErrorProvider, Control pControl, string pError)
		{
			pErrorProvider.SetError(pControl, pError);
		}

		/// <summary>
		/// "【schemes】个方案和【times schemes】个倍投方案" after the lead text, as a question or a statement.
		/// </summary>
		public static string smethod_147(string pText, int pSchemeCount, int pBTFNCount, bool pIsAsk)
		{
			return string.Format("{0}【{1}】个方案和【{2}】个倍投方案{3}", pText, pSchemeCount, pBTFNCount, pIsAsk ? "？" : "！");
		}

		/// <summary>
		/// Gives the memory of finished work back after loading and at exit.
		/// </summary>
		public static void smethod_167()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// The notice sound for login and bet results, when 播放声音 is on.
		/// </summary>
		public static void smethod_168(string pText)
		{
			if (!Class11.bool_0)
			{
				return;
			}
			try
			{
				(pText.Contains("失败") ? SystemSounds.Hand : SystemSounds.Asterisk).Play();
			}
			catch
			{
			}
		}

		public static void smethod_170(string pUrl)
		{
			try
			{
				Process.Start(pUrl);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens a QQ chat with the given number.
		/// </summary>
		public static void smethod_171(string pQQ)
		{
			smethod_170("tencent://message/?uin=" + pQQ + "&Site=&Menu=yes");
		}

		public static void smethod_180(TextBox pTextBox)
		{
			if (Clipboard.ContainsText())
			{
				pTextBox.Text = Clipboard.GetText().Trim();
			}
		}

		/// <summary>
		/// Run at the end of the window's constructor: the bet, draw and loading threads read and
		/// set controls directly (method_97 reads Nm_BetsTime, for one), so the cross-thread check
		/// is turned off.
		/// </summary>
		public static void smethod_192()
		{
			Control.CheckForIllegalCrossThreadCalls = false;
		}

		public static void smethod_385(ComboBox pComboBox, string pText)
		{
			int index = pComboBox.FindStringExact(pText);
			if (index != -1)
			{
				pComboBox.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Refills a combo box, keeping the selected text when it is still listed, else the first item.
		/// </summary>
		public static void smethod_386(ComboBox pComboBox, List<string> pItems)
		{
			string text = pComboBox.Text;
			pComboBox.Items.Clear();
			foreach (string item in pItems)
			{
				pComboBox.Items.Add(item);
			}
			int index = pComboBox.FindStringExact(text);
			if (index == -1 && pComboBox.Items.Count > 0)
			{
				index = 0;
			}
			pComboBox.SelectedIndex = index;
		}

		/// <summary>
		/// Selects the row whose cell in pColumn shows pValue.
		/// </summary>
		public static void smethod_387(DataGridView pGrid, string pValue, int pColumn)
		{
			foreach (DataGridViewRow row in pGrid.Rows)
			{
				if (Convert.ToString(row.Cells[pColumn].Value) == pValue)
				{
					row.Selected = true;
					pGrid.CurrentCell = row.Cells[pColumn];
					break;
				}
			}
		}

		/// <summary>
		/// The common look of the grids, with the given font size.
		/// </summary>
		public static void smethod_395(DataGridView pGrid, int pFontSize)
		{
			pGrid.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", pFontSize);
			pGrid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", pFontSize);
			pGrid.RowHeadersVisible = false;
			pGrid.AllowUserToAddRows = false;
			pGrid.AllowUserToResizeRows = false;
			pGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		/// <summary>
		/// Sets the row count of a virtual grid and redraws it.
		/// </summary>
		public static void smethod_397(DataGridView pGrid, int pRowCount)
		{
			pGrid.RowCount = Math.Max(0, pRowCount);
			// As .NET's grid does once it has rows: the first row is current, so a selection exists.
			if (pGrid.RowCount > 0 && pGrid.SelectedRows.Count == 0 && pGrid.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
			{
				pGrid.Rows[0].Selected = true;
			}
			pGrid.Invalidate();
		}

		/// <summary>
		/// Like smethod_397, then shows the newest rows: the top when sorted newest first, else the
		/// bottom.
		/// </summary>
		public static void smethod_398(DataGridView pGrid, int pRowCount, bool pNewestFirst)
		{
			smethod_397(pGrid, pRowCount);
			try
			{
				if (pGrid.RowCount > 0)
				{
					pGrid.FirstDisplayedScrollingRowIndex = pNewestFirst ? 0 : pGrid.RowCount - 1;
				}
			}
			catch (InvalidOperationException)
			{
				// A grid that is not shown yet has no rows to scroll to.
			}
		}

		/// <summary>
		/// Selects the tab page with the given text.
		/// </summary>
		public static void smethod_403(TabControl pTabControl, string pText)
		{
			foreach (TabPage tabPage in pTabControl.TabPages)
			{
				if (tabPage.Text == pText)
				{
					pTabControl.SelectedTab = tabPage;
					break;
				}
			}
		}

		/// <summary>
		/// The platform of this build bets in 元 only (PlatformProfile.LockUnitToYuan).
		/// </summary>
		public static bool ShouldLockUnitToYuan()
		{
			return PlatformProfile.Current.LockUnitToYuan;
		}

		/// <summary>
		/// Fixes a unit combo box on 元 (its first item) while the platform or the current lottery
		/// (JNDPC28) allows only 元, and frees it otherwise.
		/// </summary>
		public static void LockUnitToYuanIfJNDPC28(ComboBox pUnitComboBox)
		{
			bool isLocked = ShouldLockUnitToYuan() || (Class11.configurationStatus_0 != null && Class11.configurationStatus_0.Lottery != null && Class11.configurationStatus_0.Lottery.Type == ConfigurationStatus.LotteryType.JNDPC28);
			if (isLocked && pUnitComboBox.Items.Count > 0)
			{
				pUnitComboBox.SelectedIndex = 0;
			}
			pUnitComboBox.Enabled = !isLocked;
		}

		/// <summary>
		/// Applies LockUnitToYuanIfJNDPC28 to every unit combo box (Cbb_Unit, items 元/角/...) under
		/// the control.
		/// </summary>
		public static void LockAllUnitCbbInTree(Control pRoot)
		{
			foreach (Control control in pRoot.Controls)
			{
				ComboBox comboBox = control as ComboBox;
				if (comboBox != null && (comboBox.Name == "Cbb_Unit" || (comboBox.Items.Count > 1 && comboBox.Items[1].ToString() == "角")))
				{
					LockUnitToYuanIfJNDPC28(comboBox);
				}
				LockAllUnitCbbInTree(control);
			}
		}

		/// <summary>
		/// Brings the window with this handle to the front.
		/// </summary>
		public static void SetForegroundWindow(IntPtr pHandle)
		{
			Form form = Control.FromHandle(pHandle) as Form;
			if (form != null)
			{
				form.Activate();
			}
		}
	}
}

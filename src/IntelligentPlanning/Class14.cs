using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	/// <summary>
	/// The platform session of one lottery: method_3 logs in through ptbase_0 on its own thread and
	/// reports back through the Class11 hooks; method_0 (Class24.thread_0) fetches the draws every
	/// AppInfo.OpenCodeInterval while logged in and hands them, the imported ones after, to
	/// refreshListDelegate_0.
	/// </summary>
	public class Class14
	{
		public PTBase ptbase_0;

		/// <summary>
		/// Set when the lottery's worker ends: the draw monitor leaves its loop.
		/// </summary>
		public volatile bool bool_0;

		private readonly string lotteryID;

		private List<string> openDataList = new List<string>();

		/// <summary>Imported draws ("code\texpect" lines, newest first), joined after the platform's own.</summary>
		public List<string> ImportList = new List<string>();

		/// <summary>Lines tried in a row by failed logins (each tries the next line once).</summary>
		private int lineTries;

		public Class14(string pLotteryID, PTBase pPT)
		{
			lotteryID = pLotteryID;
			ptbase_0 = pPT;
		}

		private static ConfigurationStatus.LotteryType LotteryType => Class11.configurationStatus_0.Lottery.Type;

		/// <summary>
		/// Logs in on a background thread: success goes to gdelegate1_0 (OnPlatformLogin), a
		/// failure or a cancel (Class11.bool_5) to removeLoginLockDelegate_0 with the reason; when
		/// the line does not answer, loginMainDelegate_0 then tries the next untried line.
		/// </summary>
		public void method_3()
		{
			ptbase_0.IsLoginRun = true;
			Class11.bool_5 = false;
			Thread thread = new Thread((ThreadStart)delegate
			{
				string pHint = "";
				bool flag = false;
				try
				{
					flag = ptbase_0.WebLoginMain(Class11.scaccountData_0.PTID, Class11.scaccountData_0.PTPW, ref pHint);
				}
				catch (Exception ex)
				{
					pHint = ex.Message;
				}
				ptbase_0.IsLoginRun = false;
				if (flag && !Class11.bool_5)
				{
					lineTries = 0;
					Post(delegate
					{
						Class11.gdelegate1_0(pHint);
					});
					method_2();
				}
				else if (!Class11.bool_5 && ++lineTries < ptbase_0.LineList.Count && !ptbase_0.SpeedLineMain(ptbase_0.GetIndexLine()))
				{
					// The line does not answer: the window logs in again on the next line.
					Post(delegate
					{
						Class11.removeLoginLockDelegate_0(pHint);
						Class11.loginMainDelegate_0(true, "");
					});
				}
				else
				{
					lineTries = 0;
					Post(delegate
					{
						Class11.removeLoginLockDelegate_0(Class11.bool_5 ? "已取消登录" : pHint);
					});
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Ends the session on logout: the platform is told and the login state cleared.
		/// </summary>
		public void method_448()
		{
			try
			{
				ptbase_0.QuitPT();
			}
			catch
			{
			}
			ptbase_0.PTLoginStatus = false;
			openDataList = new List<string>();
		}

		/// <summary>
		/// Draw monitor: fetches the draw list every OpenCodeInterval while logged in.
		/// </summary>
		public void method_0()
		{
			while (!bool_0)
			{
				try
				{
					if (ptbase_0.PTLoginStatus && Class11.configurationStatus_0.Lottery.ID == lotteryID)
					{
						method_2();
					}
				}
				catch (Exception pException)
				{
					Class10.smethod_5(pException);
				}
				for (int i = 0; i < AppInfo.OpenCodeInterval / 200 && !bool_0 && !Class11.bool_16; i++)
				{
					Thread.Sleep(200);
				}
			}
		}

		/// <summary>
		/// One fetch: the platform's draws ("code\texpect\ttime" lines, newest first), with the older ones of a longer
		/// last list after them, go to the window when they differ from the last ones, or when more history was asked
		/// for (Class11.bool_16).
		/// </summary>
		private void method_2()
		{
			try
			{
				bool more = Class11.bool_16;
				List<string> list = ptbase_0.GetOpenDataList(LotteryType, more ? 1000 : 200);
				if (!more && list != null && list.Count > 0 && openDataList.Count > list.Count)
				{
					// More history fetched before (下载更多) stays: the last list's draws older than this answer follow it.
					string oldest = list[list.Count - 1].Split('\t')[1];
					list.AddRange(openDataList.SkipWhile((string t) => t.Split('\t')[1] != oldest).Skip(1));
				}
				if (list == null || list.Count == 0 || (!more && list.SequenceEqual(openDataList)))
				{
					return;
				}
				openDataList = list;
				// The window sets the new issue's countdown as the draw arrives and the bet loop it wakes reads it (封盘 at
				// 0): the draw goes on once the countdown has the issue this fetch found open (Expect).
				CountdownProviderBase countdown = ptbase_0.CountdownProvider;
				for (int i = 0; i < 30 && countdown != null && !countdown.Degraded && countdown.CurrentCycleValue != ptbase_0.Expect; i++)
				{
					countdown.Prime(LotteryType);
					Thread.Sleep(100);
				}
				Refresh(list);
			}
			catch (Exception pException)
			{
				Class10.smethod_5(pException);
			}
		}

		/// <summary>
		/// A draw pushed by the platform ("expect\tcode", e.g. over its web socket) joins the list.
		/// </summary>
		public void SetOpenCode(string data)
		{
			string[] array = data.Split('\t');
			if (array.Length < 2)
			{
				return;
			}
			List<string> list = new List<string>(openDataList);
			list.RemoveAll((string t) => t.Split('\t').Length > 1 && t.Split('\t')[1] == array[0]);
			list.Insert(0, array[1] + "\t" + array[0]);
			openDataList = list;
			Refresh(list);
		}

		private void Refresh(List<string> pList)
		{
			List<string> list = new List<string>(pList);
			// The window keeps the first line of an issue, so the platform's draw wins over an imported one.
			list.AddRange(ImportList);
			Post(delegate
			{
				Class11.refreshListDelegate_0?.Invoke(list, LotteryType, list.Count);
			});
		}

		private static void Post(Action pAction)
		{
			Form form = Class0.form_0;
			if (form != null && form.IsHandleCreated)
			{
				form.BeginInvoke(pAction);
			}
			else
			{
				pAction();
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Threading;
using Utility;

namespace IntelligentPlanning
{
	/// <summary>
	/// Per-lottery worker, made anew on each lottery change (InitConfiguration): the draw monitor
	/// (thread_0), the configuration, LS and TJ threads the window starts (thread_5/6/7), the bet
	/// threads of the running tasks with their stop flags, and the platform session (class14_0).
	/// </summary>
	public class Class24
	{
		public Thread thread_0;

		public Thread thread_5;

		public Thread thread_6;

		public Thread thread_7;

		public Dictionary<string, Thread> dictionary_0 = new Dictionary<string, Thread>();

		public Dictionary<string, StopFlag> StopFlagDic = new Dictionary<string, StopFlag>();

		public Class14 class14_0;

		public Class24(string pLotteryID, PTBase pPT)
		{
			class14_0 = new Class14(pLotteryID, pPT);
			thread_0 = new Thread(class14_0.method_0);
			thread_0.IsBackground = true;
			thread_0.Start();
		}

		/// <summary>
		/// Ends the worker: the draw monitor stops and every bet thread is flagged and aborted.
		/// </summary>
		public void method_1()
		{
			class14_0.bool_0 = true;
			foreach (KeyValuePair<string, Thread> item in dictionary_0)
			{
				if (StopFlagDic.TryGetValue(item.Key, out StopFlag stopFlag))
				{
					stopFlag.ShouldStop = true;
				}
				try
				{
					item.Value?.Abort();
				}
				catch
				{
				}
			}
			dictionary_0.Clear();
			StopFlagDic.Clear();
		}
	}
}

/*
 * Appends diagnostic records to per-day files in a _capture folder under the directory returned by
 * Class1.smethod_58. Each call writes one tab-separated self-check line or one JSON object per
 * line. Every public writer first checks Enabled, then builds its line and appends it inside the
 * shared gate lock, so appends from these methods do not interleave. Any exception is caught and
 * dropped.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
	/// <summary>
	/// 開獎 API 捕獲日誌。
	/// 何處寫出: <![CDATA[<程式目錄>\_capture\<YYYYMMDD>\]]>
	///   settle.jsonl   — 每段已確認的開獎快照
	///   api.jsonl      — 每支 plat-api 請求 + 回應
	///   gain_selfcheck.log — 自檢差值
	/// 啟停: AppInfo.IsReconcileEnabled。
	/// 內部寫檔錯誤一律吞掉, 絕不丟例外給呼叫者。
	/// </summary>
	public static class CaptureLog
	{
		static readonly object gate = new object();
		static bool? enabledCache = null;

		public static bool Enabled { get { return AppInfo.IsReconcileEnabled; } }

		static string Dir()
		{
			string d = Class1.smethod_58();
			// The day folder follows ServerTime when it can be read, else the local clock, so
			// records split at the server's midnight; CreateDirectory does nothing when the folder
			// already exists.
			string day = ServerTimeSafeNow().ToString("yyyyMMdd");
			string p = Path.Combine(d, "_capture", day);
			Directory.CreateDirectory(p);
			return p;
		}

		static DateTime ServerTimeSafeNow()
		{
			try { return ServerTime.Now; } catch { return DateTime.Now; }
		}

		/// <summary>gain_selfcheck.log: 一行一筆。</summary>
		public static void SelfCheck(string line)
		{
			if (!Enabled) return;
			try
			{
				lock (gate)
				{
					string f = Path.Combine(Dir(), "gain_selfcheck.log");
					File.AppendAllText(f, ServerTimeSafeNow().ToString("HH:mm:ss") + "\t" + line + "\n", System.Text.Encoding.UTF8);
				}
			}
			catch { }
		}

		/// <summary>settle.jsonl: 已確認的一段開獎 (payload 由呼叫者組)。</summary>
		public static void SettleSample(object payload)
		{
			if (!Enabled) return;
			try
			{
				lock (gate)
				{
					string f = Path.Combine(Dir(), "settle.jsonl");
					File.AppendAllText(f, JsonConvert.SerializeObject(payload) + "\n", System.Text.Encoding.UTF8);
				}
			}
			catch { }
		}

		/// <summary>api.jsonl: 每支 plat-api 呼叫一行 (URL / 回應 / 耗時)。</summary>
		public static void ApiSample(string url, string method, string requestBody, string responseBody, int httpStatus, long elapsedMs)
		{
			if (!Enabled) return;
			try
			{
				// The record is built outside the lock and only the file append is serialized; the
				// time uses the round-trip "o" format.
				var o = new
				{
					time = ServerTimeSafeNow().ToString("o"),
					platform = SafePlatform(),
					url = url,
					method = method,
					requestBody = Mask(requestBody),
					responseBody = responseBody,
					httpStatus = httpStatus,
					elapsedMs = elapsedMs,
				};
				lock (gate)
				{
					string f = Path.Combine(Dir(), "api.jsonl");
					File.AppendAllText(f, JsonConvert.SerializeObject(o) + "\n", System.Text.Encoding.UTF8);
				}
			}
			catch { }
		}

		static string SafePlatform()
		{
			try { return AppInfo.Biaoshi; } catch { return ""; }
		}

		// 遮罩登錄憑證: 某些 plat-api 會把 pw/pwd/password 明文放在請求內; 寫檔前先抹掉。
		static string Mask(string s)
		{
			if (string.IsNullOrEmpty(s)) return s;
			try
			{
				// Group 1 keeps the key, the separator and any opening quote, and the value is
				// replaced up to the next quote, &, comma, } or whitespace: "pwd":"abc" becomes
				// "pwd":"***" and password=xyz&id=1 becomes password=***&id=1.
				s = System.Text.RegularExpressions.Regex.Replace(s,
					@"(?i)(""?(pw|pwd|password|passwd)""?\s*[:=]\s*""?)([^""&,}\s]+)",
					"$1***");
			}
			catch { }
			return s;
		}
	}
}

/*
 * Gets the seconds left in the current issue for FDYL-backed lotteries. It GETs the owner's issue
 * URL with a query suffix and reads a JSON array of issues. The node with the highest issue number
 * supplies closedAt, which is compared with ServerTime.UtcNow. Failures set LastError and return
 * false for the base class to count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
	/// <summary>
	/// FD 系列官方倒數 provider: GET {期號 endpoint}?before=1&amp;current=1。
	/// 回應 JSON array 每筆含 closedAt (UTC ISO 字串, e.g. "2026-07-23T03:58:56.000Z")。
	/// 倒數 = closedAt - ServerTime.UtcNow, 整秒(floor)回傳。closedAt 解析失敗 / 無資料 → LastError + 回 false。
	/// </summary>
	public class FdCountdownProvider : CountdownProviderBase
	{
		const int TimeoutMs = 8000;
		const string QuerySuffix = "?before=1&current=1";
		readonly FDYL owner;

		public FdCountdownProvider(FDYL pOwner)
		{
			owner = pOwner;
		}

		protected override bool FetchRemaining(ConfigurationStatus.LotteryType pType, out int pRemainSec, out string pCycleValue)
		{
			pRemainSec = 0;
			pCycleValue = "";
			var o = owner;
			if (o == null || !o.PTLoginStatus) { LastError = "未登入或非 FD 系列"; return false; }

			string url = o.GetIndexCode(pType) + QuerySuffix;
			string respText = string.Empty;
			var status = HttpHelper.GetResponse1(ref respText, url, "GET", string.Empty, o.GetLine(),
				TimeoutMs, "UTF-8", true, "", false);
			if (status != System.Net.HttpStatusCode.OK || string.IsNullOrEmpty(respText)) {
				LastError = "HTTP=" + status.ToString(); return false;
			}

			List<DrawingNode> nodes;
			try {
				nodes = JsonConvert.DeserializeObject<List<DrawingNode>>(respText);
			} catch (Exception ex) { LastError = "解析失敗: " + ex.Message; return false; }
			if (nodes == null || nodes.Count == 0) { LastError = "回應為空陣列: " + Head(respText, 160); return false; }

			// 取 issue 最大一筆
			DrawingNode pick = null;
			// Null entries are skipped; on a tie the first node with that issue number stays
			// picked, because only a strictly greater issue replaces it.
			foreach (DrawingNode n in nodes) {
				if (n == null) continue;
				if (pick == null || n.issue > pick.issue) pick = n;
			}
			if (pick == null || string.IsNullOrEmpty(pick.closedAt)) { LastError = "找不到 closedAt: " + Head(respText, 160); return false; }

			DateTime closed;
			// AssumeUniversal|AdjustToUniversal: 結果一律為 UTC
			if (!DateTime.TryParse(pick.closedAt, CultureInfo.InvariantCulture,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out closed)) {
				LastError = "closedAt 格式無法解析: " + pick.closedAt; return false;
			}
			// ServerTime 尚未校準時不硬算, 直接 fail, 由上層退回本地時刻表。
			if (!ServerTime.IsSynced) {
				LastError = "ServerTime 尚未校準, 交還本地時刻表";
				return false;
			}
			// Example: a closedAt 12.7 s after ServerTime.UtcNow gives 12, since the cast
			// truncates; a past closing time is clamped to 0.
			double delta = (closed - ServerTime.UtcNow).TotalSeconds;
			if (delta < 0) delta = 0;
			pRemainSec = (int)delta;
			// The numeric issue, formatted invariantly, becomes the cycle value.
			pCycleValue = pick.issue.ToString(CultureInfo.InvariantCulture);
			return true;
		}

		static string Head(string s, int n) {
			if (string.IsNullOrEmpty(s)) return "";
			return s.Length <= n ? s : s.Substring(0, n);
		}

		class DrawingNode
		{
			public int lotteryId { get; set; }
			public long issue { get; set; }
			public string index { get; set; }
			public string opencode { get; set; }
			public string startedAt { get; set; }
			public string closedAt { get; set; }
			public string openedAt { get; set; }
			public int status { get; set; }
		}
	}
}

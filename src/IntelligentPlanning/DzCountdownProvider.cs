/*
 * Gets the seconds left in the current issue for DZYL-backed lotteries. It POSTs the lottery's
 * numeric id to the line's /game/open_time path, then takes data.next_second as is and data.bet_no
 * as the cycle value. Any failure sets LastError and returns false for the base class to count.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
	/// <summary>
	/// DZ 系列官方倒數 provider: POST {線路}/game/open_time，body {"id":<彩種ID>}
	/// 回應 data.next_second = 距離本期官方截止秒數，直接當剩餘秒數用。
	/// </summary>
	public class DzCountdownProvider : CountdownProviderBase
	{
		const int TimeoutMs = 8000;
		readonly DZYL owner;

		public DzCountdownProvider(DZYL pOwner) { owner = pOwner; }

		protected override bool FetchRemaining(ConfigurationStatus.LotteryType pType, out int pRemainSec, out string pCycleValue)
		{
			pRemainSec = 0;
			pCycleValue = "";
			var o = owner;
			if (o == null || !o.PTLoginStatus) { LastError = "未登入或非 DZ 系列"; return false; }

			string idStr = o.GetBetsLotteryID(pType);
			int gid;
			// The id must parse as a positive invariant-culture integer; empty, non-numeric, zero
			// or negative ids fail before any request is sent.
			if (string.IsNullOrEmpty(idStr) || !int.TryParse(idStr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out gid) || gid <= 0) {
				LastError = "取不到 game id (" + pType.ToString() + " → '" + idStr + "')";
				return false;
			}

			string host = o.GetLine();
			string url = host + "/game/open_time";
			// The body is built by hand, so id 35 gives {"id":35}; the integer is formatted
			// invariantly so no culture-specific separators appear.
			string jsonParam = "{\"id\":" + gid.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}";
			string respText = string.Empty;
			var status = HttpHelper.GetResponse(ref respText, url, "POST", jsonParam,
				host, TimeoutMs, "UTF-8", true, false, "");
			if (status != HttpStatusCode.OK || string.IsNullOrEmpty(respText)) {
				LastError = "HTTP=" + status.ToString(); return false;
			}

			OpenTimeResponse resp;
			try { resp = JsonConvert.DeserializeObject<OpenTimeResponse>(respText); }
			catch (Exception ex) { LastError = "解析失敗: " + ex.Message; return false; }
			// An HTTP 200 status is not enough: the JSON's own code field must also be 200 and
			// data must be present.
			if (resp == null || resp.code != 200 || resp.data == null) {
				LastError = "回應非 200 或無 data: " + Head(respText, 160); return false;
			}
			// Zero is accepted as a valid remaining time; only negative values are rejected.
			if (resp.data.next_second < 0) {
				LastError = "next_second 為負 (" + resp.data.next_second + ")"; return false;
			}
			pRemainSec = resp.data.next_second;
			pCycleValue = resp.data.bet_no ?? "";
			return true;
		}

		static string Head(string s, int n) {
			if (string.IsNullOrEmpty(s)) return "";
			return s.Length <= n ? s : s.Substring(0, n);
		}

		class OpenTimeResponse
		{
			public int code { get; set; }
			public string msg { get; set; }
			public OpenTimeData data { get; set; }
		}
		class OpenTimeData
		{
			public string bet_no { get; set; }
			public string open_betno { get; set; }
			public string next_time { get; set; }
			public int next_second { get; set; }
			public int period_second { get; set; }
		}
	}
}

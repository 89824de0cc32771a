/*
 * Gets the seconds left in the current issue for DDYL-backed lotteries. It POSTs a fixed body to
 * the owner's GetIndexCode URL and subtracts the server's DateTimeNow from
 * CurrentIssue.CloseTimeStamp. Each failure path sets LastError and returns false, which the base
 * class counts toward degrading.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
	/// <summary>
	/// DD 系列官方倒數 provider: 期號資訊 endpoint → CurrentIssue.CloseTimeStamp 算剩餘秒數。
	/// </summary>
	public class DdCountdownProvider : CountdownProviderBase
	{
		const int TimeoutMs = 8000;
		const string RequestBody = "{\"OldIssueLength\":20}";
		readonly DDYL owner;

		public DdCountdownProvider(DDYL pOwner)
		{
			owner = pOwner;
		}

		protected override bool FetchRemaining(ConfigurationStatus.LotteryType pType, out int pRemainSec, out string pCycleValue)
		{
			pRemainSec = 0;
			pCycleValue = "";
			var o = owner;
			// A missing or logged-out owner and VR lottery types are refused before any request is
			// made.
			if (o == null || !o.PTLoginStatus) { LastError = "未登入或非 DD 系列"; return false; }
			if (o.CheckLotteryIsVR(pType)) { LastError = "VR 彩種不支援 API 倒數"; return false; }

			string respText = string.Empty;
			var status = HttpHelper.GetResponse(ref respText,
				o.GetIndexCode(pType),
				"POST", RequestBody,
				o.GetLotteryLine(pType, false),
				TimeoutMs, "UTF-8", true, false, "");
			if (status != HttpStatusCode.OK || string.IsNullOrEmpty(respText)) {
				LastError = "HTTP=" + status.ToString(); return false;
			}

			IssueInfoResponse resp;
			try { resp = JsonConvert.DeserializeObject<IssueInfoResponse>(respText); }
			catch (Exception ex) { LastError = "解析失敗: " + ex.Message; return false; }

			if (resp == null || resp.CurrentIssue == null) {
				LastError = "回應無 CurrentIssue: " + Head(respText, 160); return false;
			}

			// 兩個時戳都來自 server
			long dateTimeNow = resp.DateTimeNow;
			long closeTs = resp.CurrentIssue.CloseTimeStamp;
			if (dateTimeNow <= 0 || closeTs <= 0) {
				LastError = "時戳缺漏 (now=" + dateTimeNow + ", close=" + closeTs + ")"; return false;
			}
			// Both stamps are treated as milliseconds: close 1,000,065,500 minus now 1,000,000,000
			// is 65,500 ms, truncated to 65 s. An already closed issue gives 0 rather than
			// failing.
			long remainMs = closeTs - dateTimeNow;
			if (remainMs < 0) remainMs = 0;
			pRemainSec = (int)(remainMs / 1000);
			// The issue's SerialNumber becomes the cycle value that the base class exposes through
			// CurrentCycleValue.
			pCycleValue = resp.CurrentIssue.SerialNumber ?? "";
			return true;
		}

		static string Head(string s, int n) {
			if (string.IsNullOrEmpty(s)) return "";
			return s.Length <= n ? s : s.Substring(0, n);
		}

		class IssueInfoResponse
		{
			public long DateTimeNow { get; set; }
			public IssueNode CurrentIssue { get; set; }
		}
		class IssueNode
		{
			public string SerialNumber { get; set; }
			public string SequenceNumber { get; set; }
			public long StartTimeStamp { get; set; }
			public long CloseTimeStamp { get; set; }
			public long DrawTimeStamp { get; set; }
			public int State { get; set; }
		}
	}
}

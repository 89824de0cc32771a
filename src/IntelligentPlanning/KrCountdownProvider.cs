/*
 * Gets the seconds left in the current issue for PRIVODOR-backed lotteries. It POSTs a GraphQL
 * GetLotteryCycle query with the numeric game id and reads data.LotteryGame.lottery_cycle_now. The
 * count-down is used directly as the remaining seconds and now_cycle_value as the cycle value.
 * Every failure sets LastError and returns false for the base class to count.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
	/// <summary>
	/// KR 系列官方倒數 provider: GetLotteryCycle GraphQL,response 欄位 now_cycle_count_down。
	/// </summary>
	public class KrCountdownProvider : CountdownProviderBase
	{
		const int TimeoutMs = 8000;
		/// <summary>
		/// This is sent verbatim as the query text; its field names must match the CycleNow
		/// properties for deserialization to fill them.
		/// </summary>
		const string CycleQuery = "query GetLotteryCycle($game_id: Int!) {\n  LotteryGame(game_id: $game_id) {\n    game_id\n    lottery_cycle_now {\n      now_cycle_id\n      now_cycle_value\n      now_cycle_count_down\n      last_cycle_value\n      __typename\n    }\n    __typename\n  }\n}\n";
		readonly PRIVODOR owner;

		public KrCountdownProvider(PRIVODOR pOwner)
		{
			owner = pOwner;
		}

		protected override bool FetchRemaining(ConfigurationStatus.LotteryType pType, out int pRemainSec, out string pCycleValue)
		{
			pRemainSec = 0;
			pCycleValue = "";
			var o = owner;
			if (o == null || !o.PTLoginStatus) { LastError = "未登入或非 KR 系列"; return false; }

			string gameId = o.GetBetsLotteryID(pType);
			int parsedId;
			// Empty, non-numeric, zero or negative ids fail before any request is sent; parsing
			// uses the invariant culture.
			if (string.IsNullOrEmpty(gameId) || !int.TryParse(gameId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out parsedId) || parsedId <= 0) {
				LastError = "取不到 game_id (" + pType.ToString() + " → '" + gameId + "')";
				return false;
			}

			var body = new
			{
				operationName = "GetLotteryCycle",
				variables = new { game_id = parsedId },
				query = CycleQuery
			};
			// Serializing an anonymous object escapes the query's newlines and quotes and yields
			// operationName, variables and query as the JSON keys.
			string jsonParam = JsonConvert.SerializeObject(body);

			string respText = string.Empty;
			// The request is POSTed to the URL from GetAccountsMemLine for this lottery, and
			// GetIndexLine supplies the fifth argument.
			var status = HttpHelper.GetResponse1(ref respText,
				o.GetAccountsMemLine(pType),
				"POST", jsonParam,
				o.GetIndexLine(),
				TimeoutMs, "UTF-8", true, "", false);
			if (status != HttpStatusCode.OK || string.IsNullOrEmpty(respText)) {
				LastError = "HTTP=" + status.ToString(); return false;
			}

			CycleResponse resp;
			try {
				resp = JsonConvert.DeserializeObject<CycleResponse>(respText);
			} catch (Exception ex) {
				LastError = "解析失敗: " + ex.Message; return false;
			}
			// Each level of the nested response is checked, because a GraphQL reply can lack data
			// or any node below it.
			if (resp == null || resp.data == null || resp.data.LotteryGame == null || resp.data.LotteryGame.lottery_cycle_now == null) {
				LastError = "回應無 lottery_cycle_now: " + Head(respText, 160); return false;
			}

			var cycle = resp.data.LotteryGame.lottery_cycle_now;
			// Zero is accepted; only negative count-downs fail.
			if (cycle.now_cycle_count_down < 0) {
				LastError = "count_down 為負 (" + cycle.now_cycle_count_down + ")"; return false;
			}
			pRemainSec = cycle.now_cycle_count_down;
			pCycleValue = cycle.now_cycle_value ?? "";
			return true;
		}

		static string Head(string s, int n) {
			if (string.IsNullOrEmpty(s)) return "";
			return s.Length <= n ? s : s.Substring(0, n);
		}

		// ──────────────────────────────────────────────────
		// KR GraphQL 回應包裝(top-level data → LotteryGame → lottery_cycle_now)
		// ──────────────────────────────────────────────────
		class CycleResponse
		{
			public CycleData data { get; set; }
		}
		class CycleData
		{
			public LotteryGameNode LotteryGame { get; set; }
		}
		class LotteryGameNode
		{
			public int game_id { get; set; }
			public CycleNow lottery_cycle_now { get; set; }
		}
		class CycleNow
		{
			public long now_cycle_id { get; set; }
			public string now_cycle_value { get; set; }
			public int now_cycle_count_down { get; set; }
			public string last_cycle_value { get; set; }
		}
	}
}

/*
 * Keeps one anchor per provider: a remaining-seconds value from the subclass's FetchRemaining plus
 * the shared Stopwatch reading taken when it arrived. Queries subtract the elapsed whole seconds
 * from that anchor. Queries never wait on HTTP: when the anchor is missing, belongs to another
 * lottery type or has run out, they queue one thread-pool fetch through KickFetch. KickFetch
 * allows one fetch in flight and spaces fetches by MinFetchIntervalMs. Every field except
 * LastError is read and written under gate, and Reset clears them all so the next query fetches
 * again.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace IntelligentPlanning
{
	/// <summary>
	/// 官方倒數適配器 base class。子類別覆寫 <see cref="FetchRemaining"/> 發 HTTP 拿剩餘秒數;
	/// 本 base 負責後台 refresh 與「錨定時刻 + Stopwatch」實作本地每秒倒數,呼叫端只
	/// 看到「剩餘秒數」這個單一語意。
	///
	/// 設計原則
	///   - 後台 refresh, 查詢時絕不等 HTTP
	///   - 數值以本地 Stopwatch 推算, 平台 HTTP 失敗不影響畫面
	///   - 連續失敗達 MaxFailuresBeforeDegrade 次才退回本地時刻表
	/// </summary>
	public abstract class CountdownProviderBase
	{
		readonly object gate = new object();
		int hasAnchor = 0;
		int anchorRemainSec = 0;
		long anchorMonoMs = 0;
		int anchorTypeValue = int.MinValue;  // 換彩種自動重錨
		string anchorCycleValue = "";        // 讀取時當下的期號，供 cycle 換期偵測
		bool fetching = false;
		int consecutiveFailures = 0;
		/// <summary>
		/// long.MinValue marks "never fetched", so the first KickFetch is not rate limited.
		/// </summary>
		long lastFetchMonoMs = long.MinValue;

		protected virtual int MaxFailuresBeforeDegrade { get { return 3; } }
		// 預設 1500ms rate limit; 子類別可依平台 server-side 合理頻率調整
		protected virtual int MinFetchIntervalMs { get { return 1500; } }

		// 退化旗號: degraded 時放行本地時刻表。
		public bool Degraded
		{
			get { lock (gate) { return consecutiveFailures >= MaxFailuresBeforeDegrade; } }
		}

		// 暴露給 diagnostic log 或 refresh listener 偵測 cycle 換期
		public string CurrentCycleValue
		{
			get { lock (gate) { return anchorCycleValue; } }
		}

		public void Reset() {
			lock (gate) {
				hasAnchor = 0;
				anchorRemainSec = 0;
				anchorMonoMs = 0;
				anchorTypeValue = int.MinValue;
				anchorCycleValue = "";
				consecutiveFailures = 0;
				lastFetchMonoMs = long.MinValue;
				LastError = "";
			}
		}

		// 切彩種時主動開背景 fetch (仍受 rate limit 與進行中 fetch 限制)。
		public void Prime(ConfigurationStatus.LotteryType pType) {
			KickFetch(pType);
		}

		public bool TryGetRemainingSeconds(ConfigurationStatus.LotteryType pType, out int pSec) {
			pSec = 0;
			int needFetch = 0;
			int success = 0;
			lock (gate) {
				int desiredType = (int)pType;
				if (hasAnchor == 0 || anchorTypeValue != desiredType) {
					needFetch = 1; success = 0;
				} else {
					// Example: an anchor of 60 s set at 10,000 ms, queried at 25,400 ms, gives
					// delta 15 by integer division, so 45 is returned.
					long delta = (mono.ElapsedMilliseconds - anchorMonoMs) / 1000L;
					long r = anchorRemainSec - delta;
					if (r > 0) {
						pSec = (int)r;
						success = 1;
					} else {
						// 錨到期，觸發 refresh
						needFetch = 1;
						// While fewer than MaxFailuresBeforeDegrade fetches have failed in a row,
						// an expired anchor still reports success with 0 seconds; once degraded,
						// it returns false.
						success = (consecutiveFailures < MaxFailuresBeforeDegrade) ? 1 : 0;
						pSec = 0;
					}
				}
			}
			if (needFetch == 1) {
				KickFetch(pType);
			}
			return success == 1;
		}

		void KickFetch(ConfigurationStatus.LotteryType pType) {
			lock (gate) {
				if (fetching) return;
				long now = mono.ElapsedMilliseconds;
				if (lastFetchMonoMs != long.MinValue && now - lastFetchMonoMs < MinFetchIntervalMs) return;
				// The timestamp is taken when the fetch starts, so a failed fetch also blocks
				// retries for the whole interval.
				fetching = true; lastFetchMonoMs = now;
			}
			var capturedType = pType;
			System.Threading.ThreadPool.QueueUserWorkItem((_) => {
				int sec = 0;
				bool ok = false;
				string cycle = "";
				try { ok = FetchRemaining(capturedType, out sec, out cycle); }
				catch (Exception ex) { ok = false; LastError = ex.Message; }
				lock (gate) {
					fetching = false;
					if (ok && sec >= 0) {
						hasAnchor = 1;
						anchorRemainSec = sec;
						// The anchor time is when the response is handled, not when the request
						// was sent.
						anchorMonoMs = mono.ElapsedMilliseconds;
						anchorTypeValue = (int)capturedType;
						anchorCycleValue = cycle ?? "";
						consecutiveFailures = 0;
						LastError = "";
					} else {
						// Any failure, including a negative second count, counts toward Degraded;
						// a later success resets the count to zero.
						consecutiveFailures++;
					}
				}
			});
		}

		protected abstract bool FetchRemaining(ConfigurationStatus.LotteryType pType, out int pRemainSec, out string pCycleValue);

		private static readonly Stopwatch mono = Stopwatch.StartNew();

		public string LastError = "";

		protected CountdownProviderBase() { }
	}
}

/*
 * Fetches a platform's bet records over a date range and narrows them to one game_id by matching
 * draw numbers against the client's local list. Derived providers supply the URL and the page
 * parser, and may override the HTTP method, body, referer, paging and window settings. Query runs
 * the loop over date windows and pages, sends each request through HttpHelper.GetResponse1,
 * retries once after a token refresh on 401, and throws on any other non-OK status or on a parse
 * failure. After filtering, Query stores a diagnostic from BuildDiagnostic on
 * pt.LastBetRecordQueryInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace IntelligentPlanning
{
  public abstract class BetRecordProviderBase
  {
    /// <summary>
    /// 各家平台實作此：依 PT + 彩種 + 日期區間 + 分頁 + 每頁上限，
    /// 組出該平台查注單的 URL。
    /// </summary>
    protected abstract string BuildQueryUrl(PTBase pt, ConfigurationStatus.LotteryType pType, DateTime dayFrom, DateTime dayTo, int page, int limit);

    /// <summary>
    /// 各家平台實作此：把回應 JSON 解析成 PTBetRecord 清單。
    /// </summary>
    protected abstract List<PTBetRecord> ParsePage(string body);

    // ── 可覆寫點（預設 = 走 GET + 時間區間式分頁）────
    //   新增一支平台 = 派生一支 provider，其餘邏輯（逾時重試、本地期號對帳、
    //   game_id 鎖定、HTTP 診斷）一律沿用本基底，不要重寫迴圈。
    //   以下值/行為若某平台不同，在該 provider override 即可。

    /// <summary>true = 一天一個請求窗（逐日）；false = 整個區間一口氣打一次。</summary>
    protected virtual bool QueryPerDay { get { return true; } }

    /// <summary>"GET" 或 "POST"。</summary>
    protected virtual string HttpMethod { get { return "GET"; } }

    /// <summary>POST 時的請求體（GET 家系回空即可）。</summary>
    protected virtual string BuildRequestBody(PTBase pt, ConfigurationStatus.LotteryType pType, DateTime dayFrom, DateTime dayTo, int page, int limit)
    {
      // Query passes this body to GetResponse1 on every request, whatever HttpMethod is, so GET
      // providers can keep the empty default.
      return string.Empty;
    }

    /// <summary>Referer；預設用各 PT 既有的 index line。</summary>
    protected virtual string BuildReferer(PTBase pt)
    {
      // Query calls this again for the retry after DoRefreshToken, so a referer that changes after
      // the refresh is picked up.
      return pt.GetIndexLine();
    }

    /// <summary>每頁筆數（預設 100）；實際 URL 內 limit 由 provider 在 BuildQueryUrl 裡決定，
    /// 這裡決定「單頁抓回多少算滿頁」以判斷是否繼續翻頁。</summary>
    protected virtual int PageLimit { get { return 100; } }

    /// <summary>最多翻幾頁（防無限迴圈）。</summary>
    protected virtual int MaxPages { get { return 20; } }

    /// <summary>區間最長回看天數（超過則裁剪）。</summary>
    protected virtual int MaxDaysBack { get { return 10; } }

    /// <summary>單次 HTTP 請求逾時 ms。</summary>
    protected virtual int TimeoutMs { get { return 10000; } }

    /// <summary>
    /// 這頁抓完後是否「可能還有下一頁」→ 繼續翻頁。
    /// 預設 = 這頁回傳筆數等於上限時繼續。
    /// </summary>
    protected virtual bool HasMorePages(int pPageJustFetched, int pRecordsInPage, int pLimit)
    {
      // With the default limit of 100, a page of 100 records asks for the next page and a page of
      // 99 stops. Together with MaxPages of 20, that caps each window at 2000 records by default.
      return pRecordsInPage >= pLimit;
    }

    /// <summary>
    /// 查注單 + 本地期號對帳 —— 各家共用的迴圈與過濾。
    /// pLocalExpects：client 本地期號。
    ///   - 非 null 且非空 → 與平台期號取交集。
    ///   - null → 不過濾（試摸/驗證用，原樣回傳、不報錯）。
    /// 日期區間一律由呼叫端帶入，不在此猜。
    /// </summary>
    public List<PTBetRecord> Query(
      PTBase pt,
      ConfigurationStatus.LotteryType pType,
      DateTime pFrom,
      DateTime pTo,
      List<string> pLocalExpects)
    {
      List<PTBetRecord> records = new List<PTBetRecord>();
      int retHttp = 0;
      string retBody = "";
      string url = "";

      // Both ends are truncated to midnight, and every window's end is the following midnight, so
      // the last day is covered in full.
      DateTime from = pFrom.Date;
      DateTime to = pTo.Date;
      // For example, from day 1 to day 15 spans 14 days, which is more than 10, so from becomes
      // day 5. That leaves 11 daily windows, from day 5 through day 15.
      if ((to - from).TotalDays > MaxDaysBack)
        from = to.AddDays(-MaxDaysBack);

      // 構建「查詢請求」清單：每項是當批用來打 URL 的 dayFrom/dayTo
      // QueryPerDay=true：每天一個請求窗（每天 00:00~當天結束）
      // QueryPerDay=false：整個區間一次送（單次範圍）
      List<KeyValuePair<DateTime, DateTime>> probingRanges = new List<KeyValuePair<DateTime, DateTime>>();
      if (QueryPerDay)
      {
        // Each window runs from midnight to the next midnight. When from equals to, exactly one
        // window is built.
        for (DateTime d = from; d <= to; d = d.AddDays(1))
          probingRanges.Add(new KeyValuePair<DateTime, DateTime>(d, d.AddDays(1)));
      }
      else
      {
        probingRanges.Add(new KeyValuePair<DateTime, DateTime>(from, to.AddDays(1)));
      }

      // rangeTag is used only in the diagnostic. Its end is to+1 day, matching the exclusive end
      // that the provider receives.
      string rangeTag = from.ToString("yyyy-MM-dd") + "~" + to.AddDays(1).ToString("yyyy-MM-dd") +
                        (QueryPerDay ? " (逐日" + probingRanges.Count + "天)" : " (單次範圍)");
      int pageLimit = PageLimit;

      foreach (var kvRange in probingRanges)
      {
        for (int page = 1; page <= MaxPages; page++)
        {
          string pUrl = BuildQueryUrl(pt, pType, kvRange.Key, kvRange.Value, page, pageLimit);
          string pBody = BuildRequestBody(pt, pType, kvRange.Key, kvRange.Value, page, pageLimit);
          string pReply = "";
          // On a 401 the token is refreshed and the same URL and body are resent once. Any status
          // after that retry other than OK throws below.
          HttpStatusCode retHttp1 = HttpHelper.GetResponse1(ref pReply, pUrl, HttpMethod, pBody, BuildReferer(pt), TimeoutMs, "UTF-8", true, "", false);
          if (retHttp1 == HttpStatusCode.Unauthorized)
          {
            pt.DoRefreshToken();
            retHttp1 = HttpHelper.GetResponse1(ref pReply, pUrl, HttpMethod, pBody, BuildReferer(pt), TimeoutMs, "UTF-8", true, "", false);
          }
          retHttp = (int)retHttp1;
          // Only the first request's URL and the first 300 characters of its reply are kept. The
          // HTTP error and parse error messages therefore show the first response, even when a
          // later page is the one that failed.
          if (url == "")
          {
            url = pUrl;
            retBody = pReply ?? "";
            if (retBody.Length > 300) retBody = retBody.Substring(0, 300);
          }
          if (retHttp1 != HttpStatusCode.OK)
          {
            // SafeUrl drops the query string before the URL is put into the info string and the
            // exception.
            pt.LastBetRecordQueryInfo = "HTTP=" + retHttp + " url=" + SafeUrl(url) + " body=" + retBody;
            throw new Exception("注单查询 HTTP " + retHttp + " | " + pt.LastBetRecordQueryInfo);
          }
          List<PTBetRecord> pageRecs;
          try
          {
            pageRecs = ParsePage(pReply);
          }
          catch (Exception exPage)
          {
            throw new Exception("注单查询解析失败: " + exPage.Message + " | body=" + retBody);
          }
          // A null or empty page ends paging for this window only, and the loop moves on to the
          // next window.
          if (pageRecs == null || pageRecs.Count == 0) break;
          records.AddRange(pageRecs);
          if (!HasMorePages(page, pageRecs.Count, pageLimit)) break;
        }
      }

      // ── game_id 鎖定規則 ──────────────────────────────────
      // 1) 本平台期號清單 ∩ 本地期號，若有命中 → 吃「命中數最多」的那個 game_id，其餘全部丟掉。
      // 2) 沒帶本地期號（試摸/驗證）→ 原樣回傳全部。
      // 3) 帶了本地期號但交集為空 → 回傳空清單。
      string lockGame = null;
      int hitCount = 0;
      // Example: if 5 hits belong to game A and 3 to game B, lockGame is A and every record of A
      // is returned, including records whose Expect is not in the local list. On a tie in counts,
      // OrderByDescending keeps the group seen first in hitList.
      if (pLocalExpects != null && pLocalExpects.Count > 0)
      {
        var localSet = new HashSet<string>(pLocalExpects);
        var hitList = records.Where(r => localSet.Contains(r.Expect)).ToList();
        hitCount = hitList.Count;
        if (hitList.Count > 0)
          lockGame = hitList.GroupBy(r => r.LotteryCode).OrderByDescending(g => g.Count()).First().Key;
      }
      List<PTBetRecord> result;
      if (lockGame != null)
        result = records.Where(r => r.LotteryCode == lockGame).ToList();
      else if (pLocalExpects == null || pLocalExpects.Count == 0)
        result = records; // 試摸 / 驗證，原樣回傳
      else
        result = new List<PTBetRecord>(); // client 模式但無可對應 → 空

      // Set on every query that returns, so the last successful query always leaves evidence, even
      // when the result is empty.
      pt.LastBetRecordQueryInfo = BuildDiagnostic(rangeTag, records, result, lockGame, hitCount, pLocalExpects);
      return result;
    }

    /// <summary>
    /// 診斷字串：每次查詢都留下，讓期號對不上時也能看到證據。
    /// </summary>
    private static string BuildDiagnostic(string dateRange, List<PTBetRecord> all, List<PTBetRecord> records,
      string lockGame, int hitCount, List<string> pLocalExpects)
    {
      // When nothing is returned, the diagnostic shows up to 5 local draw numbers, the lowest and
      // highest platform draw numbers, and the per-game counts, so the mismatch can be compared
      // directly.
      if (records.Count == 0)
      {
        // 沒留下任何期號能看 → 把本機期號清單 + 平台期號集合攤開，讓差異一眼可見
        List<string> localSamp = new List<string>();
        if (pLocalExpects != null)
          for (int i = 0; i < pLocalExpects.Count && i < 5; i++) localSamp.Add(pLocalExpects[i]);
        string minE = "", maxE = "";
        List<string> sortedExpects = new List<string>();
        foreach (var r in all)
          if (!string.IsNullOrEmpty(r.Expect)) sortedExpects.Add(r.Expect);
        if (sortedExpects.Count > 0)
        {
          // The sort is ordinal, so "99" sorts after "100", and min and max are string extremes
          // rather than numeric ones.
          sortedExpects.Sort(StringComparer.Ordinal);
          minE = sortedExpects[0];
          maxE = sortedExpects[sortedExpects.Count - 1];
        }
        return string.Format("日期={0} 平台全部{1}笔 命中{2}笔 | 本地期号[{3}] | 平台期号范围[{4}~{5}] game分布[{6}] | 首笔解析:{7}",
          dateRange, all.Count, hitCount, string.Join(",", localSamp.ToArray()), minE, maxE, string.Join(",", GameDist(all)), DumpRecord(all.Count > 0 ? all[0] : null));
      }
      List<string> expSample = new List<string>();
      // This branch is reached only when records has at least one entry, so records[0] below
      // exists.
      for (int i = 0; i < records.Count && i < 5; i++) expSample.Add(records[i].Expect);
      return string.Format("日期={0} 锁定game_id={1} 平台全部{2}笔 本命中{3}笔 回传{4}笔 期号样本[{5}] | 首笔解析:{6}",
        dateRange, lockGame, all.Count, hitCount, records.Count, string.Join(",", expSample.ToArray()), DumpRecord(records[0]));
    }

    /// <summary>
    /// 把一筆已 parse 的投注記錄攤開成 diag 字串——
    /// 用來在「回傳了記錄但金額/Win 顯示異常」時一眼看到到底 parse 出了什麼
    /// （已投注/派彩/淨盈虧/狀態 哪個對錯），不用再去腦補。
    /// </summary>
    protected static string DumpRecord(PTBetRecord r)
    {
      // Returns a placeholder for null, which BuildDiagnostic passes when the platform returned
      // nothing. Amounts are printed with up to 3 decimals, and a BetTime of MinValue prints as
      // "-".
      if (r == null) return "(无)";
      return string.Format(
        "OrderId={0} Expect={1} game_id={2} 投注={3} 派彩={4} 净盈亏={5} 状态={6} 玩法={7} 内容={8} 时间={9}",
        r.OrderId, r.Expect, r.LotteryCode,
        r.Amount.ToString("0.###"), r.Payout.ToString("0.###"), r.NetGain.ToString("0.###"),
        r.State, r.PlayName, r.Content,
        r.BetTime == DateTime.MinValue ? "-" : r.BetTime.ToString("MM-dd HH:mm:ss"));
    }

    /// <summary>
    /// Counts records per LotteryCode, with null counted as "?". For codes 1, 1, 2 the result is
    /// "game1=2" and "game2=1", in Dictionary enumeration order.
    /// </summary>
    protected static string[] GameDist(List<PTBetRecord> recs)
    {
      Dictionary<string, int> cnt = new Dictionary<string, int>();
      foreach (var r in recs)
      {
        string g = r.LotteryCode ?? "?";
        cnt[g] = (cnt.ContainsKey(g) ? cnt[g] : 0) + 1;
      }
      List<string> parts = new List<string>();
      foreach (var kv in cnt) parts.Add("game" + kv.Key + "=" + kv.Value);
      return parts.ToArray();
    }

    protected static string SafeHost(string url)
    {
      // Returns "?" when the string cannot be parsed as an absolute URI.
      try { return new Uri(url).Host; } catch { return "?"; }
    }

    /// <summary>URL 已含敏感 token，只留 host+path，不留 query。</summary>
    protected static string SafeUrl(string url)
    {
      // For an absolute URI, keeps only host plus path. Otherwise everything from the first '?'
      // onward is cut. Both paths cap the result at 400 characters.
      try
      {
        Uri u = new Uri(url);
        string s = u.Host + u.AbsolutePath;
        return s.Length > 400 ? s.Substring(0, 400) : s;
      }
      catch
      {
        string s = url ?? "";
        int q = s.IndexOf('?');
        if (q >= 0) s = s.Substring(0, q);
        return s.Length > 400 ? s.Substring(0, 400) : s;
      }
    }
  }
}

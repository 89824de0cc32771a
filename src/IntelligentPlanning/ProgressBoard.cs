/*
 * Maintains a self-refreshing HTML progress page, and at the end of each round a round_done.json
 * signal, both under a _capture folder beneath the directory returned by Class1.smethod_58().
 * Write takes the current draw number and counts, and tallies this batch's exits from skip.txt and
 * skip_reasons.tsv. It combines them with BatchQueue counts and renders the page with recent Event
 * lines and the cumulative 未成功總表.tsv, opening it on the first successful call. When the queue is
 * empty, the batch has nothing left and AutoPilotBusy is false, Write stops the elapsed clock and
 * calls EmitRoundDone once per round. EmitRoundDone writes the signal and tries to start
 * run_round.py, opening coverage-map.html if that fails. Nothing is written unless
 * CaptureLog.Enabled is true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace IntelligentPlanning
{
  public static class ProgressBoard
  {
    /// <summary>
    /// Shown as the batch heading and written as last_batch in the signal. When empty, the page
    /// shows "(手動載入)".
    /// </summary>
    public static string CurrentBatch = "";
    /// <summary>
    /// While true, Write cannot treat the round as finished, even with an empty queue.
    /// </summary>
    public static bool AutoPilotBusy = false;
    private static readonly object gate = new object();
    /// <summary>
    /// The progress page is opened at most once. launchTries lets Write retry on later calls until
    /// three attempts have thrown.
    /// </summary>
    private static bool launched = false;
    private static int launchTries = 0;
    /// <summary>
    /// BatchQueue.DoneCount() captured on the first Write, so batch counts on the page cover only
    /// this session. -1 means it has not been captured yet.
    /// </summary>
    private static int _doneBaseline = -1;
    private static DateTime? _startAt = null;
    private static DateTime? _doneAt = null;
    /// <summary>
    /// Set by EmitRoundDone and cleared by Write whenever the queue holds batches, which limits the
    /// signal to one per round.
    /// </summary>
    private static bool _roundDoneEmitted = false;
    /// <summary>
    /// Rolling log of the newest 40 Event lines, shared under gate.
    /// </summary>
    private static readonly List<string> events = new List<string>();

    // 每一輪投注+開獎+驗證全做完 → 落一份「本輪完成」信號，供回去對帳/生資料。
    // 並自動啟動本地 python run_round.py（對帳）；啟動不了時改開覆蓋圖。
    private static void EmitRoundDone()
    {
      // Returns before setting the flag, so a round that finishes while capture is disabled leaves
      // the flag clear.
      if (!CaptureLog.Enabled) return;
      if (_roundDoneEmitted) return;
      // The flag is set before either step runs, so a failed write or launch still counts as this
      // round's emission.
      _roundDoneEmitted = true;
      // ── 1) 落檔信號是下游（run_round.py）的輸入，仍須先成功
      try
      {
        string zip = Class1.smethod_58();
        string root = Path.Combine(zip, "_capture");
        Directory.CreateDirectory(root);
        string dateDir = DateTime.Now.ToString("yyyyMMdd");
        // The reconcile counts become -1 when ReconcileHooks has no LastResult.
        var sig = new
        {
          done = true,
          ts = DateTime.Now.ToString("o"),
          biaoshi = SafeBiaoshi(),
          last_batch = CurrentBatch ?? "",
          outfile = Path.Combine(root, dateDir),
          reconciled_count = ReconcileHooks.LastResult?.OkCount ?? -1,
          mismatch_count = ReconcileHooks.LastResult?.MismatchCount ?? -1,
          reconcile_summary = ReconcileHooks.LastSummary ?? "",
          reconcile_report = ReconcileHooks.LastReportPath ?? "",
          note = "auto-test: 本批投注+開獎完成; client 已每期自動對帳。請 Cowork 打『對帳』做權威對帳(reconcile.py)並更新覆蓋圖(update_tracker.py)。"
        };
        // Overwrites the same file each round. The downstream script is pointed at this path
        // through --signal.
        File.WriteAllText(Path.Combine(root, "round_done.json"), Newtonsoft.Json.JsonConvert.SerializeObject((object) sig), Encoding.UTF8);
      }
      catch { }

      // ── 2) 本地自動對帳（盡力而為，任一步失敗都不影響信號/進度頁）
      try
      {
        string zip = Class1.smethod_58();
        // The toolkit folder is resolved two levels above the base directory.
        string toolDir = Path.GetFullPath(Path.Combine(zip, "..", "..", "_testschemes", "_toolkit", "autotest"));
        string reconcileScript = Path.Combine(toolDir, "run_round.py");
        string signalPath = Path.Combine(zip, "_capture", "round_done.json");
        string capRoot = Path.Combine(zip, "_capture");
        string autorunLog = Path.Combine(capRoot, "autorun.log");
        Action<string> onLog = (string line) =>
        {
          try { WebLog.WebLogAgent.Info("[auto-test] " + line); } catch { }
          try { File.AppendAllText(autorunLog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + Environment.NewLine); } catch { }
        };
        bool launchedReconcile = false;
        // Any value other than "0", including an unset variable, enables the local reconcile.
        bool autorunOn = Environment.GetEnvironmentVariable("AUTOBET_AUTORUN") != "0";
        if (!autorunOn)
        {
            onLog("AUTOBET_AUTORUN=0, 略過本地自動對帳");
        }
        else if (!File.Exists(reconcileScript))
        {
          onLog("run_round.py 不存在, 略過本地自動對帳: " + reconcileScript);
        }
        else
        {
          string arg = "\"" + reconcileScript + "\" --signal \"" + signalPath + "\"";
          string lastErr = "";
          // Candidates are tried in order, and the "py" launcher gets "-3". With UseShellExecute,
          // Process.Start throws when a name cannot be resolved, which moves on to the next
          // candidate. Success only means the process started; its exit is not awaited.
          foreach (string py in new[] { "python", "py", "python3" })
          {
            try
            {
              string pyArg = (py == "py" ? "-3 " : "") + arg;
              var psi = new ProcessStartInfo(py, pyArg) { UseShellExecute = true, WorkingDirectory = toolDir };
              Process.Start(psi);
              launchedReconcile = true;
              onLog("已啟動本地自動對帳 run_round.py via " + py + "  sig=" + signalPath);
              break;
            }
            catch (Exception e) { lastErr = py + ": " + e.Message; }
          }
          if (!launchedReconcile)
          {
            onLog("無法啟動 run_round.py (python/py/python3 皆失敗): " + lastErr + " —— 請確認測試機 python 在 PATH; 改為只開覆蓋圖");
          }
        }
        // ── 3) 本地對帳未啟動時開覆蓋圖 UI
        if (!launchedReconcile && Environment.GetEnvironmentVariable("AUTOBET_POP_TRACKER") != "0")
        {
          string coverage = Path.GetFullPath(Path.Combine(zip, "..", "..", "coverage-map.html"));
          if (File.Exists(coverage)) Process.Start(coverage);
        }
      }
      catch { }
    }

    private static string SafeBiaoshi()
    {
      try { return AppInfo.Biaoshi; } catch { return ""; }
    }

    private static string ElapsedText()
    {
      if (!_startAt.HasValue) return "";
      DateTime end = _doneAt ?? DateTime.Now;
      TimeSpan span = end - _startAt.Value;
      // Clamped at zero in case the end time comes before the start.
      if (span.TotalSeconds < 0) span = TimeSpan.Zero;
      // Hours come from TotalHours, so runs longer than a day keep counting hours. Example: 3725
      // seconds gives h=1, m=2, s=5, shown as "1時2分5秒".
      int h = (int)span.TotalHours, m = span.Minutes, s = span.Seconds;
      if (h > 0) return h + "時" + m + "分" + s + "秒";
      if (m > 0) return m + "分" + s + "秒";
      return s + "秒";
    }

    // ── 流程事件日誌：每個環節配一行，畫面顯示即證明真的經過（類似 debug 斷點）
    public static void Event(string msg)
    {
      try
      {
        if (string.IsNullOrEmpty(msg)) return;
        lock (gate)
        {
          // Write depends on this layout: characters 0 to 7 are the time and the message starts at
          // index 10, after two spaces.
          events.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + msg);
          // Once the list passes 40 entries, the oldest is dropped.
          if (events.Count > 40) events.RemoveAt(0);
        }
        // 同步落到看板 log 供測試驗證留痕。
        try { WebLog.WebLogAgent.Info("[自動導航] " + msg); } catch { }
      }
      catch { }
    }
    private static string[] EventsSnapshot()
    {
      lock (gate) { return events.ToArray(); }
    }

    public static void Write(string expect, int total, int left, HashSet<string> batchNames = null)
    {
      try
      {
        if (!CaptureLog.Enabled) return;
        string zip = Class1.smethod_58();
        string root = Path.Combine(zip, "_capture");
        Directory.CreateDirectory(root);

        // total 仍是當批筆數；已完成 = total - 剩餘(查單號佇列)
        // 仍以「已完成 / 總數」顯示，e.g. 34/42
        int done = total - left;
        // Example: total 42 and left 8 give done 34, and pct is 80, since 80.95 is truncated.
        int pct = total > 0 ? (int)(done * 100.0 / total) : 0;

        // skip.txt 才是中獎驗證退場；其餘依 skip_reasons.tsv 細分為「不中退場 / 投注異常」。
        int exited = 0, redesign = 0, anomaly = 0, unsupported = 0;
        var rowsSR = new List<string[]>(); // name \t reason [\t wayId] [\t type]
        try
        {
          string skip = Path.Combine(root, "skip.txt");
          if (File.Exists(skip))
            foreach (string ln in File.ReadAllLines(skip))
            {
              string t = ln.Trim();
              if (t.Length == 0 || t.StartsWith("#")) continue;
              // With batchNames null, every non-blank, non-comment line is counted.
              if (batchNames != null && !batchNames.Contains(t)) continue; // 只算當批，不跨批累積
              exited++;
            }
        }
        catch { }
        try
        {
          string reasons = Path.Combine(root, "skip_reasons.tsv");
          if (File.Exists(reasons))
            foreach (string ln in File.ReadAllLines(reasons))
            {
              string[] p = ln.Split('\t');
              if (p.Length < 2) continue;
              if (batchNames != null && !batchNames.Contains(p[0])) continue; // 只算當批
              // The Contains checks cover the whole line, reason column included. REDESIGN wins
              // over the unsupported markers, and anything else counts as an anomaly.
              if (ln.Contains("REDESIGN")) redesign++;
              else if (ln.Contains("平台不支持") || ln.Contains("无法进行下注") || ln.Contains("不支持")) unsupported++;
              else anomaly++;
              rowsSR.Add(p);
            }
        }
        catch { }
        // Exits from skip.txt minus the classified reasons. Example: 10 exits with 3 REDESIGN, 1
        // anomaly and 2 unsupported leaves 4 verified. The result is clamped at 0.
        int verified = exited - redesign - anomaly - unsupported;
        if (verified < 0) verified = 0;

        // 佇列「批」計數:已完成用 DoneCount 增量、待跑用 BatchQueue.Count。
        if (_doneBaseline < 0) _doneBaseline = BatchQueue.DoneCount();
        int left_q = BatchQueue.Count();
        int doneSessionBefore = BatchQueue.DoneCount() - _doneBaseline;
        if (doneSessionBefore < 0) doneSessionBefore = 0;
        // totalSession:本輪任務總 = 「本輪已完成的 csv」+「進行中 1 個」+「佇列剩餘」
        int totalSession = doneSessionBefore + left_q + (total > 0 ? 1 : 0);

        var nextBatch = BatchQueue.Peek(); // 完成後佇列首個
        var sb = new StringBuilder();
        sb.Append("<!doctype html><html><head><meta charset='utf-8'><meta http-equiv='refresh' content='5'>");
        sb.Append("<title>自動測試進度</title><style>");
        sb.Append("body{font-family:-apple-system,'Segoe UI','Microsoft JhengHei',system-ui,sans-serif;background:#0a0e15;color:#e7edf5;margin:0;padding:30px 20px 64px;line-height:1.55;-webkit-font-smoothing:antialiased}");
        sb.Append(".card{background:#141a23;border:1px solid #232c39;border-radius:14px;padding:18px 22px;margin:0 auto 16px;max-width:940px;box-shadow:0 1px 2px rgba(0,0,0,.3),0 8px 28px rgba(0,0,0,.26)}");
        sb.Append("h1{font-size:17px;font-weight:700;margin:0 0 3px;letter-spacing:-.01em}");
        sb.Append("h2{font-size:12px;font-weight:600;color:#9aa6b6;margin:0 0 13px;letter-spacing:.02em;display:flex;align-items:center;gap:8px;flex-wrap:wrap}");
        sb.Append("h2:before{content:'';width:3px;height:13px;background:#3fb59a;border-radius:2px;flex:none}");
        sb.Append(".num{font-size:28px;font-weight:700;font-variant-numeric:tabular-nums;letter-spacing:-.02em;margin:3px 0}");
        sb.Append(".sub{color:#7f8b9c;font-size:12px;font-weight:400}");
        sb.Append(".bar{height:9px;border-radius:99px;background:#1b2430;overflow:hidden;display:flex;gap:2px;margin:12px 0 6px}");
        sb.Append(".bar i{display:block;height:100%;border-radius:99px}.g{background:#39b874}.y{background:#dfa23f}.r{background:#e05f54}");
        sb.Append(".tag{display:inline-block;padding:3px 10px;border-radius:99px;font-size:11.5px;font-weight:600;margin:6px 6px 0 0;border:1px solid transparent;white-space:nowrap}");
        sb.Append(".nw{white-space:nowrap}"); // 方案/彩系名不換行
        sb.Append(".tw{background:#123024;color:#6fd6a0;border-color:#1c4735}.tr{background:#2c2410;color:#e6bd6f;border-color:#4a3d1a}");
        sb.Append(".tb{background:#301719;color:#ec8b83;border-color:#4d2225}.tq{background:#1a2432;color:#93a3b7;border-color:#28394d}.tn{background:#161b22;color:#7c8794;border:1px solid #2a333f}");
        sb.Append("table{border-collapse:collapse;width:100%;font-size:12.5px;margin-top:2px}");
        sb.Append("th{text-align:left;font-size:10.5px;font-weight:600;letter-spacing:.05em;text-transform:uppercase;color:#7f8b9c;padding:8px 11px;border-bottom:1px solid #28323f;white-space:nowrap}");
        sb.Append("td{padding:9px 11px;border-bottom:1px solid #1e2732;vertical-align:top}tr:last-child td{border-bottom:0}tr:hover td{background:#171f2a}");
        sb.Append(".done{background:linear-gradient(180deg,#12281d,#101c16);border:1px solid #2b6b4a;color:#7bdca8;font-size:15px;font-weight:700;text-align:center;padding:22px;border-radius:14px;max-width:940px;margin:0 auto 16px;box-shadow:0 8px 28px rgba(0,0,0,.26)}");
        sb.Append("</style></head><body>");

        // 本輪佇列是否已全部完成(佇列空、當批無剩餘且自動導航閒置)
        bool allDone = (BatchQueue.Count() == 0 && total > 0 && left == 0 && !AutoPilotBusy);
        // The clock starts on the first call that has a non-zero total.
        if (!_startAt.HasValue && total > 0) _startAt = DateTime.Now;          // 第一次有批 = 開始計時
        // While batches are still queued, the finish time and emit flag are reset, so the next
        // completion stops the clock and emits again.
        if (BatchQueue.Count() > 0) { _doneAt = null; _roundDoneEmitted = false; } // 新一整輪才重置完成鐘/旗標
        // Only the first allDone call records the finish time, so later refreshes show a fixed
        // elapsed time.
        if (allDone && !_doneAt.HasValue) _doneAt = DateTime.Now;              // 踩到第一次 allDone 那刻 = 停止計時
        if (allDone)
        {
          // 本輪收尾：投注+開獎+驗證全完 → 落完成信號（對帳/生資料入口）。
          // EmitRoundDone 開頭 _roundDoneEmitted 防重，每輪只發一次。
          if (!_roundDoneEmitted) EmitRoundDone();
          // A structured LastResult, when present, replaces the plain summary with ok, mismatch
          // and pending counts.
          string li = ReconcileHooks.LastSummary ?? "";
          if (ReconcileHooks.LastResult != null)
            li = "client 每期自動對帳: 一致 " + ReconcileHooks.LastResult.OkCount + " · 不一致 " + ReconcileHooks.LastResult.MismatchCount
                 + (ReconcileHooks.LastResult.PendingCount > 0 ? " · 待開 " + ReconcileHooks.LastResult.PendingCount : "");
          sb.Append("<div class='card done'>🎉 全部批次已完成 — 投注+開獎完成, 對帳就緒<br>");
          sb.Append("<span class='sub' style='font-weight:400'>" + H(li) + "</span><br>");
          sb.Append("<span class='sub' style='font-weight:400'>最後批次 " + H((string.IsNullOrEmpty(CurrentBatch) ? "" : CurrentBatch))
                    + " · 完成時間 " + DateTime.Now.ToString("HH:mm:ss") + " · 總經過 " + ElapsedText()
                    + " · 已寫 round_done.json, 回 Cowork 打『對帳』做權威比對</span></div>");
        }
        string batchName = string.IsNullOrEmpty(CurrentBatch) ? "(手動載入)" : CurrentBatch;
        sb.Append("<div class='card'><h1>批次 " + H(batchName) + "</h1>");
        sb.Append("<div class='sub'>期號 " + H(expect ?? "") + " · 更新 " + DateTime.Now.ToString("HH:mm:ss") + " · 經過 " + ElapsedText() + " · 每5秒自動刷新</div>");
        sb.Append("<div class='num'>" + done + " / " + total + " <span class='sub'>方案已完成 (" + pct + "%)</span></div>");
        // 進度條分段：中獎驗證(綠) / 不中退場(黃) / 投注異常(紅)
        sb.Append("<div class='bar'>");
        // Only verified, REDESIGN and anomaly segments are drawn. Unsupported and still-running
        // schemes leave the rest of the bar empty.
        if (total > 0)
        {
          sb.Append("<i class='g' style='width:" + (verified * 100.0 / total).ToString("0.#") + "%'></i>");
          sb.Append("<i class='y' style='width:" + (redesign * 100.0 / total).ToString("0.#") + "%'></i>");
          sb.Append("<i class='r' style='width:" + (anomaly * 100.0 / total).ToString("0.#") + "%'></i>");
        }
        sb.Append("</div>");
        sb.Append("<span class='tag tw'>中獎驗證 " + verified + "</span><span class='tag tr'>不中退場 " + redesign + "</span>");
        sb.Append("<span class='tag tb'>投注異常 " + anomaly + "</span>");
        sb.Append("<span class='tag tn'>平台不支持 " + unsupported + "</span>");
        sb.Append("<span class='tag tq'>投注中 " + left + "</span></div>");

        // 這裡算「批」數(不是方案數)。
        // sessionCurrent:1 = total>0(正在跑目前任務)，0 = total=0(在切換批次或剛完成)
        int sessionCurrent = total > 0 ? 1 : 0;
        // The running batch is subtracted from the done count. With doneSessionBefore 2 and a
        // batch running, the card shows 已完成 1.
        int doneThisSession = doneSessionBefore - sessionCurrent;
        if (doneThisSession < 0) doneThisSession = 0;
        int queueLeft = left_q; // 待跑 = 佇列剩餘
        int sessionTotal = totalSession;
        sb.Append("<div class='card'><h2>批次佇列 已完成 " + doneThisSession + " · 進行中 " + sessionCurrent + " · 待跑 " + queueLeft + " 批");
        if (nextBatch != null)
        {
          bool gated = false;
          try
          {
            // gated marks a next batch whose lottery differs from the current one. If reading the
            // configuration throws, gated stays false.
            string betLot = Class11.configurationStatus_0.Lottery.Name;
            string bjv = Class11.configurationStatus_0.Lottery.Type.ToString();
            gated = !BatchQueue.MatchesLottery(nextBatch.Name, betLot, bjv);
          }
          catch { }
          sb.Append(gated
            ? " · 下一批 " + H(nextBatch.Name) + " <span style='color:#e0a94e'>⏸ 等待切換彩種(不會混跑)</span>"
            : " · 下一批 " + H(nextBatch.Name));
        }
        // 進度條: allDone → 100%; 否則用 本輪已完成 / 總任務 估
        double bPct = allDone ? 100.0 : (sessionTotal > 0 ? (doneSessionBefore * 100.0 / sessionTotal) : 0);
        sb.Append("</h2><div class='bar'><i class='g' style='width:" + bPct.ToString("0.#") + "%'></i></div></div>");

        // ── 流程事件日誌卡片（每個環節一行）
        var evs = EventsSnapshot();
        if (evs.Length > 0)
        {
          sb.Append("<div class='card'><h2>流程事件（每個環節留痕, 最新在上）</h2><table>");
          // Iterates from the end, so the newest event is shown first.
          for (int i = evs.Length - 1; i >= 0; i--)
          {
            string line = evs[i];
            // These offsets match the "HH:mm:ss" plus two-space prefix added in Event.
            string t = line.Substring(0, 8), m = line.Substring(10);
            sb.Append("<tr><td class='sub' style='white-space:nowrap'>" + H(t) + "</td><td>" + H(m) + "</td></tr>");
          }
          sb.Append("</table></div>");
        }

        // ── 未成功總表卡片（累積，跨批不清）
        var unsucc = new List<string[]>();
        try
        {
          string usp = Path.Combine(root, "未成功總表.tsv");
          if (File.Exists(usp))
          {
            var lines = File.ReadAllLines(usp, Encoding.UTF8);
            // Row 0 is the header. Rows with fewer than 5 tab-separated columns are ignored.
            for (int i = 1; i < lines.Length; i++) // 略過表頭
            {
              var c = lines[i].Split('\t');
              if (c.Length >= 5) unsucc.Add(c);
            }
          }
        }
        catch { }
        if (unsucc.Count > 0)
        {
          sb.Append("<div class='card'><h2>未成功總表 <span style='font-weight:400;color:#79839a;font-size:12px'>共 " + unsucc.Count + " 筆 · 跨批累積不清 · <span style='color:#e88b86'>client缺陷/產號失敗=要修</span> · 平台不支持=平台沒開(不用修) · <span style='color:#e9bd77'>REDESIGN=加注數重做</span> · 低概率=開獎控制(3期即退)</span></h2>");
          sb.Append("<table><tr><th>彩系</th><th>方案</th><th>類型</th><th>說明</th><th>時間</th></tr>");
          for (int i = unsucc.Count - 1; i >= 0; i--) // 最新在上
          {
            var c = unsucc[i];
            string ty = c[2];
            // Types mentioning client or 產號 get the red tag, REDESIGN gets yellow, and all others
            // get grey.
            string tcls = (ty.Contains("client") || ty.Contains("產號")) ? "tb" : (ty.Contains("REDESIGN") ? "tr" : "tq");
            sb.Append("<tr><td class='sub nw'>" + H(c[0]) + "</td><td class='nw'>" + H(c[1]) + "</td><td><span class='tag " + tcls + "'>" + H(ty) + "</span></td><td class='sub'>" + H(c[3]) + "</td><td class='sub' style='white-space:nowrap'>" + H(c[4]) + "</td></tr>");
          }
          sb.Append("</table></div>");
        }

        sb.Append("</body></html>");

        string outPath = Path.Combine(root, "progress.html");
        // Holding gate keeps concurrent Write calls from writing the file at the same moment.
        lock (gate)
        {
          File.WriteAllText(outPath, sb.ToString(), Encoding.UTF8);
        }
        if (!launched)
        {
          try
          {
            // 由環境變數 AUTOBET_PROGRESS_OPEN 控制是否自動開進度視窗(預設啟用=0則關閉)。
            // 關閉後 launched 設為 true 停止重試,client 只寫檔不開瀏覽器。
            string open = Environment.GetEnvironmentVariable("AUTOBET_PROGRESS_OPEN");
            // When the variable is "0" the page is not opened, but launched is still set, so no
            // further attempts are made.
            if (open != "0") Process.Start(outPath);
            launched = true;
          }
          catch
          {
            launchTries++;
            // After three failed attempts to open the page, Write stops trying and only writes the
            // file.
            if (launchTries >= 3) launched = true;
          }
        }
      }
      catch { }
    }
    private static string H(string s)
    {
      // Escapes &, < and >. The & replacement runs first so the entities added afterwards are not
      // escaped again. Null or empty input yields "".
      return string.IsNullOrEmpty(s) ? "" : s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
    }
  }
}

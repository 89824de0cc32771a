// Stand-in for the DD betting platform that can't be had here. Implements the "DD platform API" of the lead's
// contract: captcha, login (with the security question when the login IP differs from the account's last IP),
// bearer sessions with refresh, balance, lotteries that open/close on the clock and draw at each close, bet types
// with prizes, bets that debit the balance and settle at the draw, and bet records (DataTables paging).
// Data: platform.json (Key, Accounts, Lotteries, BetTypes per kind); state stays in memory.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
	public class Account
	{
		public string LoginId, Password, LastIP, Question, Answer;
		public double Balance;
	}
	public class Lottery
	{
		public int Id, IntervalSeconds;
		public string Name, Kind;
	}
	public class BetType
	{
		public int BetTypeCode;
		public string BetTypeName;
		public double Prize;                 // what BetTypes reports
		[JsonIgnore] public double? Pay;     // paid per winning 2-yuan bet; defaults to Prize
		[JsonIgnore] public string Rule;     // DWD (定位胆; Len 1 = position Start only), ZX (直选 over positions Start..Start+Len-1), RX (任选 Len 中 Len), S3 (三同号单选)
		[JsonIgnore] public int Start, Len;
	}
	public class PlatformData
	{
		public string Key = "";
		public List<Account> Accounts;
		public List<Lottery> Lotteries;
		public Dictionary<string, List<JObject>> BetTypes;
	}
	class Session { public string LoginId; public DateTime Expires; public bool Pending; }
	class Bet
	{
		public long ID; public string SerialNumber, LoginId, Issue, Number, State = "Pending";
		public int GameId, Count, Multiple; public double Unit, Cost, Prize; public DateTime CreateUtc;
		public BetType Type;
	}

	public class Platform
	{
		static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		const int SessionMinutes = 30;
		readonly object gate = new object();
		readonly Random rnd = new Random();
		readonly PlatformData data;
		readonly Dictionary<string, List<BetType>> betTypes = new Dictionary<string, List<BetType>>();
		readonly Dictionary<string, string> captchas = new Dictionary<string, string>();
		readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
		readonly Dictionary<int, SortedDictionary<string, string>> draws = new Dictionary<int, SortedDictionary<string, string>>();
		readonly List<Bet> bets = new List<Bet>();
		long lastBetId;

		public Platform(string dataFile)
		{
			data = JsonConvert.DeserializeObject<PlatformData>(File.ReadAllText(dataFile, Encoding.UTF8));
			foreach (var kv in data.BetTypes)
				betTypes[kv.Key] = kv.Value.Select(j => new BetType
				{
					BetTypeCode = (int)j["BetTypeCode"], BetTypeName = (string)j["BetTypeName"], Prize = (double)j["Prize"],
					Pay = (double?)j["Pay"], Rule = (string)j["Rule"] ?? "", Start = (int?)j["Start"] ?? 0, Len = (int?)j["Len"] ?? 0
				}).ToList();
			foreach (var lot in data.Lotteries)
			{
				if (86400 % lot.IntervalSeconds != 0) throw new Exception("IntervalSeconds must divide a day: " + lot.Name);
				draws[lot.Id] = new SortedDictionary<string, string>(StringComparer.Ordinal);
				// history before the start, so OldIssues has numbers at once
				DateTime start = IssueStart(lot, DateTime.Now);
				for (int i = 300; i >= 1; i--) draws[lot.Id][Serial(lot, start.AddSeconds(-i * lot.IntervalSeconds))] = DrawNumbers(lot.Kind);
			}
			new Thread(DrawLoop) { IsBackground = true }.Start();
		}

		// ---- issues and draws ----
		static DateTime IssueStart(Lottery lot, DateTime t)
		{
			double s = Math.Floor((t - t.Date).TotalSeconds / lot.IntervalSeconds) * lot.IntervalSeconds;
			return t.Date.AddSeconds(s);
		}
		static int Sequence(Lottery lot, DateTime start) { return (int)((start - start.Date).TotalSeconds / lot.IntervalSeconds) + 1; }
		static string Serial(Lottery lot, DateTime start) { return start.ToString("yyyyMMdd") + "-" + Sequence(lot, start).ToString("D4"); }
		static long Ms(DateTime local) { return (long)(local.ToUniversalTime() - Epoch).TotalMilliseconds; }

		string DrawNumbers(string kind)
		{
			lock (rnd)
			{
				switch (kind)
				{
					case "SSC": return string.Join(",", Enumerable.Range(0, 5).Select(i => rnd.Next(10).ToString()));
					case "3D": return string.Join(",", Enumerable.Range(0, 3).Select(i => rnd.Next(10).ToString()));
					case "K3": return string.Join(",", Enumerable.Range(0, 3).Select(i => (rnd.Next(6) + 1).ToString()));
					case "11X5": return string.Join(",", Enumerable.Range(1, 11).OrderBy(i => rnd.Next()).Take(5).Select(i => i.ToString("D2")));
					case "PK10": return string.Join(",", Enumerable.Range(1, 10).OrderBy(i => rnd.Next()).Select(i => i.ToString("D2")));
					case "PK6": return string.Join(",", Enumerable.Range(1, 6).OrderBy(i => rnd.Next()).Select(i => i.ToString("D2")));
				}
				throw new Exception("unknown lottery kind " + kind);
			}
		}

		void DrawLoop()
		{
			while (true)
			{
				Thread.Sleep(500);
				lock (gate)
				{
					foreach (var lot in data.Lotteries)
					{
						// every issue that has closed since the last draw gets its numbers, then its bets are settled
						string last = draws[lot.Id].Keys.Last();
						DateTime t = IssueStart(lot, DateTime.Now).AddSeconds(-lot.IntervalSeconds);
						var due = new List<string>();
						for (; string.CompareOrdinal(Serial(lot, t), last) > 0; t = t.AddSeconds(-lot.IntervalSeconds)) due.Insert(0, Serial(lot, t));
						foreach (string issue in due)
						{
							draws[lot.Id][issue] = DrawNumbers(lot.Kind);
							Console.WriteLine("draw " + lot.Name + " " + issue + " " + draws[lot.Id][issue]);
							foreach (var b in bets.Where(b => b.GameId == lot.Id && b.Issue == issue && b.State == "Pending")) Settle(b, lot, draws[lot.Id][issue]);
						}
					}
				}
			}
		}

		// ---- number rules ----
		static bool TwoDigit(string kind) { return kind == "11X5" || kind == "PK10" || kind == "PK6"; }
		static List<string> Picks(string field, string kind)
		{
			field = field.Trim();
			if (field.Contains(" ")) return field.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			int w = TwoDigit(kind) ? 2 : 1;
			var rtn = new List<string>();
			for (int i = 0; i + w <= field.Length; i += w) rtn.Add(field.Substring(i, w));
			return rtn;
		}
		static List<List<string>> Fields(string number, string kind)
		{
			return (number ?? "").Split(',').Select(f => Picks(f, kind)).ToList();
		}
		/// <summary>The bet count the number stands for, or -1 when the bet type has no rule here.</summary>
		static int CountOf(BetType t, string number, string kind)
		{
			var f = Fields(number, kind);
			switch (t.Rule)
			{
				case "DWD": return f.Sum(p => p.Count);   // either form: every pick is one bet
				case "ZX":
					if (f.Count != t.Len) return 0;
					int n = 1;
					foreach (var p in f) n *= p.Count;
					if (TwoDigit(kind)) n = Combos(f, 0, new HashSet<string>());   // a number can't stand twice
					return n;
				case "RX": return Choose(f.SelectMany(p => p).Distinct().Count(), t.Len);
				case "S3": return number.Split(',').Count(s => s.Length == 3 && s[0] == s[1] && s[1] == s[2]);
			}
			return -1;
		}
		static int Choose(int n, int k)
		{
			if (k < 0 || k > n) return 0;
			long c = 1;
			for (int i = 1; i <= k; i++) c = c * (n - k + i) / i;
			return (int)c;
		}
		static int Combos(List<List<string>> f, int i, HashSet<string> used)
		{
			if (i == f.Count) return 1;
			int n = 0;
			foreach (string p in f[i].Where(p => !used.Contains(p)))
			{
				used.Add(p); n += Combos(f, i + 1, used); used.Remove(p);
			}
			return n;
		}
		static int WinningCount(BetType t, string number, string kind, string drawn)
		{
			var d = drawn.Split(',');
			var f = Fields(number, kind);
			switch (t.Rule)
			{
				case "DWD":
					if (t.Len == 1) return f.SelectMany(p => p).Count(p => t.Start < d.Length && p == d[t.Start]);   // "1,3" or ",13,,," for one position
					return Enumerable.Range(0, Math.Min(f.Count, d.Length)).Count(i => f[i].Contains(d[i]));
				case "ZX": return Enumerable.Range(0, t.Len).All(i => t.Start + i < d.Length && f[i].Contains(d[t.Start + i])) ? 1 : 0;
				case "RX": return Choose(f.SelectMany(p => p).Distinct().Count(d.Contains), t.Len);
				case "S3": return number.Split(',').Contains(string.Join("", d)) ? 1 : 0;
			}
			return 0;
		}
		void Settle(Bet b, Lottery lot, string drawn)
		{
			int win = WinningCount(b.Type, b.Number, lot.Kind, drawn);
			b.State = win > 0 ? "Win" : "NoPrize";
			b.Prize = Math.Round((b.Type.Pay ?? b.Type.Prize) * b.Unit * b.Multiple * win, 4);
			if (win > 0) data.Accounts.First(a => a.LoginId == b.LoginId).Balance += b.Prize;
		}

		// ---- requests ----
		public void Handle(Req r)
		{
			string p = r.Path;
			string[] seg = p.Split('/');
			if (r.Method == "GET" && p == "") { r.Text("<html><body>DD</body></html>", 200, "text/html; charset=utf-8"); return; }
			if (r.Method == "GET" && seg.Length == 2 && seg[0] == "lottery") { r.Text("<html><body>lottery " + seg[1] + "</body></html>", 200, "text/html; charset=utf-8"); return; }
			if (r.Method == "GET" && p == "api/Captcha/Graphics") { Captcha(r); return; }
			if (r.Method == "POST" && p == "api/Member/Login") { Login(r); return; }
			if (r.Method == "POST" && p == "api/Member/Auth") { Auth(r); return; }
			if (r.Method == "POST" && seg.Length == 4 && seg[0] == "api" && seg[1] == "Lottery" && seg[3] == "IssueInfo") { IssueInfo(r, seg[2]); return; }
			Session s = SessionOf(r, false);
			if (s == null && p.StartsWith("api/")) { r.Json(new { title = "Unauthorized", status = 401 }, 401); return; }
			if (r.Method == "POST" && p == "api/Member/RefreshToken") { Refresh(r); return; }
			if (r.Method == "POST" && p == "api/Member/Logout") { lock (gate) sessions.Remove(Token(r)); r.Json(new { Success = true }); return; }
			if (r.Method == "GET" && p == "api/Member/Info") { lock (gate) r.Json(new { LoginId = s.LoginId, Balance = AccountOf(s).Balance }); return; }
			if (r.Method == "GET" && seg.Length == 4 && seg[1] == "Lottery" && seg[3] == "BetTypes") { BetTypes(r, seg[2]); return; }
			if (r.Method == "POST" && p == "api/Bet/Records") { Records(r, s); return; }
			if (r.Method == "POST" && seg.Length == 3 && seg[1] == "Bet") { PlaceBets(r, s, seg[2]); return; }
			r.Json(new { title = "Not Found", status = 404 }, 404);
		}

		static string Token(Req r)
		{
			string h = r.Header("Authorization");
			return h.StartsWith("Bearer ") ? h.Substring(7).Trim() : "";
		}
		Session SessionOf(Req r, bool pending)
		{
			return SessionOf(Token(r), pending);
		}
		Session SessionOf(string token, bool pending)
		{
			lock (gate)
			{
				Session s;
				if (token == null || !sessions.TryGetValue(token, out s)) return null;
				if (s.Expires < DateTime.UtcNow) { sessions.Remove(token); return null; }
				return s.Pending == pending ? s : null;
			}
		}
		Account AccountOf(Session s) { return data.Accounts.First(a => a.LoginId == s.LoginId); }
		string NewSession(string loginId, bool pending)
		{
			string token = Guid.NewGuid().ToString("N");
			lock (gate) sessions[token] = new Session { LoginId = loginId, Pending = pending, Expires = DateTime.UtcNow.AddMinutes(pending ? 5 : SessionMinutes) };
			return token;
		}
		static void Invalid(Req r, string field, string message)
		{
			r.Json(new
			{
				type = "https://tools.ietf.org/html/rfc7231#section-6.5.1", title = "One or more validation errors occurred.", status = 400,
				traceId = Guid.NewGuid().ToString("N"), errors = new Dictionary<string, string[]> { { field, new[] { message } } }
			}, 400);
		}

		void Captcha(Req r)
		{
			string code, id = Guid.NewGuid().ToString("N");
			lock (rnd) code = rnd.Next(10000).ToString("D4");
			lock (gate) captchas[id] = code;
			Console.WriteLine("captcha " + id + " " + code);   // for scripted runs, which can't read the picture
			lock (Program.Drawing)
			using (var bmp = new Bitmap(100, 36))
			using (var g = Graphics.FromImage(bmp))
			using (var font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold, GraphicsUnit.Pixel))
			using (var ms = new MemoryStream())
			{
				g.Clear(Color.White);
				lock (rnd)
				{
					for (int i = 0; i < 6; i++)
						g.DrawLine(Pens.LightGray, rnd.Next(100), rnd.Next(36), rnd.Next(100), rnd.Next(36));
					for (int i = 0; i < 4; i++)
						g.DrawString(code[i].ToString(), font, Brushes.DarkBlue, 8 + i * 22, 4 + rnd.Next(6));
				}
				bmp.Save(ms, ImageFormat.Png);
				r.Json(new { ImageBase64Str = Convert.ToBase64String(ms.ToArray()), Data = id });
			}
		}

		static string Md5Hex(string s)
		{
			using (var md5 = MD5.Create())
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
		}

		void Login(Req r)
		{
			var o = JObject.Parse(r.Body);
			string id = (string)o["GraphicsCaptcha"]?["Data"] ?? "", typed = (string)o["GraphicsCaptcha"]?["Code"] ?? "", code;
			lock (gate)
			{
				if (!captchas.TryGetValue(id, out code)) code = null;
				captchas.Remove(id);   // single use, right or wrong
			}
			if (code == null || code != typed.Trim()) { Invalid(r, "GraphicsCaptcha", "验证码错误"); return; }
			var acct = data.Accounts.FirstOrDefault(a => a.LoginId == (string)o["LoginId"]);
			if (acct == null || Md5Hex(acct.Password + data.Key) != ((string)o["Password"] ?? "").ToLowerInvariant())
			{
				Invalid(r, "Password", "账号或密码错误");
				return;
			}
			string ip = r.ClientIP;
			var diff = new { IsDifferent = acct.LastIP != ip, Date = DateTime.Now, IP = acct.LastIP, CurrentIP = ip };
			if (diff.IsDifferent)
			{
				r.Json(new
				{
					Result = 2, DifferentIP = diff, AuthToken = NewSession(acct.LoginId, true),
					AuthQuestions = new[] { new { AuthQuestion = 1, AuthAnswer = (string)null, AuthQuestionStr = acct.Question } }
				});
				return;
			}
			r.Json(new { Result = 1, DifferentIP = diff, AuthQuestions = new object[0], AuthToken = NewSession(acct.LoginId, false) });
		}

		void Auth(Req r)
		{
			var o = JObject.Parse(r.Body);
			string pending = (string)o["AuthToken"];
			Session s = SessionOf(pending, true);
			if (s == null) { r.Json(new { title = "Unauthorized", status = 401 }, 401); return; }
			var acct = AccountOf(s);
			var answer = (o["Answers"] as JArray)?.FirstOrDefault(a => (int?)a["AuthQuestion"] == 1);
			if (answer == null || ((string)answer["AuthAnswer"] ?? "").Trim() != acct.Answer) { Invalid(r, "AuthAnswer", "安全问题答案错误"); return; }
			lock (gate) { sessions.Remove(pending); acct.LastIP = r.ClientIP; }
			r.Json(new { Result = 1, DifferentIP = new { IsDifferent = false, Date = DateTime.Now, IP = acct.LastIP, CurrentIP = r.ClientIP }, AuthQuestions = new object[0], AuthToken = NewSession(acct.LoginId, false) });
		}

		void Refresh(Req r)
		{
			string old = Token(r);
			Session s = SessionOf(old, false);
			string token = NewSession(s.LoginId, false);
			lock (gate)
			{
				DateTime grace = DateTime.UtcNow.AddSeconds(60);
				if (s.Expires > grace) s.Expires = grace;
			}
			r.Json(new { AuthToken = token });
		}

		Lottery LotteryOf(string gameId) { return data.Lotteries.FirstOrDefault(l => l.Id.ToString() == gameId); }

		void IssueInfo(Req r, string gameId)
		{
			var lot = LotteryOf(gameId);
			if (lot == null) { r.Json(new { title = "Not Found", status = 404 }, 404); return; }
			int n = 20;
			if (!string.IsNullOrEmpty(r.Body)) n = (int?)JObject.Parse(r.Body)["OldIssueLength"] ?? 20;
			DateTime now = DateTime.Now, start = IssueStart(lot, now), close = start.AddSeconds(lot.IntervalSeconds);
			List<object> old;
			lock (gate)
				old = draws[lot.Id].Reverse().Take(n).Select(kv => (object)new
				{
					SerialNumber = kv.Key, WinningNumber = kv.Value, OriginalWinningNumber = kv.Value,
					SequenceNumber = kv.Key.Substring(9), Date = DateTime.ParseExact(kv.Key.Substring(0, 8), "yyyyMMdd", null).ToString("yyyy-MM-dd")
				}).ToList();
			r.Json(new
			{
				DateTimeNow = Ms(now),
				CurrentIssue = new
				{
					SerialNumber = Serial(lot, start), SequenceNumber = Sequence(lot, start).ToString("D4"), Date = start.ToString("yyyy-MM-dd"),
					StartTimeStamp = Ms(start), CloseTimeStamp = Ms(close), DrawTimeStamp = Ms(close), State = 1
				},
				OldIssues = old
			});
		}

		void BetTypes(Req r, string gameId)
		{
			var lot = LotteryOf(gameId);
			if (lot == null) { r.Json(new { title = "Not Found", status = 404 }, 404); return; }
			r.Json(betTypes[lot.Kind]);
		}

		void PlaceBets(Req r, Session s, string gameId)
		{
			var lot = LotteryOf(gameId);
			if (lot == null) { r.Json(new { Success = false, Message = "彩种不存在" }); return; }
			var o = JObject.Parse(r.Body);
			string issue = (string)o["IssueSerialNumber"] ?? "";
			var items = (o["Bets"] as JArray) ?? new JArray();
			lock (gate)
			{
				string current = Serial(lot, IssueStart(lot, DateTime.Now));
				if (string.CompareOrdinal(issue, current) < 0) { r.Json(new { Success = false, Message = issue + "期奖期已截止" }); return; }
				if (issue != current) { r.Json(new { Success = false, Message = issue + "期奖期未开放" }); return; }
				if (items.Count == 0) { r.Json(new { Success = false, Message = "没有投注内容" }); return; }
				var placed = new List<Bet>();
				foreach (var j in items)
				{
					var t = betTypes[lot.Kind].FirstOrDefault(x => x.BetTypeCode == ((int?)j["BetTypeCode"] ?? -1));
					if (t == null) { r.Json(new { Success = false, Message = "玩法不存在" }); return; }
					var b = new Bet
					{
						GameId = lot.Id, LoginId = s.LoginId, Issue = issue, Type = t, Number = (string)j["Number"] ?? "",
						Count = (int?)j["Count"] ?? 0, Multiple = (int?)j["Multiple"] ?? 0, Unit = (double?)j["Unit"] ?? 0, Cost = (double?)j["Cost"] ?? 0
					};
					int count = CountOf(t, b.Number, lot.Kind);
					if (b.Count <= 0 || b.Multiple <= 0 || b.Unit <= 0 || (count >= 0 && count != b.Count)) { r.Json(new { Success = false, Message = t.BetTypeName + "注数错误" }); return; }
					if (Math.Abs(2 * b.Unit * b.Count * b.Multiple - b.Cost) > 0.0001) { r.Json(new { Success = false, Message = "投注金额错误" }); return; }
					placed.Add(b);
				}
				var acct = AccountOf(s);
				double total = placed.Sum(b => b.Cost);
				if (total > acct.Balance + 0.00001) { r.Json(new { Success = false, Message = "余额不足" }); return; }
				acct.Balance = Math.Round(acct.Balance - total, 4);
				foreach (var b in placed)
				{
					b.ID = ++lastBetId;
					b.CreateUtc = DateTime.UtcNow;
					b.SerialNumber = "B" + DateTime.Now.ToString("yyyyMMddHHmmss") + b.ID.ToString("D6");
					bets.Add(b);
				}
				r.Json(new { Success = true, Message = "投注成功", Balance = acct.Balance });
			}
		}

		static readonly Dictionary<string, string> StateStr = new Dictionary<string, string> { { "Win", "中奖" }, { "NoPrize", "未中奖" }, { "Pending", "未开奖" } };
		static string UnitStr(double u) { return u >= 1 ? "元" : u >= 0.1 ? "角" : u >= 0.01 ? "分" : "厘"; }

		void Records(Req r, Session s)
		{
			var o = JObject.Parse(r.Body);
			int start = (int?)o["start"] ?? 0, length = (int?)o["length"] ?? 10;
			DateTime begin, end;
			if (!DateTime.TryParse((string)o["BeginDT"], CultureInfo.InvariantCulture, DateTimeStyles.None, out begin)) begin = DateTime.MinValue;
			if (!DateTime.TryParse((string)o["EndDT"], CultureInfo.InvariantCulture, DateTimeStyles.None, out end)) end = DateTime.MaxValue;
			lock (gate)
			{
				var mine = bets.Where(b => b.LoginId == s.LoginId).ToList();
				var hits = mine.Where(b => b.CreateUtc.ToLocalTime() >= begin && b.CreateUtc.ToLocalTime() < end).OrderByDescending(b => b.ID).ToList();
				// In DataTables server-side paging, the server echoes the request's draw counter
				// and applies the request's search and order parameters. This stub instead takes
				// draw from pageIndex (1 when absent) and ignores any search or order. It always
				// lists the newest bet first, filtered only by BeginDT and EndDT.
				r.Json(new
				{
					draw = (int?)o["pageIndex"] ?? 1, recordsTotal = mine.Count, recordsFiltered = hits.Count,
					data = hits.Skip(start).Take(length).Select(b => new
					{
						b.ID, b.SerialNumber, IssueSerialNumber = b.Issue, LotteryGameId = b.GameId, LotteryName = LotteryOf(b.GameId.ToString()).Name,
						b.Type.BetTypeCode, b.Type.BetTypeName, b.Number, b.Cost, b.Prize,
						EarnedAmount = b.State == "Pending" ? 0 : Math.Round(b.Prize - b.Cost, 4), RealEarn = b.State == "Pending" ? 0 : Math.Round(b.Prize - b.Cost, 4),
						ReturnAmount = 0.0, PlatformServiceFee = 0.0, AwardServiceFee = 0.0, AgentServiceFee = 0.0,
						b.State, StateStr = StateStr[b.State], CreateTime = b.CreateUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
						UnitStr = UnitStr(b.Unit), b.Count, b.Multiple
					})
				});
			}
		}
	}
}

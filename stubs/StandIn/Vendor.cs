// Stand-in for the vendor (settings / cloud) server that can't be had here. vbase = http://127.0.0.1:<vendor port>/
// It is what Class11.string_3648 points at when INTELLIGENTPLANNING_VENDOR_URL is set; Class21 follows the contract below.
//
// Contract (all replies UTF-8 and carry a Date header; JSON bodies are sent and read with default Newtonsoft names):
//   GET  api/Synchronize/{app}            -> 200 text "OK"                                   (the start-up probe)
//   GET  api/Data/{name}                  -> name containing "PTLine": the line table, text, Encrypt(plain, "YOUR_PT_KEY")
//                                            (DES-CBC-PKCS7, key = IV = first 8 UTF-8 bytes of the key padded with '0',
//                                            Base64); plain = blocks "<ID> <Name>\r\n<url>\r\n..." split by a blank line.
//                                            name "Configuration": the app configuration JSON. Other names: 404.
//   GET  GG/{...}/{file}                  -> image/png, an advert picture named {file} (ImageLinkDic keys)
//   GET  api/Cloud/People                 -> text "<n>": users who reported a login in the last 30 min + a random
//                                            figure in [PeopleMin, PeopleMax] of cloud.json (the "people" count)
//   POST api/Cloud/Login                  {"PTName":"示例平台18","LotteryID":"TXFFC","UserID":"u1"} -> {"Success":true}
//                                            (one platform login; counted per platform and per platform+lottery)
//   GET  api/Cloud/PTLoginCount           -> {"<PTName>":<logins>,...}
//   GET  api/Cloud/LotteryLoginCount?pt=<PTName> -> {"<LotteryID>":<logins>,...}
//   GET  api/Cloud/CJEncrypt?user=<creator id>     -> text "id1,id2" (users allowed to see that creator's encrypted plans)
//   GET  api/Cloud/FollowUserList?user=<sender id> -> text "id1,id2" (users allowed to download that sender's schemes)
//   POST api/Cloud/SchemeDelete           {"UserID":"u1"} -> {"Success":true}   (drops the uploads not yet committed)
//   POST api/Cloud/SchemeUpload           {"UserID","Group","Name","CHType","Play","Value"} -> {"Success":true}
//                                            (Group "BTFN" = a 倍投 scheme, any other group = a 方案 of that lottery group)
//   POST api/Cloud/SchemeCommit           {"UserID","GKCount","GJCount"} -> {"Success":bool,"Message":".."}
//                                            (the counts must match the uploads; then they replace the shared set)
//   GET  api/Cloud/SchemeCount?user=<sender>&follower=<id> -> {"Success":bool,"Message":"..","GKCount":n,"GJCount":n}
//   GET  api/Cloud/Scheme?user=<sender>&follower=<id>&group=<Group|BTFN>&index=<i>
//                                         -> {"Success":bool,"Message":"..","Xml":"<Scheme><Item><FNName>..</FNName><Value>..</Value></Item></Scheme>"}
//                                            (follower must be on the sender's FollowUserList; GK index counts the non-BTFN
//                                            uploads in order, and their Group must equal group)
//   POST api/Cloud/BetsSend               {"UserID":sender,"LotteryID","Expect","Plans":["<plan text>",...]}
//                                         -> {"Success":true,"Count":<plans held for that expect>}
//   POST api/Cloud/BetsResult             {"UserID","LotteryID","Expect","Count":n,"IsBetsYes":bool} -> {"Success":true}
//   GET  api/Cloud/BetsIndex?user=<sender>&lottery=<id>&expect=<e>
//                                         -> {"Success":bool,"Message":"..","Count":n,"Done":bool} (Done = BetsResult came)
//   POST api/Cloud/BetsFetch              {"UserID":sender,"LotteryID","Expect","Indexes":[i,...]}
//                                         -> {"Success":bool,"Message":"..","Plans":[{"Index":i,"Value":"<plan text>"},...]}
//   POST api/Cloud/FNPH                   an FNPH object (ranking entry) -> {"Success":true} (latest per AppName;PTName;UserID;PTID;LotteryID)
// Data: lines.txt ("{PLATFORM}" = the platform stand-in's address), configuration.json, cloud.json (PeopleMin/Max,
// FollowUsers and CJEncrypt per user id). State stays in memory.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
	public class CloudData
	{
		public int PeopleMin, PeopleMax;
		public Dictionary<string, string> FollowUsers = new Dictionary<string, string>();
		public Dictionary<string, string> CJEncrypt = new Dictionary<string, string>();
	}

	public class Vendor
	{
		const string PtKey = "YOUR_PT_KEY";
		readonly object gate = new object();
		readonly Random rnd = new Random();
		readonly string dataDir, platformUrl;
		readonly CloudData cloud;
		readonly Dictionary<string, DateTime> lastLogin = new Dictionary<string, DateTime>();
		readonly Dictionary<string, int> ptLogins = new Dictionary<string, int>();
		readonly Dictionary<string, Dictionary<string, int>> lotteryLogins = new Dictionary<string, Dictionary<string, int>>();
		readonly Dictionary<string, List<JObject>> pendingSchemes = new Dictionary<string, List<JObject>>();
		readonly Dictionary<string, List<JObject>> sharedSchemes = new Dictionary<string, List<JObject>>();
		readonly Dictionary<string, List<string>> sentPlans = new Dictionary<string, List<string>>();
		readonly Dictionary<string, bool> sentDone = new Dictionary<string, bool>();
		readonly Dictionary<string, JObject> rankings = new Dictionary<string, JObject>();

		public Vendor(string dataDir, string platformUrl)
		{
			this.dataDir = dataDir;
			this.platformUrl = platformUrl;
			cloud = JsonConvert.DeserializeObject<CloudData>(File.ReadAllText(Path.Combine(dataDir, "cloud.json"), Encoding.UTF8));
		}

		/// <summary>DES-CBC-PKCS7 as in the contract (Class1.Encrypt).</summary>
		public static string Encrypt(string text, string key)
		{
			byte[] k = Encoding.UTF8.GetBytes(key.PadRight(8, '0')).Take(8).ToArray();
			using (var des = new DESCryptoServiceProvider { Key = k, IV = k, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
			using (var enc = des.CreateEncryptor())
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		static string Text(Req r, string name) { return r.Query(name); }
		static string Csv(Dictionary<string, string> d, string user) { string v; return d.TryGetValue(user ?? "", out v) ? v : ""; }
		bool Follows(string sender, string follower)
		{
			return Csv(cloud.FollowUsers, sender).Split(',').Select(x => x.Trim()).Contains(follower ?? "");
		}

		public void Handle(Req r)
		{
			string p = r.Path;
			string[] seg = p.Split('/');
			if (r.Method == "GET" && seg.Length == 3 && seg[0] == "api" && seg[1] == "Synchronize") { r.Text("OK"); return; }
			if (r.Method == "GET" && seg.Length == 3 && seg[0] == "api" && seg[1] == "Data") { Data(r, seg[2]); return; }
			if (r.Method == "GET" && seg.Length >= 2 && seg[0] == "GG") { Image(r, seg[seg.Length - 1]); return; }
			if (seg.Length != 3 || seg[0] != "api" || seg[1] != "Cloud") { r.Text("Not Found", 404); return; }
			JObject o = r.Method == "POST" ? JObject.Parse(string.IsNullOrEmpty(r.Body) ? "{}" : r.Body) : null;
			lock (gate)
			{
				switch (r.Method + " " + seg[2])
				{
					case "GET People":
						int active = lastLogin.Values.Count(t => t > DateTime.UtcNow.AddMinutes(-30));
						r.Text((active + rnd.Next(cloud.PeopleMin, cloud.PeopleMax + 1)).ToString());
						return;
					case "POST Login":
						string pt = (string)o["PTName"] ?? "", lottery = (string)o["LotteryID"] ?? "";
						lastLogin[pt + ";" + (string)o["UserID"]] = DateTime.UtcNow;
						ptLogins[pt] = (ptLogins.ContainsKey(pt) ? ptLogins[pt] : 0) + 1;
						if (!lotteryLogins.ContainsKey(pt)) lotteryLogins[pt] = new Dictionary<string, int>();
						if (lottery != "") lotteryLogins[pt][lottery] = (lotteryLogins[pt].ContainsKey(lottery) ? lotteryLogins[pt][lottery] : 0) + 1;
						r.Json(new { Success = true });
						return;
					case "GET PTLoginCount": r.Json(ptLogins); return;
					case "GET LotteryLoginCount":
						r.Json(lotteryLogins.ContainsKey(Text(r, "pt")) ? lotteryLogins[Text(r, "pt")] : new Dictionary<string, int>());
						return;
					case "GET CJEncrypt": r.Text(Csv(cloud.CJEncrypt, Text(r, "user"))); return;
					case "GET FollowUserList": r.Text(Csv(cloud.FollowUsers, Text(r, "user"))); return;
					case "POST SchemeDelete": pendingSchemes[(string)o["UserID"] ?? ""] = new List<JObject>(); r.Json(new { Success = true }); return;
					case "POST SchemeUpload":
						string uid = (string)o["UserID"] ?? "";
						if (!pendingSchemes.ContainsKey(uid)) pendingSchemes[uid] = new List<JObject>();
						pendingSchemes[uid].Add(o);
						r.Json(new { Success = true });
						return;
					case "POST SchemeCommit": SchemeCommit(r, o); return;
					case "GET SchemeCount": SchemeCount(r); return;
					case "GET Scheme": Scheme(r); return;
					case "POST BetsSend":
						string key = BetsKey((string)o["UserID"], (string)o["LotteryID"], (string)o["Expect"]);
						if (!sentPlans.ContainsKey(key)) sentPlans[key] = new List<string>();
						sentPlans[key].AddRange(((o["Plans"] as JArray) ?? new JArray()).Select(x => (string)x));
						r.Json(new { Success = true, Count = sentPlans[key].Count });
						return;
					case "POST BetsResult":
						sentDone[BetsKey((string)o["UserID"], (string)o["LotteryID"], (string)o["Expect"])] = true;
						r.Json(new { Success = true });
						return;
					case "GET BetsIndex": BetsIndex(r); return;
					case "POST BetsFetch": BetsFetch(r, o); return;
					case "POST FNPH":
						rankings[string.Join(";", new[] { "AppName", "PTName", "UserID", "PTID", "LotteryID" }.Select(f => (string)o[f]))] = o;
						r.Json(new { Success = true });
						return;
				}
			}
			r.Text("Not Found", 404);
		}

		void Data(Req r, string name)
		{
			if (name.Contains("PTLine"))
			{
				string plain = File.ReadAllText(Path.Combine(dataDir, "lines.txt"), Encoding.UTF8).Replace("\r\n", "\n").Replace("\n", "\r\n").Replace("{PLATFORM}", platformUrl);
				r.Text(Encrypt(plain, PtKey));
			}
			else if (name == "Configuration")
				r.Reply(200, "application/json; charset=utf-8", File.ReadAllBytes(Path.Combine(dataDir, "configuration.json")));
			else
				r.Text("Not Found", 404);
		}

		void Image(Req r, string file)
		{
			lock (Program.Drawing)
			using (var bmp = new Bitmap(240, 80))
			using (var g = Graphics.FromImage(bmp))
			using (var font = new Font(FontFamily.GenericSansSerif, 16, GraphicsUnit.Pixel))
			using (var ms = new MemoryStream())
			{
				g.Clear(Color.FromArgb(43, 58, 93));
				g.DrawString(Uri.UnescapeDataString(file), font, Brushes.White, 10, 28);
				bmp.Save(ms, ImageFormat.Png);
				r.Reply(200, "image/png", ms.ToArray());
			}
		}

		void SchemeCommit(Req r, JObject o)
		{
			string uid = (string)o["UserID"] ?? "";
			List<JObject> up;
			if (!pendingSchemes.TryGetValue(uid, out up)) up = new List<JObject>();
			int gj = up.Count(x => (string)x["Group"] == "BTFN"), gk = up.Count - gj;
			if (gk != ((int?)o["GKCount"] ?? -1) || gj != ((int?)o["GJCount"] ?? -1))
			{
				r.Json(new { Success = false, Message = "上传数量不一致" });
				return;
			}
			sharedSchemes[uid] = up;
			pendingSchemes.Remove(uid);
			r.Json(new { Success = true, Message = "" });
		}

		void SchemeCount(Req r)
		{
			string user = Text(r, "user");
			if (!Follows(user, Text(r, "follower"))) { r.Json(new { Success = false, Message = "您不在上级允许的清单中！", GKCount = 0, GJCount = 0 }); return; }
			List<JObject> list;
			if (!sharedSchemes.TryGetValue(user, out list) || list.Count == 0) { r.Json(new { Success = false, Message = "上级没有共享方案！", GKCount = 0, GJCount = 0 }); return; }
			int gj = list.Count(x => (string)x["Group"] == "BTFN");
			r.Json(new { Success = true, Message = "", GKCount = list.Count - gj, GJCount = gj });
		}

		void Scheme(Req r)
		{
			string user = Text(r, "user"), group = Text(r, "group");
			if (!Follows(user, Text(r, "follower"))) { r.Json(new { Success = false, Message = "您不在上级允许的清单中！", Xml = "" }); return; }
			int index;
			int.TryParse(Text(r, "index"), out index);
			List<JObject> list;
			if (!sharedSchemes.TryGetValue(user, out list)) list = new List<JObject>();
			var part = list.Where(x => ((string)x["Group"] == "BTFN") == (group == "BTFN")).ToList();
			if (index < 0 || index >= part.Count) { r.Json(new { Success = false, Message = "方案不存在", Xml = "" }); return; }
			if ((string)part[index]["Group"] != group) { r.Json(new { Success = false, Message = "方案彩种不一致", Xml = "" }); return; }
			var xml = new XElement("Scheme", new XElement("Item", new XElement("FNName", (string)part[index]["Name"]), new XElement("Value", (string)part[index]["Value"])));
			// The value's "\r" goes as "&#xD;", so that the window's XML read gives the uploaded text back as it was.
			var text = new StringWriter();
			using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.Entitize })) xml.Save(writer);
			r.Json(new { Success = true, Message = "", Xml = text.ToString() });
		}

		static string BetsKey(string user, string lottery, string expect) { return (user ?? "") + ";" + (lottery ?? "") + ";" + (expect ?? ""); }

		void BetsIndex(Req r)
		{
			string key = BetsKey(Text(r, "user"), Text(r, "lottery"), Text(r, "expect"));
			List<string> plans;
			if (!sentPlans.TryGetValue(key, out plans) || plans.Count == 0)
			{
				r.Json(new { Success = false, Message = Text(r, "expect") + "期上级还没有共享投注计划", Count = 0, Done = sentDone.ContainsKey(key) });
				return;
			}
			r.Json(new { Success = true, Message = "", Count = plans.Count, Done = sentDone.ContainsKey(key) });
		}

		void BetsFetch(Req r, JObject o)
		{
			List<string> plans;
			if (!sentPlans.TryGetValue(BetsKey((string)o["UserID"], (string)o["LotteryID"], (string)o["Expect"]), out plans)) plans = new List<string>();
			var idx = ((o["Indexes"] as JArray) ?? new JArray()).Select(x => (int)x).Where(i => i >= 0 && i < plans.Count).ToList();
			r.Json(new { Success = idx.Count > 0, Message = idx.Count > 0 ? "" : "没有可跟随的投注计划", Plans = idx.Select(i => new { Index = i, Value = plans[i] }) });
		}
	}
}

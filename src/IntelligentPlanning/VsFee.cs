/*
 * Returns the fee rate for a gross payout. A fixed Rate from VsFee.ini is used when it is above 0;
 * otherwise a tier is chosen from thresholds that depend on AppStatus.BalanceType. The ini file is
 * re-read at most every 30 seconds under gate. Tier results are traced only when their description
 * differs from the previous one.
 */
using System;
using System.Globalization;
using System.IO;

namespace IntelligentPlanning
{
	/// <summary>抽水費率。優先使用 VsFee.ini 的 Rate (例 0.001);
	/// 0 / 缺檔時依派彩金額的階梯門檻決定費率。</summary>
	public static class VsFee
	{
		static readonly object gate = new object();
		static double cached = 0d;
		static DateTime lastRead = DateTime.MinValue;
		static string lastText = null;

		/// <summary>依會員面額(AppStatus.BalanceType)回傳階梯門檻。
		/// 回傳是否來自已知幣別;false=用U表(標準)預設。</summary>
		static bool Thresholds(out double t1, out double t2)
		{
			string bt = "";
			try { bt = AppStatus.BalanceType ?? ""; } catch { }
			switch (bt)
			{
				case "1": t1 = 5000d;  t2 = 20000d; return true;
				case "3": t1 = 10000d; t2 = 40000d; return true;
				case "0": t1 = 1900d;  t2 = 5900d;  return true;
				default:  t1 = 1900d;  t2 = 5900d;  return false;  // 未知 → U表預設
			}
		}
		static string lastTierLog = null;
		public static double RateFor(double grossPayout)
		{
			double ini = Rate;
			if (ini > 0d) return ini; // VsFee.ini 固定費率
			double t1, t2;
			bool known = Thresholds(out t1, out t2);
			// Example with BalanceType "1": a payout of 30000 is at least 20000 and gives 0.003,
			// 8000 gives 0.001 and 4000 gives 0; an unknown type uses 1900 and 5900.
			double r = (grossPayout >= t2) ? 0.003 : (grossPayout >= t1) ? 0.001 : 0d;
			try {
				string line = (known ? "" : "幣別未知→用U表 ") + (r > 0d ? "階梯" + (r >= 0.003 ? "2" : "1") : "未達門檻");
				if (line != lastTierLog)
				{
					lastTierLog = line;
					TestSkip.Trace("", "(抽水)", "VsFee 階梯", line + " 派彩=" + grossPayout.ToString() + " 率=" + r.ToString());
				}
			} catch { }
			return r; // tier decides; 0.003@t2 / 0.001@t1 / 0 below t1
		}

		public static double Rate
		{
			get
			{
				lock (gate)
				{
					DateTime now = DateTime.UtcNow;
					// lastRead is stamped before the file is read, so a missing file or a failed
					// read also keeps returning the cached value for 30 seconds.
					if ((now - lastRead).TotalSeconds < 30.0) return cached;
					lastRead = now;
					try
					{
						string p = Path.Combine(Class1.smethod_58(), "VsFee.ini");
						if (!File.Exists(p)) { cached = 0d; return cached; }
						foreach (string raw in File.ReadAllLines(p))
						{
							string line = raw.Trim();
							if (line.Length == 0) continue; if (line.StartsWith("#")) continue;
							if (line.StartsWith(";")) continue; int eq = line.IndexOf('=');
							if (eq < 0) continue;
							if (line.Substring(0, eq).Trim().Equals("Rate", StringComparison.OrdinalIgnoreCase))
							{
								double v;
								// The first Rate key whose value parses within [0, 1) wins; a bad
								// or out-of-range value falls through to later lines and finally
								// to 0.
								string s = line.Substring(eq + 1).Trim(); if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v >= 0d && v < 1d) { if (s != lastText) { lastText = s; try { TestSkip.Trace("", "(抽水)", "VsFee.ini", "Rate=" + v.ToString()); } catch { } } cached = v; return cached; }
							}
						}
					}
					catch { }
					cached = 0d;
					return cached;
				}
			}
		}
	}
}

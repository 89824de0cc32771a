using System;

namespace IntelligentPlanning
{
	// ============================================================
	// PrizeSegments — 混合赔率 "A:B:C" 的段顺序表
	// ----------------------------------------------------------
	//  只处理 play 含 "龙虎" 的单 (段顺序 龙, 虎, 和);
	//  其他 play 走 Handles=false 的既有路径。
	// ============================================================
	public static class PrizeSegments
	{
		public static string[] Order(string play)
		{
			if (string.IsNullOrEmpty(play)) return null;
			if (play.Contains("龙虎")) return new string[] { "龙", "虎", "和" };
			return null;
		}

		public static bool Handles(string play)
		{
			return Order(play) != null;
		}

		/// <summary>取混合赔率中 winKey 对应的一段;
		/// play 无段顺序表或 winKey 不在表内/超出段数时取第 0 段。</summary>
		public static double Pick(string play, string mixPrize, string winKey)
		{
			string[] s = (mixPrize ?? "").Split(':');
			int i = 0;
			string[] o = Order(play);
			if (o != null && !string.IsNullOrEmpty(winKey))
			{
				int k = Array.IndexOf(o, winKey);
				// A winKey beyond the number of segments present falls back to segment 0 instead
				// of indexing out of range.
				if (k >= 0 && k < s.Length) i = k;
			}
			// Segments are parsed with the current culture, not invariant.
			return Convert.ToDouble(s[i]);
		}
	}
}

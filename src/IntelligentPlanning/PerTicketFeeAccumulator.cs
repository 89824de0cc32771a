using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
	/// <summary>
	/// 每票 Fee 累加器（按 key 分组聚合）。
	/// </summary>
	public class PerTicketFeeAccumulator
	{
		private readonly Dictionary<string, double> _feePerKey = new Dictionary<string, double>();

		/// <summary>清空所有已累加的 Fee。</summary>
		public void Clear()
		{
			_feePerKey.Clear();
		}

		/// <summary>按 key 分组累加一笔 Fee。</summary>
		public void Add(string key, double feeAmount)
		{
			// A new key starts at 0, so the first Add stores the amount as is. A null key throws
			// ArgumentNullException.
			if (!_feePerKey.ContainsKey(key)) _feePerKey[key] = 0;
			_feePerKey[key] += feeAmount;
		}

		/// <summary>票级合计 Fee（所有 key 的总和）。</summary>
		public double GetTotalFee()
		{
			return _feePerKey.Values.Sum();
		}

		/// <summary>按 key 取 Fee 合计；未命中返回 0。</summary>
		public double GetFeeForKey(string key)
		{
			double v;
			// An unknown key returns 0 instead of throwing.
			return _feePerKey.TryGetValue(key, out v) ? v : 0;
		}

		/// <summary>是否累加过 Fee（至少一笔）。</summary>
		public bool HasAny
		{
			get { return _feePerKey.Count > 0; }
		}

		/// <summary>已累加的 key 数量。</summary>
		public int Count
		{
			get { return _feePerKey.Count; }
		}

		/// <summary>只读枚举所有 key/Fee 对。</summary>
		public IReadOnlyDictionary<string, double> Entries
		{
			// Returns the live dictionary, so later Add or Clear calls show through it.
			get { return _feePerKey; }
		}

		/// <summary>调试用：导出当前所有 key/Fee 对。</summary>
		public string DumpString()
		{
			// Amounts print with three decimals, e.g. 1.5 as 1.500.
			return string.Format("keyCount={0} totalFee={1:F3} dict=[{2}]",
				_feePerKey.Count,
				GetTotalFee(),
				string.Join(",", _feePerKey.Select(kv => string.Format("{0}={1:F3}", kv.Key, kv.Value))));
		}
	}
}

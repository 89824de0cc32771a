/*
 * Holds the per-platform fee rules: a float factor derived from the user's maximum bonus, tiered
 * YDYL and TDYL fees, red-line fees and the divisor for mixed prizes. The dual-mode argument is
 * shared state. FloatFactor and YdylFee pass it through Effective, so a non-empty value given to
 * either is remembered. Later calls that pass null or empty then use that remembered value.
 */
using System;

namespace IntelligentPlanning
{
	public static class FeePolicy
	{
		/// <summary>
		/// This starts empty, so no Enum0 branch is taken until a non-empty mode has been seen.
		/// </summary>
		private static string _lastDualMode = "";

		private static string Effective(string dualModeType)
		{
			if (!string.IsNullOrEmpty(dualModeType)) { _lastDualMode = dualModeType; return dualModeType; }
			return _lastDualMode;
		}

		public static decimal FloatFactor(string ptid, string dualModeType, double? userMaxBonus, double? floatFactor)
		{
			dualModeType = Effective(dualModeType);
			switch (ptid)
			{
				case "OBVONO":
					// Example with userMaxBonus 1960: red-line OBVONO gives (1960 - 4) / 1960 ≈
					// 0.99796, and otherwise (1960 - 2) / 1960 ≈ 0.99898.
					if (AppStatus.UserRedLine) return (decimal)((userMaxBonus - 2.0 - 2.0) / userMaxBonus);
					return (decimal)((userMaxBonus - 2.0) / userMaxBonus);
				case "SYTANIX": return (decimal)((userMaxBonus - 2.0) / userMaxBonus);
				case "EVVOFEN": return (decimal)((userMaxBonus - 2.0) / userMaxBonus);
				case "YDYL":
					if (dualModeType == "Enum0") return (decimal)((userMaxBonus - 2.0 - 2.0) / userMaxBonus);
					return (decimal)((userMaxBonus - 2.0) / userMaxBonus);
				case "TDYL":
					// TDYL deducts 4 under Enum0 and 6 in any other mode, so 1960 gives about
					// 0.99796 or 0.99694.
					if (dualModeType == "Enum0") return (decimal)((userMaxBonus - 4.0) / userMaxBonus);
					return (decimal)((userMaxBonus - 6.0) / userMaxBonus);
				default:
					// Unlisted platforms use the caller's floatFactor, or 1 when it is null.
					return (decimal)(floatFactor ?? 1.0);
			}
		}

		// ===== YDYL fee ======================================================
		// Only under Enum0: fee = rate * (bet + gain), the rate rising from
		// 0.6% to 0.7% as the bet's share of bet+gain falls.
		public static double YdylFee(double bet, double gain, string dualModeType)
		{
			if (Effective(dualModeType) != "Enum0") return 0;
			double cmb = bet + gain;
			double ratio = bet / cmb;
			// Example: bet 20 and gain 80 give a total of 100 and a ratio of 0.2, so the fee is
			// 0.0064 × 100 = 0.64.
			if (ratio >= 0.3) return 0.006 * cmb;      // [30%,100%]
			if (ratio >= 0.25) return 0.0062 * cmb;    // [25%,30%)
			if (ratio >= 0.2) return 0.0064 * cmb;     // [20%,25%)
			if (ratio >= 0.15) return 0.0066 * cmb;    // [15%,20%)
			if (ratio >= 0.1) return 0.0068 * cmb;     // [10%,15%)
			return 0.007 * cmb;                         // [0%,10%)
		}

		public static double YdylCommission(double bet, double gain, bool isPc28, double pc28Fee, string dualModeType)
		{
			// For pc28 the caller's fixed fee is returned, and bet, gain and mode are ignored; the
			// mode is not remembered on this path.
			if (isPc28) return pc28Fee;
			return YdylFee(bet, gain, dualModeType);
		}

		// ===== TDYL fee ======================================================
		public static double TdylFee(double bet, double gain)
		{
			double cmb = bet + gain;
			if (cmb <= 0) return 0;
			double ratio = bet / cmb;
			// Real-formula thresholds (tdylr0..5): {1,0.98,0.96,0.94,0.92,0.9}%.
			if (ratio >= 0.5) return 0.009 * cmb;      // [50%,100%]
			if (ratio >= 0.4) return 0.0092 * cmb;     // [40%,50%)
			if (ratio >= 0.3) return 0.0094 * cmb;     // [30%,40%)
			if (ratio >= 0.2) return 0.0096 * cmb;     // [20%,30%)
			if (ratio >= 0.1) return 0.0098 * cmb;     // [10%,20%)
			return 0.01 * cmb;                          // [0%,10%)
		}

		// ===== Red-line (admin) fees =========================================
		// Deducted only when the user is flagged red-line. Open-line: nothing deducted.
		public static double ObvonoFee(double winTotal, bool userRedLine)
		{
			return userRedLine ? winTotal * 0.008 : 0;
		}
		public static double SytanixFee(double winTotal, bool userRedLine)
		{
			return userRedLine ? winTotal * 0.01 : 0;
		}

		// ===== Mixed-prize divisor ===========================================
		// Non-pc28 games divide by 10^(unit-1); pc28-group games of the
		// OBVONO/SYTANIX/YDYL/EVVOFEN/TDYL platforms divide by 10^unit, all others by 10^(unit-1).
		public static double MixPrizeDivPow(string ptid, int unit, bool isPc28Group)
		{
			if (!isPc28Group) return Math.Pow(10.0, unit - 1);
			if (ptid == "OBVONO" || ptid == "SYTANIX" || ptid == "YDYL" || ptid == "EVVOFEN" || ptid == "TDYL")
				return Math.Pow(10.0, unit);
			return Math.Pow(10.0, unit - 1);
		}
	}
}

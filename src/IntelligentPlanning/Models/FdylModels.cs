/*
 * Plain property classes that a JSON deserializer fills from the replies of the FD platform
 * family; they hold no logic. FdylWallet sits in the IntelligentPlanning namespace and the rest
 * sit in Games, so a caller needs both namespaces. Several replies share shapes: FdylLoginResult
 * and FdUser both carry a commission list, and FdylBonus and PlatformResponse both carry a bonus
 * range.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public class FdylWallet
    {
        public string code { get; set; }
        public double balance { get; set; }
    }
}

namespace Games
{
    // JSON shapes of the FD platform family (FDYL, LORNETIX).

    public class FdylLoginStatus
    {
        public bool isEnableLoginGoogleTOTPValidation { get; set; }
    }

    public class FdCommission
    {
        public string value { get; set; }
    }

    public class FdylLoginResult
    {
        public List<FdCommission> commissions { get; set; }
    }

    public class FdUser
    {
        public List<FdCommission> commissions { get; set; }
    }

    public class FdBonusRange
    {
        public decimal max { get; set; }
    }

    public class FdylBonus
    {
        public FdBonusRange bonus { get; set; }
    }

    public class PlatformResponse
    {
        public FdBonusRange bonus { get; set; }
    }

    public class Awards
    {
        /// <summary>
        /// Bonus values and the two parts of the odds fraction arrive as text, so a caller must
        /// parse them before doing any arithmetic.
        /// </summary>
        public string deltaBonus { get; set; }
        public string denominator { get; set; }
        public string numerator { get; set; }
    }

    public class FdylOdds
    {
        public string id { get; set; }
        /// <summary>
        /// One Awards entry for each key of the reply's awards object.
        /// </summary>
        public Dictionary<string, Awards> awards { get; set; }
    }

    public class LoginError
    {
        public string type { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }

    public class FdylBetItemResult
    {
        public string id { get; set; }
        public string type { get; set; }
        public string code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Nullable, so an item whose reply has no playId keeps null rather than 0.
        /// </summary>
        public int? playId { get; set; }
    }

    public class FdylPrint
    {
        public string id { get; set; }
    }

    public class FdylBetResult
    {
        public string type { get; set; }
        public string code { get; set; }
        public string message { get; set; }
        public FdylPrint print { get; set; }
        /// <summary>
        /// One entry for each item of the bet, next to the overall type, code and message above.
        /// </summary>
        public List<FdylBetItemResult> results { get; set; }
    }

    public class FdCgLoginResponse
    {
        public string url { get; set; }
    }
}

/*
 * Balance and hold balance, kept as strings that callers must parse.
 */
namespace Models.ZALLELOR
{
    public class Tm3BalanceData
    {
        public string balance { get; set; }
        public string hold_balance { get; set; }
    }
}

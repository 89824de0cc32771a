/*
 * Member details: a username and two balance groups. The account group holds overall and available
 * balances with a suffixed variant for each currency. The account_c group holds flow, commission
 * and related balances in the same suffixed pattern.
 */
namespace Models.VELTERIX
{
    public class V6MemberInfo
    {
        public string username { get; set; }
        public V6Account account { get; set; }
        public V6AccountC account_c { get; set; }
    }

    public class V6Account
    {
        public decimal balance { get; set; }
        public decimal available_balance { get; set; }
        public decimal balance_trx { get; set; }
        public decimal available_balance_trx { get; set; }
        public decimal balance_cny { get; set; }
    }
    /// <summary>
    /// Each base figure is repeated with _trx and _cny suffixes, so adding a currency means adding
    /// a matching set of fields here.
    /// </summary>
    public class V6AccountC
    {
        public decimal self_flow_balance { get; set; }
        public decimal flow_balance { get; set; }
        public decimal commission_balance { get; set; }
        public decimal c_flow_balance { get; set; }
        public decimal self_flow_balance_trx { get; set; }
        public decimal flow_balance_trx { get; set; }
        public decimal commission_balance_trx { get; set; }
        public decimal c_flow_balance_trx { get; set; }
        public decimal self_flow_balance_cny { get; set; }
        public decimal flow_balance_cny { get; set; }
        public decimal commission_balance_cny { get; set; }
        public decimal c_flow_balance_cny { get; set; }
    }
}

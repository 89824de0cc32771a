/*
 * Holds a member's account figures as plain get/set properties with no logic; all amounts are
 * decimal.
 */
namespace Models.FENRIFEN
{
    public class CyMemberInfo
    {
        public string userName { get; set; }
        public string nickName { get; set; }
        public decimal rebate { get; set; }
        public decimal mode { get; set; }
        public decimal maxRebate { get; set; }
        public decimal balanceAmount { get; set; }
        public decimal coinAmount { get; set;  }
        public decimal freezeAmount { get; set; }
        public decimal unfreezeCashAmount { get; set; }
        public decimal actualWithdrawAmount { get; set; }
    }
}

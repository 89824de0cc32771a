/*
 * Bet request for one lottery and issue. Its total and fee cover a list of projects, and it also
 * holds share settings and an integer guaji value. Each project names a method and its codes, the
 * count of numbers, the mode, the multiple and the rebate. Each project also has its own total and
 * fee, with positions and prize values.
 */
using System.Collections.Generic;

namespace Models.ZALLELOR
{
    public class Tm3BetInput
    {
        public string client_type { get; set; }
        public int guaji { get; set; }
        public string lottery_ident { get; set; }
        public string current_issue { get; set; }
        public decimal total { get; set; }
        public decimal project_fee { get; set; }
        public List<BetProject> projects { get; set; }
        public bool is_share { get; set; }
        public int share_rate { get; set; }
    }

    /// <summary>
    /// A project keeps its own total and fee, next to the totals held by the request.
    /// </summary>
    public class BetProject
    {
        public string method_ident { get; set; }
        public string method_name { get; set; }
        public string code { get; set; }
        public string show_code { get; set; }
        public int num_count { get; set; }
        public int mode { get; set; }
        public int multiple { get; set; }
        public int rebate { get; set; }
        public decimal total { get; set; }
        public decimal project_fee { get; set; }
        public List<string> position { get; set; }
        public List<decimal> prize { get; set; }
    }
}

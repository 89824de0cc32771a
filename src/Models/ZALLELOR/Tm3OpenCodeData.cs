/*
 * One draw: issue, identity, name, type and open time, with the code as separate strings.
 */
using System.Collections.Generic;

namespace Models.ZALLELOR
{
    public class Tm3OpenCodeData
    {
        public string issue { get; set; }
        public IEnumerable<string> code { get; set; }
        public string ident { get; set; }
        public string name { get; set; }
        public string lottery_type { get; set; }
        public string opentime { get; set; }
    }
}

/*
 * Login user details and a login info block.
 */
namespace Models.ZALLELOR
{
    public class Tm3LoginData
    {
        public string id { get; set; }
        public string username { get; set; }
        public string usernick { get; set; }
        public string usdt_balance { get; set; }
        public string avatar { get; set; }
        public string play_mode { get; set; }
        public string user_type { get; set; }
        public string user_group_id { get; set; }
        public string reserved_info { get; set; }
        public string level { get; set; }
        public bool bind_profile { get; set; }
        public string last_ip { get; set; }
        public string last_time { get; set; }
        public bool is_warning { get; set; }
    }

    /// <summary>
    /// Separate from Tm3LoginData: holds a message text and a sound flag.
    /// </summary>
    public class Tm3LoginInfo
    {
        public string won_msg { get; set; }
        public bool sound { get; set; }
    }
}

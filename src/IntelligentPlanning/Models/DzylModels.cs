using System.Collections.Generic;

namespace IntelligentPlanning
{
    // JSON shapes of the DZ platform family (DZYL, JALDALIX, TORDALIX, VELTERA, ZTYL).

    public class LoginInput
    {
        public string username { get; set; }
        public string password { get; set; }
        public string key { get; set; }
        public string valid { get; set; }
    }

    public class LoginResponse
    {
        public int code { get; set; }
        public string msg { get; set; }
        public string data { get; set; }
    }

    public class TimeResponse
    {
        public string currentTime { get; set; }
    }

    public class DzylResponse<T>
    {
        public int code { get; set; }
        public string msg { get; set; }
        public T data { get; set; }
    }

    public class DzylMoney
    {
        public int token_id { get; set; }
        public double money { get; set; }
    }

    public class DzylMoneyResponse : DzylResponse<List<DzylMoney>>
    {
    }

    public class DzylUser
    {
        public int mode { get; set; }
    }

    public class DzylUserResponse : DzylResponse<DzylUser>
    {
    }

    public class DzylAppBase
    {
        public Dictionary<string, string> tokens { get; set; }
    }

    public class DzylAppBaseResponse : DzylResponse<DzylAppBase>
    {
    }

    public class DzylPrizeRule
    {
        public int id { get; set; }
        public string peilv { get; set; }
        public string discount { get; set; }
        public string zhushu_maybe { get; set; }
        public string numbers { get; set; }
    }

    public class DzylPrizeTeam
    {
        public List<DzylPrizeRule> rules { get; set; }
    }

    public class DzylPrizeGroup
    {
        public List<DzylPrizeTeam> teams { get; set; }
    }

    public class DzylPrize
    {
        public List<DzylPrizeGroup> groups { get; set; }
    }

    public class DzylPrizeResponse : DzylResponse<Dictionary<string, DzylPrize>>
    {
    }

    public class DzylBetNumber
    {
        public int rule_id { get; set; }
        public string bet_no { get; set; }
        public string bet_number { get; set; }
        public decimal money_unit { get; set; }
        public int zhushu { get; set; }
        public int multiple { get; set; }
        public decimal money { get; set; }
    }

    public class DzylAddBet
    {
        public string bet_no { get; set; }
        public int game_id { get; set; }
        public List<DzylBetNumber> bet_numbers { get; set; }
        public int source { get; set; }
        public int? token_id { get; set; }
    }

    public class DzylAddBetResponse : DzylResponse<string>
    {
    }
}

namespace Models.ZALLELOR
{
    /// <summary>
    /// Tm3 login request. bank_name is the bank-card holder's name the platform asks for on a
    /// login from another place; code is the verification code it asks for with status 3.
    /// </summary>
    public class Tm3LoginInput
    {
        public string username { get; set; }
        public string password { get; set; }
        public string bank_name { get; set; }
        public string code { get; set; }

        public Tm3LoginInput()
        {
        }

        public Tm3LoginInput(string pUserName, string pPassword, string pBankName, string pCode)
        {
            username = pUserName;
            password = pPassword;
            bank_name = pBankName;
            code = pCode;
        }
    }
}

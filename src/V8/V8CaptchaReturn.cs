/*
 * Plain data holder for a captcha verification result: ticket, random string, timings, ids and
 * provider, each a public settable property with no logic.
 */
namespace V8
{
    public class V8CaptchaReturn
    {
        public string appid { get; set; }

        public int ret { get; set; }

        public string ticket { get; set; }

        public string randstr { get; set; }

        public int verifyDuration { get; set; }

        public int actionDuration { get; set; }

        public string sid { get; set; }

        public string captcha_verify_param { get; set; }

        public string provider { get; set; }
    }
}

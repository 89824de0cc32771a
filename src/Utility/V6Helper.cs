/*
 * Handles an optional encrypted JSON exchange and a captcha check. GetCaptchaConfig queries
 * /auth/app_id, turns on the shared IsEncrypt flag when the reply carries x_data, and decodes the
 * reply through DecodeResult. Once the flag is on, EncodeData Fernet-encrypts outgoing payloads
 * into an x_data wrapper and DecodeResult unwraps replies. FormatExpect separately trims a period
 * number so that it starts at the current year.
 */
using System;
using System.Security.Cryptography;
using System.Net.Security;
using Models.VELTERIX;
using IntelligentPlanning;

namespace Utility
{
    /// <summary>
    /// 验证码配置信息
    /// </summary>
    public class CaptchaConfig
    {
        /// <summary>
        /// 验证码提供商
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// 场景ID
        /// </summary>
        public string SceneId { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// APP ID (腾讯验证码)
        /// </summary>
        public string AppId { get; set; }
    }

    public class V6Helper
    {
        /// <summary>
        /// Shared by EncodeData and DecodeResult; in this class only GetCaptchaConfig sets it, and
        /// only to true.
        /// </summary>
        public static bool IsEncrypt { get; set; }
        public static string Key => "YOUR_FERNET_KEY";

        /// <summary>
        /// 格式化期号 - 只保留当前年份开始的部分
        /// </summary>
        /// <param name="expect">原始期号</param>
        /// <returns>格式化后的期号</returns>
        public static string FormatExpect(string expect)
        {
            string currentYear = DateTime.Now.Year.ToString();
            // Cuts at the first occurrence of the current year's digits, so a year found at
            // position 3 drops the first three characters.
            int index = expect.IndexOf(currentYear);
            if (index < 0)
            {
                // 如果当前年份不在字符串中，返回原始期号
                return expect;
            }
            string formattedExpect = index >= 0 ? expect.Substring(index) : string.Empty;
            return formattedExpect;
        }

        public static string EncodeData(string data)
        {
            // With encryption off, the payload is returned unchanged and not wrapped in JSON.
            if (!IsEncrypt) return data;
            data = Cryptography.Fernet.Encrypt(Key, data);
            V6EncodeInput input = new V6EncodeInput() { x_data = data };
            return Newtonsoft.Json.JsonConvert.SerializeObject(input);
        }

        public static T DecodeResult<T>(string json)
        {
            if (!IsEncrypt) return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
            try
            {
                V6EncodeResult result = Newtonsoft.Json.JsonConvert.DeserializeObject<V6EncodeResult>(json);
                string data = Cryptography.Fernet.Decrypt(Key, result.x_data);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(data);
            }
            catch (Exception)
            {
                // If unwrapping or decrypting fails, the text is read as plain T, so unencrypted
                // replies still parse while IsEncrypt is on.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
            }
        }

        /// <summary>
        /// 获取验证码配置接口
        /// </summary>
        /// <returns>验证码配置信息，如果不需要验证码则返回null</returns>
        public static CaptchaConfig GetCaptchaConfig()
        {
            string line = AppInfo.PTBase.GetLine() + "/auth/app_id";
            string result = string.Empty;
            IntelligentPlanning.HttpHelper.GetResponse1(ref result, line, "GET", string.Empty, AppInfo.PTBase.GetLine());
            V6CheckResult check_result = Newtonsoft.Json.JsonConvert.DeserializeObject<V6CheckResult>(result);
            // This has to run before DecodeResult below so that an encrypted reply gets unwrapped.
            if (check_result != null && !string.IsNullOrEmpty(check_result.x_data))
            {
                IsEncrypt = true;
            }
            V6LoginResult loginResult;
            try
            {
                loginResult = DecodeResult<V6LoginResult>(result);
            }
            catch
            {
                return null;
            }
            // A config is returned only for code "200" with captcha set, and null fields fall back
            // to defaults.
            if (loginResult != null && loginResult.code == "200" && loginResult.data.captcha)
            {
                var data = loginResult.data;
                return new CaptchaConfig
                {
                    Provider = data.captcha_provider ?? "tencent",
                    SceneId = data.scene_id ?? "",
                    Prefix = data.prefix ?? "",
                    AppId = data.app_id ?? "YOUR_CAPTCHA_APP_ID"
                };
            }
            return null;
        }

        /// <summary>
        /// 判断是否需要验证码
        /// </summary>
        /// <returns>是否需要验证码</returns>
        public static bool IsCaptcha()
        {
            // Each call makes a fresh request and may turn on IsEncrypt.
            var config = GetCaptchaConfig();
            return config != null;
        }
    }
}

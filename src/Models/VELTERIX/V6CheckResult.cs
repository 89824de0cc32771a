/*
 * Check reply holding an encryption flag and a payload.
 */
using Newtonsoft.Json;

namespace Models.VELTERIX
{
    public class V6CheckResult
    {
        public bool is_encrypt { get; set; }

        /// <summary>
        /// Maps the hyphenated JSON key, which cannot be a C# identifier.
        /// </summary>
        [JsonProperty(PropertyName = "x-data")]
        public string x_data { get; set; }

    }
}

/*
 * Request holding a single payload under the hyphenated key.
 */
using Newtonsoft.Json;

namespace Models.VELTERIX
{
    public class V6EncodeInput
    {
        [JsonProperty(PropertyName = "x-data")]
        public string x_data { get; set; }
    }
}

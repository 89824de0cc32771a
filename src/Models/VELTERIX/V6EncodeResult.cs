/*
 * Reply holding a single payload under the hyphenated key.
 */
using Newtonsoft.Json;

namespace Models.VELTERIX
{
    public class V6EncodeResult
    {
        [JsonProperty(PropertyName = "x-data")]
        public string x_data { get; set; }
    }
}

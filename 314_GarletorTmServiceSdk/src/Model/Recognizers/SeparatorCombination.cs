/*
 * Holds the group and decimal separator strings of one number format. Both are written to JSON
 * even when null.
 */
using Newtonsoft.Json;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class SeparatorCombination
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string GroupSeparators { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string DecimalSeparators { get; set; }
    }
}

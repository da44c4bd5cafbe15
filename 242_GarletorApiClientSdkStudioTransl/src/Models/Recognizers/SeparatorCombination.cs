/*
 * Pairs a group separator string with a decimal separator string for number recognition; either is
 * omitted from the JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class SeparatorCombination
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string GroupSeparators { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string DecimalSeparators { get; set; }
    }
}

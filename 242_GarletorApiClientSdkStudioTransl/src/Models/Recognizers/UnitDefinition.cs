/*
 * Names a unit and its category; MeasurementRecognizerDefinition stores these by string key, and
 * null values are left out of the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class UnitDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string Unit { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string CategoryName { get; set; }
    }
}

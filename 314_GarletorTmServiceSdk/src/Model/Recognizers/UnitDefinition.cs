/*
 * Holds a unit and its category name, which are written to JSON even when null.
 */
using Newtonsoft.Json;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class UnitDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string Unit { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string CategoryName { get; set; }
    }
}

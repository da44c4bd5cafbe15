/*
 * Measurement recognizer settings as unit definitions keyed by string; a null dictionary is still
 * written as null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class MeasurementRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public Dictionary<string, UnitDefinition> UnitDefinitions { get; set; }
    }
}

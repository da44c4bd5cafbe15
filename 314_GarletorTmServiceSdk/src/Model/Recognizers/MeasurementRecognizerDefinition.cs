/*
 * Maps unit keys to unit definitions for a measurement recognizer, and the map is written even
 * when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class MeasurementRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public Dictionary<string, UnitDefinition> UnitDefinitions { get; set; }
    }
}

/*
 * Maps string keys to UnitDefinition entries; the keys become JSON property names, and a null map
 * is omitted.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class MeasurementRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, UnitDefinition> UnitDefinitions { get; set; }
    }
}

/*
 * Carries the separator combinations for a number recognizer, and the list is written to JSON even
 * when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class NumberRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<SeparatorCombination> SeparatorCombinations { get; set; }
    }
}

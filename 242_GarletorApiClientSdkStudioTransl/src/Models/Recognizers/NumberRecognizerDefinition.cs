/*
 * Lists the group and decimal separator pairings for numbers; a null list is left out of the JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class NumberRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public List<SeparatorCombination> SeparatorCombinations { get; set; }
    }
}

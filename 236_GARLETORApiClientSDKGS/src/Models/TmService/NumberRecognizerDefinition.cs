/*
 * Number recognizer settings as a list of separator combinations; a null list is still written as
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class NumberRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<SeparatorCombination> SeparatorCombinations { get; set; }
    }
}

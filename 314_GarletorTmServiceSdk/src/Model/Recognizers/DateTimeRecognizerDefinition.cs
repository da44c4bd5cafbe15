/*
 * Carries the list of pattern strings for a date-time recognizer, written to JSON even when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class DateTimeRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<string> Patterns { get; set; }
    }
}

/*
 * Date and time recognizer settings as a list of pattern strings, which is written as null rather
 * than dropped when unset.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class DateTimeRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<string> Patterns { get; set; }
    }
}

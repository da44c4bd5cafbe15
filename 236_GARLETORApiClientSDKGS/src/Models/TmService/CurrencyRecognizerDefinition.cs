/*
 * Currency recognizer settings as a list of currency formats; a null list is still written as
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class CurrencyRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<CurrencyFormat> CurrencyFormats { get; set; }
    }
}

/*
 * Iterator counts of processed and scanned units; a value of 0 is left out when written and stays
 * 0 when absent on read.
 */
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class ResponseRegularIterator
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int ProcessedTranslationUnits { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int ScannedTranslationUnits { get; set; }
    }
}

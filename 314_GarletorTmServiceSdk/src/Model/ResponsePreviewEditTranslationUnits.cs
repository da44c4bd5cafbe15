/*
 * Returns an edit preview as a Bcm document together with an iterator that reports how many
 * translation units were processed and scanned.
 */
using BcmDocument = Garletor.Core.Bcm.BcmModel.Document;
using Newtonsoft.Json;

namespace Garletor.TmService.Sdk.Model
{
    public class ResponsePreviewEditTranslationUnits
    {
        /// <summary>
        /// The Include settings make Document and Iterator appear in the JSON even when they are
        /// null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public BcmDocument Document { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public ResponseRegularIterator Iterator { get; set; }
    }

    public class ResponseRegularIterator
    {
        /// <summary>
        /// With Ignore, a count of 0 is left out of the JSON, and a missing property reads back as
        /// the default 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int ProcessedTranslationUnits { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int ScannedTranslationUnits { get; set; }
    }
}

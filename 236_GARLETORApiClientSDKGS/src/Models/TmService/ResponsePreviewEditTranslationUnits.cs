/*
 * Preview result holding a Document and the iterator counts; both are written even when they are
 * null.
 */
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class ResponsePreviewEditTranslationUnits
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public Document Document { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public ResponseRegularIterator Iterator { get; set; }
    }
}

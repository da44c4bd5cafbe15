using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    /// <summary>
    ///     Content type of the lookup that determines which serialization is used for the content. An inline bcm json document
    ///     is given directly while the service document reference is an id referencing a bcm document on the service
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LookupContentType
    {
        /// <summary>
        /// Written as the member name; the explicit numbers only count when an integer arrives in
        /// the JSON.
        /// </summary>
        INLINE_BCM_JSON = 0,

        BCM_SERVICE_DOCUMENT_REFERENCE = 1
    }
}

/*
 * Extends the document search request with subsegment settings and a subsegment search condition.
 * Both properties are written even when null. Condition travels as its enum name through
 * StringEnumConverter, so a missing condition appears as an explicit null instead of being
 * omitted.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class RestSubsegmentDocumentSearch : RestDocumentSearch
    {
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestSubsegmentSearchSettings SubsegmentSettings { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestSubsegmentSearchCondition? Condition { get; set; }
    }
}

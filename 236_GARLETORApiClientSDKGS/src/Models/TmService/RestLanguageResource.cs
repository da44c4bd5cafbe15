/*
 * A language resource for one culture, holding its type and raw Data bytes. Json.NET passes the
 * whole type to LanguageResourceConverter, and a null Data is set to be left out of the JSON.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(LanguageResourceConverter))]
    public class RestLanguageResource
    {
        public Guid LanguageResourceId { get; set; }
        public string CultureName { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestLanguageResourceType Type { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Data { get; set; }
    }
}

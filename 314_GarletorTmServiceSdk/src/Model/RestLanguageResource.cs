/*
 * Carries one language resource: its id, culture name, type and raw data. Reading it from JSON
 * goes through LanguageResourceConverter, which creates the subclass that matches Type.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model
{
    [JsonConverter(typeof(LanguageResourceConverter))]
    public class RestLanguageResource
    {

        public Guid LanguageResourceId { get; set; }
        public string CultureName { get; set; }

        /// <summary>
        /// Type is written and read as the enum member name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RestLanguageResourceType Type { get; set; }

        /// <summary>
        /// Modification of this member is not supported. Use RestWordListModel.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public byte[] Data { get; set; }
    }
}

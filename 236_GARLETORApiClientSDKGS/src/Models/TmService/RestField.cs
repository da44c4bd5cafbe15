/*
 * A field definition: its field and template ids, its name, a value type sent as its enum name
 * through StringEnumConverter, and its list of value items.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class RestField
    {
        public Guid FieldId { get; set; }
        public Guid FieldTemplateId { get; set; }

        public string Name { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestFieldValueType Type { get; set; }

        public List<RestFieldValueItem> Values { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Field definition. Type is written as the enum member name.
    /// </summary>
    public class RestField
    {
        public Guid FieldId { get; set; }

        public Guid FieldTemplateId { get; set; }

        public string Name { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestFieldValueType Type { get; set; }

        /// <summary>
        /// The list of possible values for list or picklist type fields e.g. File1, File2, File3
        /// </summary>
        public List<RestFieldValueItem> Values { get; set; }
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
        /// <summary>
        /// Name and Type use Required.AllowNull. Their keys must be present when reading, even as
        /// null, or Newtonsoft throws a JsonSerializationException. They are always written, even
        /// when null. FieldId, FieldTemplateId and Values are dropped from the JSON when null.
        /// </summary>
        public class FieldsSettings
        {
            ///<summary>
            /// Gets or sets the unique id of the field.<br/>
            ///</summary>
            [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "fieldId")]
            public string FieldId { get; set; }

            ///<summary>
            /// The name of the field.
            ///</summary>
            [JsonProperty(Required = Required.AllowNull, PropertyName = "name")]
            public string Name { get; set; }

            ///<summary>
            /// The type of the field.
            ///</summary>
            [JsonProperty(Required = Required.AllowNull, PropertyName = "type")]
            public string Type { get; set; }

            ///<summary>
            /// Gets or sets the unique id of the field template.<br/>
            ///</summary>
            [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "fieldTemplateId")]
            public string FieldTemplateId { get; set; }

            ///<summary>
            /// A list of values for the field. Present only if the field is of types singleplevel, multilevel or fixed.
            ///</summary>
            [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "values")]
            public ICollection<FieldValuesSettings> Values { get; set; }
        }
}

using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
        /// <summary>
        /// FieldName is matched case-sensitively against the TM field. A null Values is omitted
        /// from the JSON, while an empty list is still sent as [].
        /// </summary>
        public class TmFieldValues
        {
            ///<summary>
            /// The name of the field.<br/>
            /// A unique name that identifies the field. Note that the names are case-sensitive.
            ///</summary>
            [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "fieldName")]
            public string FieldName { get; set; }

            ///<summary>
            /// A list of filter values for the field. Values from bilingual file to import.
            ///</summary>
            [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "values")]
            public ICollection<string> Values { get; set; }
        }
}

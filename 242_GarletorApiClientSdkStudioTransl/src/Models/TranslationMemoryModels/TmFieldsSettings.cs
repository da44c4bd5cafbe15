using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// Name has to match the TM field exactly, including case. Type is a free string with no check
    /// here. Values are always strings whatever the Type, so the caller must pass numbers and dates
    /// as text.
    /// </summary>
    public class TmFieldsSettings
    {
        ///<summary>
        /// The name of the field.<br/>
        /// A unique name that identifies the field. Note that the names are case-sensitive.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "name")]
        public string Name { get; set; }

        ///<summary>
        /// Type of field in Drarovex TM - string, number, multilevel, boolean, date, yesno.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "type")]
        public string Type { get; set; }

        ///<summary>
        /// A list of filter values for the field.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "values")]
        public ICollection<string> Values { get; set; }
    }
}

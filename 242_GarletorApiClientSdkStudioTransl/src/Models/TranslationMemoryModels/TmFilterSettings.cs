using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// Expression and Fields are each omitted when null. Both may be set at once, and this class
    /// neither combines nor checks them.
    /// </summary>
    public class TmFilterSettings
    {
        ///<summary>
        /// A Lucene filter expression to be applied to fields
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "expression")]
        public string Expression { get; set; }

        ///<summary>
        /// Array of Fields
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "fields")]
        public ICollection<TmFieldsSettings> Fields { get; set; }
    }
}

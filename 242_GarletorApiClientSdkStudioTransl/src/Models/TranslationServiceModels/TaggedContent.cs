using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// TaggedContent holds a text and its tags.
    /// </summary>
    public class TaggedContent
    {
        ///<summary>
        /// Gets or sets the content type.<br/>
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "format")]
        public TaggedContentFormat? Format { get; set; }

        ///<summary>
        /// The text tagged content.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "text")]
        public string Text { get; set; }

        ///<summary>
        /// Gets or sets the source AutoSuggest insights.<br/>
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "insights")]
        public dynamic Insights { get; set; }
    }
}

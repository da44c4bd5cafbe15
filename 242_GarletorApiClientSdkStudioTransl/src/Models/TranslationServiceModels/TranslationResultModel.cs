using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// TranslationResultModel holds a translated content and all other translation suggestions.
    /// </summary>
    public class TranslationResultModel
    {
        /// <summary>
        /// The translated source.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "source")]
        public TaggedContent Source { get; set; }

        ///<summary>
        /// Represents the content with AppliedTerminology.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "appliedTerminology")]
        public TaggedContent AppliedTerminology { get; set; }

        ///<summary>
        /// A list of TranslationModel objects holding the translated content and other suggestions.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "translations")]
        public ICollection<TranslationModel> Translations { get; set; }
    }
}

using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService
{
    /// <summary>
    /// The /translation_service/translate method returns the same Content, Definition and LanguagePair parameters given in the request.
    /// </summary>
    public class TranslationRequestModel
    {
        /// <summary>
        /// An object model that encapsulates the content to be translated.
        /// </summary>
        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Content Content { get; set; }

        /// <summary>
        /// Defines the translation output options for translation request. Optional, if not specified, will default to the standard
        /// translation definition (unmasked source, unmasked target, standard translation output, simple marked up, ImMT for MT search)
        /// </summary>
        [JsonProperty("definition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationDefinition Definition { get; set; }

        /// <summary>
        /// Defines the source and target language (and optional script)
        /// </summary>
        [JsonProperty("languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }
    }
}

/*
 * Filter for a translation search: state, language pair, file, type, key id and several groups of
 * profile ids. Each group is sent as one string rather than a list, and all keys are PascalCase.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class SearchTranslationsRequest
    {
        /// <summary>
        /// This is a plain string, not an enum as in JobV1 and JobV2, so any text passes through
        /// unchecked.
        /// </summary>
        [JsonProperty(PropertyName = "CurrentState")]
        public string CurrentState { get; set; }

        [JsonProperty(PropertyName = "FromLanguage")]
        public string FromLanguage { get; set; }

        [JsonProperty(PropertyName = "ToLanguage")]
        public string ToLanguage { get; set; }

        /// <summary>
        /// Untyped dictionary, so what it holds is not checked against any contract type.
        /// </summary>
        [JsonProperty(PropertyName = "Profiles")]
        public IDictionary Profiles { get; set; }

        [JsonProperty(PropertyName = "TranslatorProfilesIds")]
        public string TranslatorProfilesIds { get; set; }

        [JsonProperty(PropertyName = "CustomerBeGlobalProfileIds")]
        public string CustomerBeGlobalProfileIds { get; set; }

        [JsonProperty(PropertyName = "CustomerProfilesIds")]
        public string CustomerProfilesIds { get; set; }

        [JsonProperty(PropertyName = "DeveloperProfilesIds")]
        public string DeveloperProfilesIds { get; set; }

        [JsonProperty(PropertyName = "DataOperatorProfilesIds")]
        public string DataOperatorProfilesIds { get; set; }

        [JsonProperty(PropertyName = "FileId")]
        public string FileId { get; set; }

        /// <summary>
        /// No converter is attached to this property, so Newtonsoft by default writes the enum as
        /// its numeric value.
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public TranslationTypeEnum Type { get; set; }

        [JsonProperty(PropertyName = "ApiKeyId")]
        public string ApiKeyId { get; set; }
    }
}

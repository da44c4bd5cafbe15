using System.Collections.Generic;

using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    /// <summary>
    /// A container of language resources, such as segmentation rules, recognized entities or abbreviations
    /// </summary>
    public class LanguageProcessingRulesModel
    {
        /// <summary>
        /// Null members are left out when written; missing ones stay null when read.
        /// </summary>
        [JsonProperty("languageResourceTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceTemplateId { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// used for translation memories only
        /// </summary>
        [JsonProperty("isTmSpecific", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IsTmSpecific { get; set; }

        /// <summary>
        /// Recognizers, TokenizerFlags and WordCountFlags are kept as plain strings, so flag
        /// combinations are passed through without client-side validation.
        /// </summary>
        [JsonProperty("recognizers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Recognizers { get; set; }

        /// <summary>
        /// should be one or combination of the following: URLRecognition, EmailRecognition, FilePathRecognition, AlphaNumeric, AlphaNumericWithCapitalLetters, AlphaNumericWithCapitalLetters_WithNoNumbers, Numbers, HashTag, Hyphenated, URLRecognition, EmailRecognition, FilePathRecognition, AlphaNumeric, AlphaNumericWithCapitalLetters, AlphaNumericWithCapitalLetters_WithNoNumbers, Numbers, HashTag, Hyphenated
        /// </summary>
        [JsonProperty("tokenizerFlags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TokenizerFlags { get; set; }

        /// <summary>
        /// should be one or combination of the following: ExcludeNumbers, ExcludeAnbAsCharacter, ExcludeANbAsCharacter, ExcludeANbAsWord, ExcludeANb, ExcludeAnBAsCharacter, ExcludeAnBAsWord, ExcludeAnB, ExcludeaNbAsCharacter, ExcludeaNbAsWord, ExcludeaNb, ExcludeaNBAsCharacter, ExcludeaNBAsWord, ExcludeaNB, ExcludeABnAsCharacter, ExcludeABnAsWord, ExcludeABn, ExcludeABNAsCharacter, ExcludeABNAsWord, ExcludeABN, Excludea, ExcludeA, CountNumbers, CountAnbAsCharacter, CountANbAsCharacter, CountANbAsWord, CountANb, CountAnBAsCharacter, CountAnBAsWord, CountAnB, CountaNbAsCharacter, CountaNbAsWord, CountaNb, CountaNBAsCharacter, CountaNBAsWord, CountaNB, CountABnAsCharacter, CountABnAsWord, CountABn, CountABNAsCharacter, CountABNAsWord, CountABN, Counta, CountA, ExcludehashTag, ExcludeHashTag, ExcludeHashtag, ExcludeHashTag, ExcludeURLor, ExcludeEmailAddress, ExcludeFilePath, CountHashTag, CountURL, CountEmail, CountFilepath
        /// </summary>
        [JsonProperty("wordCountFlags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WordCountFlags { get; set; }

        /// <summary>
        /// LanguageResources references to be included into the language processing rule
        /// </summary>
        [JsonProperty("languageResources", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageResourceModel> LanguageResources { get; set; }

        /// <summary>
        /// Permissions stay null when the service omits them.
        /// </summary>
        [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// used if its a GroupShare (Enterprise) language processing rule
        /// </summary>
        [JsonProperty("ownerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OwnerId { get; set; }
    }
}

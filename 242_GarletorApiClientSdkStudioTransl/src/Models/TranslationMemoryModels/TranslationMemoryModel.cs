using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// Model of a translation memory as exchanged in JSON. Every property is optional, and null
    /// properties are left out on serialization, so a partly filled instance sends only the fields
    /// that were set.
    /// </summary>
    public class TranslationMemoryModel
    {
        /// <summary>
        /// The id assigned to the translation memory.
        /// </summary>
        [JsonProperty("translationMemoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationMemoryId { get; set; }

        /// <summary>
        /// The name assigned to the translation memory.
        /// </summary>
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// The description of the translation memory.
        /// </summary>
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// The container the translation memory belongs to. Omitted from the JSON when null, like
        /// the other properties of this model.
        /// </summary>
        [JsonProperty("containerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContainerId { get; set; }

        /// <summary>
        /// An array of languages for which the translation is stored
        /// </summary>
        [JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// The id for the translation's field template
        /// </summary>
        [JsonProperty("fieldTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FieldTemplateId { get; set; }

        /// <summary>
        /// The id for the translation's language resource template.
        /// </summary>
        [JsonProperty("languageResourceTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceTemplateId { get; set; }

        /// <summary>
        /// Specifies if tokenization should be used when searching and indexing the translation
        /// </summary>
        [JsonProperty("recognizers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RecognizersOption Recognizers { get; set; }

        /// <summary>
        /// The available fuzzy indexes for the translation.
        /// </summary>
        [JsonProperty("fuzzyIndexes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FuzzyIndexes { get; set; }

        /// <summary>
        /// The copyright text for the translation.
        /// </summary>
        [JsonProperty("copyright", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Copyright { get; set; }

        /// <summary>
        /// Owner of the translation memory.
        /// </summary>
        [JsonProperty("ownerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OwnerId { get; set; }

        /// <summary>
        /// The date and time of when the translation was created.
        /// </summary>
        [JsonProperty("createdOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedOn { get; set; }

        /// <summary>
        /// The UTC location of the translation.
        /// </summary>
        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// The assigned tokenizer flags.
        /// </summary>
        [JsonProperty("tokenizerFlags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TokenizerFlags { get; set; }

        /// <summary>
        /// The word count flags.
        /// </summary>
        [JsonProperty("wordCountFlags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WordCountFlags { get; set; }

        /// <summary>
        /// The fuzzy index tuning settings.
        /// </summary>
        [JsonProperty("fuzzyIndexTuningSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FuzzyIndexTuningSettings FuzzyIndexTuningSettings { get; set; }

        /// <summary>
        /// Metadata (key-value list).
        /// </summary>
        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, object> Metadata { get; set; }
    }
}

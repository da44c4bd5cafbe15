using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// Describes a translation engine. LanguagePairDefinitions is the only required property and
    /// starts as an empty collection, so a new instance serializes without error. Resource types
    /// are written as enum names, not numbers, by StringEnumConverter.
    /// </summary>
    public class TranslationEngineDefinition
    {
        /// <summary>
        /// List of resource types available inside the translation engine.
        /// </summary>
        [JsonProperty("resourceTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ICollection<ResourceType> ResourceTypes { get; set; }

        /// <summary>
        /// An option to indicate whether the calls to this Engine will be async.
        /// Based on this option, an LSP can decide whether to use the engine synchronously or asynchronously.
        ///</summary>
        [JsonProperty("asyncCall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? AsyncCall { get; set; }

        /// <summary>
        /// Nullable flag that is omitted when null, so leaving it unset sends nothing rather than
        /// false.
        /// </summary>
        [JsonProperty("fallbackLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? FallbackLanguage { get; set; }

        /// <summary>
        /// Id of the Language processing rule in cloud to be used for translate and search operation.
        ///</summary>
        [JsonProperty("languageProcessingRuleId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageProcessingRuleId { get; set; }

        /// <summary>
        /// This defines list of resources types to use for storage only.
        /// It is useful for TMs because if they are both regular and filebased then you want to delegate 
        /// the selection to regular TMs only but still store the data in both of them.
        ///</summary>
        [JsonProperty("delegateSelectionForResource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> DelegateSelectionForResource { get; set; }

        /// <summary>
        /// Defines the sequence of types in which the resouce will be used. 
        /// It is used by the engine when performing searches for translation or storing translation, as well as by the client to show resource type selection in a certain order.
        /// The object’s properties MT/TM are the 2 resource types supported so far.
        /// </summary>
        [JsonProperty("sequence", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Sequence Sequence { get; set; }

        /// <summary>
        /// List of language pairs for the engine.
        ///</summary>
        [JsonProperty("languagePairDefinitions", Required = Required.Always)]
        public ICollection<LanguagePairDefinition> LanguagePairDefinitions { get; set; } = new Collection<LanguagePairDefinition>();
    }
}

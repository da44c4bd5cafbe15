/*
 * Defines the bodies of a translation call. A request bundles content, its definition and a
 * language pair. A response returns per-text results plus one status for each applied resource.
 * Response properties share one pattern: they are optional, and they are left out of the output
 * when null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.BestMatchService.Contracts.Translation.V2;
using System.Collections.Generic;

namespace Garletor.BestMatchService.Contracts.MTProxy.To.V2
{
    public class AppliedResourceStatus
    {
        /// <summary>
        /// StringEnumConverter writes the value by its enum name rather than its number, and reads
        /// names back. NullValueHandling.Ignore lets a JSON null be skipped rather than fail on
        /// this non-nullable property.
        /// </summary>
        [JsonProperty(PropertyName = "resourceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType ResourceType { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public Status Status { get; set; }

        /// <summary>
        /// Free text beside Status; omitted from output when null.
        /// </summary>
        [JsonProperty(PropertyName = "statusMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StatusMessage { get; set; }
    }

    /// <summary>
    /// Carries no attributes, so its keys follow the C# names under default serializer settings.
    /// LanguagePairContract is the same type that the response echoes back.
    /// </summary>
    public class TranslationRequest
    {
        public TranslationContentContract Content { get; set; }
        public TranslationDefinitionContract Definition { get; set; }
        public LanguagePairContract LanguagePair { get; set; }
    }

    public class TranslationResponse
    {
        /// <summary>
        /// The C# name is singular, while the JSON key is appliedResourcesStatus.
        /// </summary>
        [JsonProperty(PropertyName = "appliedResourcesStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IList<AppliedResourceStatus> AppliedResourceStatus { get; set; }

        [JsonProperty(PropertyName = "languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePairContract LanguagePair { get; set; }

        /// <summary>
        /// Holds one TranslationResultContract per source text. Each result in turn holds its list
        /// of proposals.
        /// </summary>
        [JsonProperty(PropertyName = "results", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IList<TranslationResultContract> Results { get; set; }
    }
}

/*
 * Describes a translation memory as the service returns it: identity, container, language
 * directions, templates, index settings, recompute state and metadata. Only Metadata carries a
 * JSON attribute.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class TranslationMemory
    {
        /// <summary>
        /// This Guid is non-nullable, so it reads as Guid.Empty when the JSON omits it; the other
        /// Guid ids behave the same.
        /// </summary>
        public Guid TranslationMemoryId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Guid ContainerId { get; set; }
        public RestContainer Container { get; set; }
        public List<RestLanguageDirection> LanguageDirections { get; set; }
        public Guid FieldTemplateId { get; set; }
        public Guid LanguageResourceTemplateId { get; set; }
        /// <summary>
        /// Recognizers, FuzzyIndexes, TokenizerFlags and WordCountFlags are plain strings rather
        /// than enums, so any value passes through.
        /// </summary>
        public string Recognizers { get; set; }
        public string FuzzyIndexes { get; set; }
        public string Copyright { get; set; }
        public DateTime CreatedOn { get; set; }
        public string OwnerId { get; set; }
        public string Location { get; set; }
        public string TokenizerFlags { get; set; }
        public string WordCountFlags { get; set; }
        public bool ShouldRecomputeStatistics { get; set; }
        /// <summary>
        /// Unlike CreatedOn this is nullable, so a missing value stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? LastRecomputeDate { get; set; }
        public int? LastRecomputeSize { get; set; }
        public RestFuzzyIndexTuningSettings FuzzyIndexTuningSettings { get; set; }

        /// <summary>
        /// Metadata goes through RestMetadataItemConverter instead of the default list handling, so its
        /// JSON shape is set by that converter.
        /// </summary>
        [JsonConverter(typeof(RestMetadataItemConverter))]
        public List<RestMetadataItem> Metadata { get; set; }
        public bool UsesLegacyHashes { get; set; }
        public bool UsesIdContextMatching { get; set; }
        /// <summary>
        /// This enum has no converter, so it uses the serializer's default enum form.
        /// </summary>
        public RestTextContextMatchType TextContextMatchType { get; set; }
    }
}

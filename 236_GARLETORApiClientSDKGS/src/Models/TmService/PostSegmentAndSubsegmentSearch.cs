/*
 * Request body for a combined segment and subsegment search against a list of translation
 * memories, carrying the content fragment, its surrounding context and the search settings. Every
 * property except TranslationMemories is written even when it is null or default, and a reference
 * loop in any of them stops serialization with an error.
 */
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class PostSegmentAndSubsegmentSearch
    {
        /// <summary>
        /// This list has no attribute of its own, so it follows the serializer's global null and
        /// default settings.
        /// </summary>
        public List<TranslationMemoryInfo> TranslationMemories { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestSubsegmentSearchSettings SubsegmentSettings { get; set; }

        /// <summary>
        /// This is a bool and defaults are included, so false is still sent as false rather than
        /// omitted.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool SearchForFuzzyWhenExactMatch { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string ResponseType { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public RestSearchSettings Settings { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public FragmentContext Context { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public Fragment Content { get; set; }
    }
}

/*
 * Extends the fragment search with the list of translation memories to query, subsegment settings
 * and a fuzzy-when-exact flag, with Newtonsoft.Json attributes controlling how they are read and
 * written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestSubsegmentFragmentSearch : RestFragmentSearch
    {
        /// <summary>
        /// Deserialization fails if this property is absent or null.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public List<TranslationMemoryInfo> TranslationMemories { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include,
            NullValueHandling = NullValueHandling.Include)]
        public RestSubsegmentSearchSettings SubsegmentSettings { get; set; }

        /// <summary>
        /// Because default values are included, false is still written out instead of being
        /// omitted.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include,
            NullValueHandling = NullValueHandling.Include)]
        public bool SearchForFuzzyWhenExactMatch { get; set; }
    }
}

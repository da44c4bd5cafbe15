using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Contains statistical information about a specific analysis query
    /// </summary>
    public class AnalysisFuzzy
    {
        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics
        /// </summary>
        [JsonProperty("countData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic CountData { get; set; }

        /// <summary>
        /// The category of the fuzzy match
        /// </summary>
        [JsonProperty("fuzzyMatchCategory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FuzzyMatchCategory FuzzyMatchCategory { get; set; }
    }

    /// <summary>
    /// Contains word/characters/segments/placeables/tags counts for a category
    /// </summary>
    public class AnalysisStatistic
    {
        /// <summary>
        /// The number of words of a category
        /// </summary>
        [JsonProperty("words", Required = Required.Always)]
        public int Words { get; set; }

        /// <summary>
        /// The number of segments of a category
        /// </summary>
        [JsonProperty("segments", Required = Required.Always)]
        public int Segments { get; set; }

        /// <summary>
        /// The number of characters of a category
        /// </summary>
        [JsonProperty("characters", Required = Required.Always)]
        public int Characters { get; set; }

        /// <summary>
        /// The number of placeables of a category
        /// </summary>
        [JsonProperty("placeables", Required = Required.Always)]
        public int Placeables { get; set; }

        /// <summary>
        /// The number of tags of a category
        /// </summary>
        [JsonProperty("tags", Required = Required.Always)]
        public int Tags { get; set; }
    }
    /// <summary>
    /// Contains word/character/segment/placeable/tag statistics for exact match, in-context exact match and perfect match categories
    /// </summary>
    public class AnalysisStatistics
    {
        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for exact match category
        /// </summary>
        [JsonProperty("exactMatch", Required = Required.Always)]
        public AnalysisStatistic ExactMatch { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for in-context exact match category
        /// </summary>
        [JsonProperty("inContextExactMatch", Required = Required.Always)]
        public AnalysisStatistic InContextExactMatch { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for perfect match category
        /// </summary>
        [JsonProperty("perfectMatch", Required = Required.Always)]
        public AnalysisStatistic PerfectMatch { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for repetitions category
        /// </summary>
        [JsonProperty("repetitions", Required = Required.Always)]
        public AnalysisStatistic Repetitions { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for total statistics
        /// </summary>
        [JsonProperty("total", Required = Required.Always)]
        public AnalysisStatistic Total { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for cross-document repetitions category
        /// </summary>
        [JsonProperty("crossDocumentRepetitions", Required = Required.Always)]
        public AnalysisStatistic CrossDocumentRepetitions { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for machine translation matches category
        /// </summary>
        [JsonProperty("machineTranslation", Required = Required.Always)]
        public AnalysisStatistic MachineTranslation { get; set; }

        /// <summary>
        /// An collection containing word/character/segment/placeable/tag statistics for fuzzy matches for difference match rate category
        /// </summary>
        [JsonProperty("fuzzy", Required = Required.Always)]
        public ICollection<AnalysisFuzzy> Fuzzy { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for new texts category
        /// </summary>
        [JsonProperty("new", Required = Required.Always)]
        public AnalysisStatistic New { get; set; }

        /// <summary>
        /// An object containing word/character/segment/placeable/tag statistics for locked texts category
        /// </summary>
        [JsonProperty("locked", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Locked { get; set; }
    }
}

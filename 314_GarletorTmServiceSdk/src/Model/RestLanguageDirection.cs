using System;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// The recompute and reindex members are nullable, while TuCount is not, so an absent count
    /// reads as 0.
    /// </summary>
    public class RestLanguageDirection
    {
        public Guid LanguageDirectionId { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public int? LastRecomputeSize { get; set; }
        public DateTime? LastRecomputeDate { get; set; }

        /// <summary>
        /// The last size of the index
        /// </summary>
        public int? LastReIndexSize { get; set; }

        /// <summary>
        /// The last datetime index was performed
        /// </summary>
        public DateTime? LastReIndexDate { get; set; }

        /// <summary>
        /// The number of translation units in the language direction
        /// </summary>
        public int TuCount { get; set; }
    }
}

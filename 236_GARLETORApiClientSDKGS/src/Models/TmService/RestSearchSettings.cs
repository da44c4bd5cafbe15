namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    /// <summary>
    /// Search settings; IncludeTokens defaults to true while the other booleans default to false.
    /// </summary>
    public class RestSearchSettings
    {
        public List<RestPenalty> Penalties { get; set; }
        /// <summary>
        /// This flag is a plain bool here, unlike the nullable one in the import settings.
        /// </summary>
        public bool CheckMatchingSublanguages { get; set; }
        public RestSortSpecification SortSpecification { get; set; }
        public int MinScore { get; set; }
        public int MaxResults { get; set; }
        public List<RestFilter> Filters { get; set; }
        public RestFilterExpression HardFilter { get; set; }
        public bool IncludeAlignmentData { get; set; }
        public RestAutoLocalizationSettings AutoLocalizationSettings { get; set; }
        public bool IncludeTokens { get; set; } = true;
        /// <summary>
        /// Left null unless the caller sets it, so it can be told apart from false.
        /// </summary>
        public bool? AdvancedTokenizationLegacyScoring { get; set; }
        
        /// <summary>
        /// Optional segmentation mode override for this search. If this
        /// property is set to auto, the main document and subsegment boundaries
        /// will be determined dynamically. If this property is set to manual, the
        /// main document segment boundaries will be those provided by the request.
        /// If this property is set to lockOriginalSegment, the main document segment
        /// boundaries will be those provided by the request and no subsegmentation will
        /// be applied. If this property is not set, the manual mode will be used.
        /// </summary>
        public SearchMode? Mode { get; set; }
    }
}

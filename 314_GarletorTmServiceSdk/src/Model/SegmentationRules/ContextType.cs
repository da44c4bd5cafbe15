namespace Garletor.TmService.Sdk.Model.SegmentationRules
{
    /// <summary>
    /// Defines the segmentation rules context type.
    /// </summary>
    public enum ContextType
    {
        /// <summary>
        /// The context type is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The context type is a match context.
        /// </summary>
        MatchContext,

        /// <summary>
        /// The context type is an abbreviation exception.
        /// </summary>
        AbbreviationException,

        /// <summary>
        /// The context type is an ordinal follower exception.
        /// </summary>
        OrdinalFollowerException,

        /// <summary>
        /// The context type is a lowercase follower exception.
        /// </summary>
        LowercaseFollowerException,

        /// <summary>
        /// The context type is an uncategorized exception.
        /// </summary>
        OtherException,

        /// <summary>
        /// The context type is an uncategorized match context.
        /// </summary>
        Other
    }
}

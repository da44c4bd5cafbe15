namespace Garletor.TmService.Sdk.Model.SegmentationRules
{
    /// <summary>
    /// Defines possible types of TM segmentation rules.
    /// </summary>
    public enum SegmentationRulesType
    {
        /// <summary>
        /// The type of SR is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The SR is sentence based.
        /// </summary>
        SentenceBased,

        /// <summary>
        /// The SR is paragraph based.
        /// </summary>
        ParagraphBased
    }
}

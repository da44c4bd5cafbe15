namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// An enumeration of segmentation rules types.
    /// </summary>
    /// <remarks>
    /// This indicates which type exactly the segmentation rule file is.
    /// </remarks>
    public enum SegmentationRulesType
    {
        /// <summary>
        /// Unknown is 0, so a default or unset value reads as Unknown.
        /// </summary>
        Unknown = 0, // 0x00000000
        SentenceBased = 1, // 0x00000001
        ParagraphBased = 2, // 0x00000002

    }
}

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// Defines SegmentationType of an inline tag
    /// </summary>
    public enum SegmentationType
    {
        /// <summary>
        /// Unknown is the first member and so the default value of an unset field.
        /// </summary>
        Unknown,
        /* Do not remove the tag - the engine will treat it as part of the
           text */
        IncludeWithText,
        /* Remove the tag, do not do any segmentation */
        Exclude
    }
}

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    /// <summary>
    /// SegmentationType defines include or exclude display text.
    /// </summary>
    public enum SegmentationType
    {
        /// <summary>
        /// The values are implicit and follow declaration order. Reordering changes the stored or
        /// cast numbers.
        /// </summary>
        Unknown,
        IncludeWithText,
        Exclude
    }
}

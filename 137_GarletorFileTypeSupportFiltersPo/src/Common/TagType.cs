namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    /// <summary>
    /// TagValue defines values for InlineTag type.
    /// </summary>
    public enum TagType
    {
        /// <summary>
        /// The values are implicit, so Unknown is 3 and is not the default. A default TagType is
        /// InlineStart.
        /// </summary>
        InlineStart,
        InlineEnd,
        InlinePlaceholder,
        Unknown
    }
}

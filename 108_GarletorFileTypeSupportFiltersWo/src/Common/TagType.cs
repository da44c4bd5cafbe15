namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// Defines the type of formatting Tag
    /// </summary>
    public enum TagType
    {
        /// <summary>
        /// Inline start and end tags form a pair around content, while a placeholder stands alone.
        /// </summary>
        InlineStart,
        InlineEnd,
        InlinePlaceholder,
        Structure,
        Unknown
    }
}

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    /// <summary>
    /// Defines the style types that depending on the
    /// selected tag properties.
    /// <remarks>
    /// To be PerfectieXLIFF compliant a tag can be either inline or structure. 
    /// Based on the type of tag, it will mark the content with: GARLETOR:Character – the inline tags or GARLETOR:Paragraph – the structure tags.
    /// </remarks>
    /// </summary>
    public enum StyleTypes
    {
        /// <summary>
        /// Defines character styles.
        /// </summary>
        Character,

        /// <summary>
        /// Defines paragraph styles.
        /// </summary>
        Paragraph
    }
}

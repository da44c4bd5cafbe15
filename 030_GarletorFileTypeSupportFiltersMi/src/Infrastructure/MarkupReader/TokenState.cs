namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// token states.
    /// </summary>
    public enum TokenState
    {
        /// <summary>
        /// beginning of token
        /// </summary>
        Begin,
        /// <summary>
        /// start of tag
        /// </summary>
        StartOfTag,
        /// <summary>
        /// end of empty tag
        /// </summary>
        EndOfEmptyTag,
        /// <summary>
        /// end of processing tag
        /// </summary>
        EndOfProcessingTag,
        /// <summary>
        /// text
        /// </summary>
        Text,
        /// <summary>
        /// whitespace
        /// </summary>
        Whitespace,
        /// <summary>
        /// whitespace in tag
        /// </summary>
        WhitespaceInTag,
        /// <summary>
        /// tag name
        /// </summary>
        TagName,
        /// <summary>
        /// processing tag name
        /// </summary>
        ProcessingTagName,
        /// <summary>
        ///  tag content
        /// </summary>
        TagContent,
        /// <summary>
        /// processing tag content
        /// </summary>
        ProcessingTagContent,
        /// <summary>
        /// attribute
        /// </summary>
        Attribute,
        /// <summary>
        /// attribute value
        /// </summary>
        AttributeValue
    }
}

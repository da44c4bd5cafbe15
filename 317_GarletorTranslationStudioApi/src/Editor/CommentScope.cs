namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Defines the scope of a comment on a <see cref="IDocumentComment"/>.
    /// </summary>
    public enum CommentScope
    {
        /// <summary>
        /// Unknown. This is the default.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The file scope. This is the highest scope. If the comment scope is File, the node containing the comment is
        /// the root node of the document.
        /// </summary>
        File,
        /// <summary>
        /// The paragraph scope. A comment with this scope pertains to a specific paragraph.
        /// </summary>
        Paragraph,
        /// <summary>
        /// The segment scope. A comment with this scope pertains to a specific segment.
        /// </summary>
        Segment,
        /// <summary>
        /// The range scope. A comment with this scope pertains to a range of characters, possibly spanning multiple paragraphs
        /// and segments.
        /// </summary>
        Range
    }
}

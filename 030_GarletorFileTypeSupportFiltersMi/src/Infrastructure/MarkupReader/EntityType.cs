namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// Types of input document entities
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// indicates entities representing non-whitespace text.
        /// </summary>
        Text,
        /// <summary>
        /// indicates entities representing markup tagsm e.g.'&lt;tag&gt;'
        /// </summary>
        StartTag,
        /// <summary>
        /// indicates entities representing end tag in markup, e.g.'&lt;/tag&gt;'
        /// </summary>
        EndTag,
        /// <summary>
        /// indicates entities representing empty tag e.g. '&lt;tag/&gt;'.
        /// </summary>
        EmptyTag,
        /// <summary>
        /// indicates that next input entity is unknown
        /// </summary>
        None,
        /// <summary>
        /// indicates entities representing whitespace characters.
        /// </summary>
        Whitespace,
        /// <summary>
        /// Other names the filters use: for text (the content or value of an element, a CDATA
        /// section, formula markup), for the start tag of a container element,
        /// for an end tag (the end of a scope) and for whitespace.
        /// </summary>
        Content = Text,
        Value = Text,
        Markup = Text,
        CDATA = Text,
        StartContainer = StartTag,
        ScopeEnd = EndTag,
        WhiteSpace = Whitespace,
        /// <summary>
        ///  indicates entities representing processing instructions.
        /// </summary>
        ProcessingInstruction,
        /// <summary>
        /// indicates entities representing comment markup.
        /// </summary>
        Comment
    }
}

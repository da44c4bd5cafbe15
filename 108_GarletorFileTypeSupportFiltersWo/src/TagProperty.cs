namespace Garletor.FileTypeSupport.Filters.Word
{
    /// <summary>
    /// Defines properties of an inline tag
    /// </summary>
    public enum TagProperty
    {
        /* Used when dealing with doc native tags
           They are also used when dealing with embedded objects (inline tags)
           and header footer paragraphs
        */
        Inline,
        /* Used when dealing with embedded objects (structural tags) */
        Structure
    }
}

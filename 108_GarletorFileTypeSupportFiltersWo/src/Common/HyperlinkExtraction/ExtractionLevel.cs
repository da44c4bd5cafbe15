namespace Garletor.FileTypeSupport.Filters.Word.Common.HyperlinkExtraction
{
    /// <summary>
    /// Whether hyperlinks are extracted: always, never, or their text only.
    /// </summary>
    public enum ExtractionLevel
    {
        True,
        False,
        Partial
    }
}

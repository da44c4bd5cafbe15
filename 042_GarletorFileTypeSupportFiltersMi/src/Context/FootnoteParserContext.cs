namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The paragraph units read from the footnotes part.
    /// </summary>
    internal class FootnoteParserContext : FootnoteAndEndnoteParserContext
    {
    }
}

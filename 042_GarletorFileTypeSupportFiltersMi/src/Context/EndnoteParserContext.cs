namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The paragraph units read from the endnotes part.
    /// </summary>
    internal class EndnoteParserContext : FootnoteAndEndnoteParserContext
    {
    }
}

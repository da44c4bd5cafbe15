namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    /// <summary>
    /// Qualified names shared by the paragraph dispatch configurations.
    /// </summary>
    internal static class CommonWordConstants
    {
        /// <summary>
        /// Paragraph content that carries nothing to translate and is marked handled as it is:
        /// proofing marks, move ranges and custom XML wrappers.
        /// </summary>
        public static readonly string[] ParagraphContent =
        {
            "w:proofErr", "w:moveFromRangeStart", "w:moveFromRangeEnd", "w:moveToRangeStart", "w:moveToRangeEnd",
            "w:customXml", "w:customXmlPr", "w:lastRenderedPageBreak", "w:noProof"
        };
    }
}

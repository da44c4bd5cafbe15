namespace Garletor.FileTypeSupport.Filters.Excel
{
    /// <summary>
    /// Provides the document text limit access in the Excel filter.
    /// </summary>
	public enum TextLimit
    {
        /// <summary>
        /// Default option. Display error message "Text Too Big. Conversion Terminated!" when total extracted text size in the whole file exceeds 524287 bytes.
        /// Note: Comment field must be considered in limit calculate process also in preview case. For example, if comment did not extract, then +8 in total extract text count.
        /// </summary>
        BreakConversion,

        /// <summary>
        /// Skip rest of text when total extracted text size in the whole file exceeds 524287 bytes, and continue process next sheet.
        /// </summary>
        Skip,

        /// <summary>
        ///  Skip rest of text when total extracted text size in the whole file exceeds 524287 bytes, and continue process next sheet.
        /// </summary>
        MakeShorter

    }

}

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// This enum specifies the different types of delimiters you can use for parsing.
    /// </summary>
    public enum DelimiterType
    {
        /// <summary>
        /// No explicit values are given, so reordering these members changes their integer values.
        /// </summary>
        Tab,
        Comma,
        OtherDelimiter,
        // The settings page names the third choice Other.
        Other = OtherDelimiter
    } ;
}

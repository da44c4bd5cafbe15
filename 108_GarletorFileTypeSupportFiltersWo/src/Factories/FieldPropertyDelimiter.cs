namespace Garletor.FileTypeSupport.Filters.Word.Factories
{
    /// <summary>
    /// Defines FieldPropertyDelimiter used in fields
    /// </summary>
    public enum FieldPropertyDelimiter
    {
        /// <summary>
        /// Invalid marks a field whose properties cannot be split at either the first or second
        /// space.
        /// </summary>
        FirstSpace,
        SecondSpace,
        Invalid
    }
}

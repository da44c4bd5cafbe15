namespace Garletor.FileTypeSupport.Filters.Excel
{
    /// <summary>
    /// TargetTextDirection provides an indication to the translation components
    /// regarding the direction of text to be used (LTR/RTL/Unknown).  Files that
    /// support an option to indicate a desired TargetTextDirection for the target
    /// language(s) may return a different value than the textual direction (TextDirection)
    /// of the original document.
    /// </summary>
    public enum TargetTextDirection
    {
        /// <summary>
        /// Undefined is 0 and is the default value, meaning no direction has been set; it is not
        /// the same as LeftToRight.
        /// </summary>
        Undefined,
        LeftToRight,
        RightToLeft
    }

}

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// Text direction of the target content
    /// </summary>
    public enum TargetTextDirection
    {
        /// <summary>
        /// Undefined is the default value, meaning no direction was set for the target.
        /// </summary>
        Undefined,
        LeftToRight,
        RightToLeft
    }
}

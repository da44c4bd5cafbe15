namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Defines a pattern  to find
    /// </summary>
    public enum RestPatternType
    {
        /// <summary>
        /// A literal string
        /// </summary>
        Literal,
        /// <summary>
        /// Regular expression pattern
        /// </summary>
        RegularExpression
    }
}

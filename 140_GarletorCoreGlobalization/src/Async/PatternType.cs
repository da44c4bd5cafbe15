namespace Garletor.Core.Globalization.Async
{
    /// <summary>
    /// Describe the pattern type used in converting date/time to string
    /// </summary>
    public enum PatternType
    {
        /// <summary>
        /// The values are powers of two, so they can be combined as bit flags.
        /// </summary>
        Unknown = 0,
        LongDate = 1,
        ShortDate = 2,
        ShortTime= 4,
        LongTime= 8,
    }
}

namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Specifies the desired separation logic between subsegments.
    /// </summary>
    public enum RestUnitSeparationMode
    {
        /// <summary>
        /// Specifies that Garletor decides the mode depending on the segment pair context.
        /// </summary>
        Auto = 0,

        /// <summary>
        /// Specifies that no space is inserted between subsegments.
        /// </summary>
        DeleteWhitespace,

        /// <summary>
        /// Specifies that a space is inserted between subsegments.
        /// </summary>
        InsertSpace,

        /// <summary>
        /// Specifies that a nonbreaking space is inserted between subsegments.
        /// </summary>
        InsertNonbreakingSpace,

        /// <summary>
        /// Specifies that a custom separator is used between subsegments.
        /// </summary>
        InsertSpecifiedSeparator
    }
}

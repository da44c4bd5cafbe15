namespace Garletor.LanguagePlatform.Core.EditDistance
{
    /// <summary>
    /// How a tag matches in a pair of alignment elements?
    /// </summary>
    public enum EditDistanceResolution
    {
        /// <summary>
        /// None is first, so it is 0 and default(EditDistanceResolution).
        /// </summary>
        None,
        Substitution,
        Deletion,
        Move,
        Other,
    }

    /// <summary>
    /// The operations of an edit distance computation.
    /// </summary>
    public enum EditOperation
    {
        /// <summary>
        /// Identity is first, so default(EditOperation) is Identity, not Undefined. A field never
        /// assigned reads as Identity.
        /// </summary>
        Identity,
        Change,
        Move,
        Insert,
        Delete,
        /// <summary>
        /// Undefined is last, value 5. Inserting a member before it shifts its number.
        /// </summary>
        Undefined,
    }
}

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents the usability type for a given object
    /// </summary>
    public enum ObjectUsability
    {
        /// <summary>
        /// Order runs from -1 to 1, so Editable sits between the other two.
        /// </summary>
        Unusable = -1,
        Editable = 0,
        Usable = 1
    }
}

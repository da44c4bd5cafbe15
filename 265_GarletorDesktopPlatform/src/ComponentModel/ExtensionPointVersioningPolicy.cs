namespace Garletor.ComponentModel
{
    /// <summary>
    /// What a new version of an extension point's contract does to the extensions of the old one.
    /// </summary>
    public enum ExtensionPointVersioningPolicy
    {
        /// <summary>
        /// Extensions of the old revision keep working.
        /// </summary>
        Compatible,

        /// <summary>
        /// The contract gets a new revision id; extensions of the old one are no longer loaded.
        /// </summary>
        RedefineRevision
    }
}

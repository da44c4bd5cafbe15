namespace Garletor.MultiTerm.Client.TerminologyProvider.Permission
{
    /// <summary>
    /// Represents a Indexes components permissions applied on a termbase.
    /// </summary>
    public interface IIndexPermission
    {
        /// <summary>
        /// Gets a value indicating the Label of the Index.
        /// </summary>
        /// <value>The Label associated with the Index.</value>
        string Label { get; }

        /// <summary>
        /// Gets a value indicating whether the Index is Readable.
        /// </summary>
        bool Read { get; }

        /// <summary>
        /// Gets a value indicating whether the Index is Writable.
        /// </summary>
        bool Write { get; }
    }
}

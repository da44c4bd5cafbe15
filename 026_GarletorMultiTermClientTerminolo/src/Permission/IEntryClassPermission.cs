namespace Garletor.MultiTerm.Client.TerminologyProvider.Permission
{
    /// <summary>
    /// Represents the permissions applied on an EntryClass.
    /// </summary>
    public interface IEntryClassPermission
    {
        /// <summary>
        /// Gets the Id of the predefined entry class.
        /// </summary>
        /// <value>The Id of the predefined entry class.</value>
        int Id { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is the default EntryClass for the associated termbase.
        /// </summary>
        /// <value><c>true</c> if this instance is the default EntryClass; otherwise, <c>false</c>.</value>
        bool IsDefault { get; }

        /// <summary>
        /// Gets the Name of the EntryClass.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether the EntryClass is Readable.
        /// </summary>
        bool Read { get; }

        /// <summary>
        /// Gets a value indicating whether the EntryClass is Writable.
        /// </summary>
        bool Write { get; }
    }
}

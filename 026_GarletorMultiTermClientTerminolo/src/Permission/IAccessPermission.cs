using System.Collections.Generic;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Permission
{
    /// <summary>
    /// Represents the permissions applied on a termbase.
    /// </summary>
    public interface IAccessPermission
    {
        /// <summary>
        /// Gets a value indicating whether the entry class can be changed.
        /// </summary>
        bool CanChangeEntryClass { get; }

        /// <summary>
        /// Gets a value indicating whether the Termbase Definition can be edited.
        /// </summary>
        bool CanEditTermbaseDefinition { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can export a collection.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can export; otherwise, <c>false</c>.
        /// </value>
        bool CanExport { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can import a collection on a content.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can import; otherwise, <c>false</c>.
        /// </value>
        bool CanImport { get; }

        /// <summary>
        /// Gets the Entry Classes permissions associated with the termbase.
        /// </summary>
        /// <value>The entry classes in this termbase.</value>
        IList<IEntryClassPermission> EntryClassesPermissions { get; }

        /// <summary>
        /// Gets a value indicating whether the  Entries level permissions are Readable.
        /// </summary>
        bool EntryLevelRead { get; }

        /// <summary>
        /// Gets a value indicating whether the Entries level permissions are Writable.
        /// </summary>
        bool EntryLevelWrite { get; }

        /// <summary>
        /// Gets the Indexes permissions associated with the termbase.
        /// </summary>
        /// <value>The indexes of the termbase.</value>
        IList<IIndexPermission> IndexesPermissions { get; }

        /// <summary>
        /// Gets a value indicating whether an InputModel is mandatory for all editor controling edition for this termbase.
        /// </summary>
        bool MustUseInputModel { get; }
    }
}

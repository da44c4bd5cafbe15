using Garletor.MultiTerm.Client.Api.Search;
using Garletor.MultiTerm.Core.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// Provides properties that are common to a termbase.
    /// </summary>
    public interface ITermbase
    {
        /// <summary>
        /// Specifies whether the termbase is connected or not.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// The name of the termbase.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The description of the termbase.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The copyright information of the termbase.
        /// </summary>
        string Copyright { get; }

        /// <summary>
        /// A bitmap image of the termbase's icon.
        /// </summary>
        Bitmap Icon { get; }

        /// <summary>
        /// A bitmap image of the termbase's splash screen.
        /// </summary>
        Bitmap Splash { get; }

        /// <summary>
        /// A path to the definition file for this termbase.
        /// </summary>
        string PdfFile { get; }

        /// <summary>
        /// The physical name of the termbase.
        /// </summary>
        string PhysicalName { get; }

        /// <summary>
        /// The location of the termbase.
        /// </summary>
        string Location { get; }

        /// <summary>
        /// Returns whether the SQL Server is started (if the termbase is SQL Server, otherwise returns true).
        /// </summary>
        bool Started { get; }

        /// <summary>
        /// The privilege that the logged-in user has for the termbase.
        /// </summary>
        RepositoryPrivilege Privilege { get; }

        /// <summary>
        /// Returns the unique ID of the termbase.
        /// </summary>
        string UniqueId { get; }

        /// <summary>
        /// The collection of source and target indices in this termbase that are readable.
        /// </summary>
        ReadOnlyCollection<DefinitionIndex> IndicesReadable { get; }

        /// <summary>
        /// The collection of source and target indices in this termbase that are writable.
        /// </summary>
        ReadOnlyCollection<DefinitionIndex> IndicesWriteable { get; }

        /// <summary>
        /// The collection of source and target indices in this termbase that are readable and writable.
        /// </summary>
        ReadOnlyCollection<DefinitionIndex> Indices { get; }

        /// <summary>
        /// The collection of locked entries.
        /// </summary>
        ReadOnlyCollection<string> LockedEntries { get; }

        /// <summary>
        /// Connects to the termbase. You must call Termbase.Connect before executing a Search().
        /// </summary>
        /// <returns>True if the connection was successful; false if not.</returns>
        bool Connect();

        /// <summary>
        /// Disconnects from the termbase.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Specifies the number of non-hidden entries in this termbase.
        /// </summary>
        int EntryCount { get; }

        /// <summary>
        /// Retrieves a previously searched entry; the entry will display according to the Termbase settings.
        /// </summary>
        /// <param name="entryId">The entry ID to retrieve.</param>
        /// <returns>An entry.</returns>
        Entry GetEntry(int entryId);

        /// <summary>
        /// Provides a hook into Termbase.GetEntry() so a custom set of indexes can be passed.
        /// </summary>
        /// <param name="entryId">The entry ID to retrieve.</param>
        /// <param name="indexes">A list of all the indexes to show in the entry.</param>
        /// <returns>An Entry.</returns>
        Entry GetEntry(int entryId, List<DefinitionIndex> indexes);

        /// <summary>
        /// Returns whether the specified index is supported.
        /// </summary>
        /// <param name="index">The index to query support for.</param>
        /// <returns>Returns true if the index is supported; false if not.</returns>
        bool IsIndexSupported(DefinitionIndex index);

        /// <summary>
        /// Returns whether the specified index is supported, allows a hook to check sublanguages.
        /// </summary>
        /// <param name="index">The index to query support for.</param>
        /// <param name="mustMatchSublanguage">States that the sublanguage of the index must also match.</param>
        /// <returns>Returns true if the index is supported; false if not.</returns>
        bool IsIndexSupported(DefinitionIndex index, bool mustMatchSublanguage);
    }
}

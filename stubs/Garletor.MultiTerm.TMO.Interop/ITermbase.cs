// Stand-in for the terminology engine's COM interop interface ITermbase (an open termbase); only the members that
// callers read. The native engine that implements it is not here.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ITermbase
    {
        /// <summary>The termbase's definition: its indexes and its definition XML.</summary>
        TermbaseDefinition Definition { get; }

        /// <summary>Facts about the termbase's content.</summary>
        ITermbaseInformation Information { get; }

        /// <summary>True for a termbase in a local file, false for one on a server.</summary>
        bool _IsLocal { get; }

        string Name { get; }

        /// <summary>The termbase file's path, or its address on the server.</summary>
        string _Path { get; }

        bool IsReadOnly { get; }

        /// <summary>What the signed-in user may do in the termbase.</summary>
        IAccessPermissions AccessPermissions { get; }

        FilterDefinitions FilterDefinitions { get; }

        LayoutDefinitions LayoutDefinitions { get; }

        ImportDefinitions ImportDefinitions { get; }

        ExportDefinitions ExportDefinitions { get; }

        InputModelDefinitions InputModelDefinitions { get; }

        Entries Entries { get; }

        /// <summary>The entries the termbase's users hold locked.</summary>
        System.Collections.ICollection LockedEntryInfos { get; }

        /// <summary>The entries with no term in one of the indexes, by entry number.</summary>
        IIncompleteEntries IncompleteEntries { get; }

        /// <summary>The terms of the index that more than one entry has.</summary>
        IHomonyms GetHomonyms(string IndexName, string CompareIndexName, string TargetIndexName);

        /// <summary>The local path of the icon the termbase's copyright holder supplies; empty when there is none.</summary>
        string DownloadedCopyrightIcoPath { get; }

        /// <summary>The local copy of the termbase's copyright splash image; empty when it has none.</summary>
        string DownloadedCopyrightSplashPath { get; }

        /// <summary>The local copy of the termbase's copyright information document; empty when it has none.</summary>
        string DownloadedCopyrightInfoPath { get; }

        /// <summary>When the termbase's use ends.</summary>
        System.DateTime ExpiryDate { get; }

        void Close();

        /// <summary>Deletes the termbase.</summary>
        void Delete();

        /// <summary>The connector the termbase was opened through (its TerminologyConnector property holds the client's connector).</summary>
        object _TermbaseConnector { get; }

        /// <summary>The termbase's name at its connector.</summary>
        string _TermbaseAPIName { get; }

        /// <summary>Whether the user may delete entries of the termbase.</summary>
        bool CanDeleteEntry { get; }

        /// <summary>Whether the user may copy entries of the termbase into new ones.</summary>
        bool CanCopyEntry { get; }

        /// <summary>Whether the user may merge entries of the termbase.</summary>
        bool CanMergeEntry { get; }

        /// <summary>Up to MaximumHits terms of the named index from StartTerm in the given direction, in index order.</summary>
        HitTerms Browse(string IndexName, string StartTerm, MtBrowseDirection Direction, int MaximumHits);
    }
}

/*
 * Contract for an open termbase that exposes its info, permissions, stored definitions, indexes,
 * filters and entries, and runs term searches between a source and a destination index. It extends
 * IDisposable, so callers dispose it when they are done with the termbase.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// An interface for managing a termbase
    /// </summary>
    public interface ITermbase : IDisposable
    {
        ITermbaseInfo TermbaseInfo { get; }

        IAccessPermission GetAccessPermissions();
        IList<IImportDefinition> GetImportDefinitions();
        IList<IExportDefinition> GetExportDefinitions();
        IList<IInputModelDefinition> GetInputModelDefinitions();
        IList<ISearchResult> Search(string text, IIndex source, IIndex destination, int maxResultsCount, int startingId, SearchMode mode, bool ignoreFilter, bool targetRequired);
        /// <summary>
        /// Unlike Search, this takes a term as well as an id for its starting point, and
        /// SearchPrevious takes a previous term and id in the same way.
        /// </summary>
        IList<ISearchResult> SearchNext(string text, IIndex source, IIndex destination, int maxResultsCount, string startingTerm, int startingId, SearchMode mode, bool ignoreFilter, bool targetRequired);
        IList<ISearchResult> SearchPrevious(string text, IIndex source, IIndex destination, int maxResultsCount, string previousTerm, int previousId, SearchMode mode, bool ignoreFilter, bool targetRequired);
        IList<IIndex> GetIndexes();
        void SetDefault(bool value);
        IEntry GetEntry(int id);
        /// <summary>
        /// Overload that also takes the indexes to use when getting the entry.
        /// </summary>
        IEntry GetEntry(int id, IEnumerable<IIndex> indexes);
        IList<IFilterDefinition> GetFilters();
        /// <summary>
        /// Settable, so callers can choose one of the definitions returned by GetFilters as the
        /// active filter.
        /// </summary>
        IFilterDefinition ActiveFilter { get; set; }
    	IDefinition Definition { get; }
    }
}

using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Client.TerminologyProvider.Permission;
using Garletor.MultiTerm.Core.Settings;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders
{
    /// <summary>
    /// MultiTerm Terminology Provider interface
    /// </summary>
    public interface IMultiTermTerminologyProvider : ITerminologyProvider, IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the provider is active.
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// Gets a value indicating whether the provider has expired.
        /// </summary>
        bool Expired { get; }

        /// <summary>
        /// Check the specified termbase to see whether database needs updating and update is available.
        /// </summary>
        /// <param name="termbase">Termbase</param>
        /// <param name="updatable">Update availability</param>
        /// <param name="newerVersion">Newer version availability</param>
        /// <returns>Whether update is required and available</returns>
        bool IsTermbaseUpToDate(string termbase, ref bool updatable, ref bool newerVersion);

        /// <summary>
        /// Updates MultiTerm 2.0 termbase to be used with new architecture. Assumes databse is on the local drive.
        /// </summary>
        /// <param name="settings">Termbase settings</param>
        void UpdateTermbase(TermbaseSettings settings);

        /// <summary>
        /// Gets CAT termbase access permissions
        /// </summary>
        /// <returns>CAT termbase access permissions</returns>
        IAccessPermission GetAccessPermissions();

        /// <summary>
        /// Gets the import definitions on the termbase.
        /// </summary>
        /// <returns>List of import definitions</returns>
        IList<IImportDefinition> GetImportDefinitions();

        /// <summary>
        /// Gets the export definitions on the termbase.
        /// </summary>
        /// <returns>List of export definitions</returns>
        IList<IExportDefinition> GetExportDefinitions();

        /// <summary>
        /// Gets the input model definitions on the termbase.
        /// </summary>
        /// <returns>List of input model definitions</returns>
        IList<IInputModelDefinition> GetInputModelDefinitions();


        /// <summary>
        /// Overload that can bypass the active filter and drop results without a target term.
        /// </summary>
        IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, int startingId, SearchMode mode, bool ignoreFilter, bool targetRequired);
        /// <summary>
        /// Paging forward continues from a given term and id; paging backward works the same way
        /// from a previous term and id.
        /// </summary>
        IList<SearchResult> SearchNext(string text, ILanguage source, ILanguage destination, int maxResultsCount, string startingTerm, int startingId, SearchMode mode, bool ignoreFilter, bool targetRequired);
        IList<SearchResult> SearchPrevious(string text, ILanguage source, ILanguage destination, int maxResultsCount, string previousTerm, int previousId, SearchMode mode, bool ignoreFilter, bool targetRequired);

        /// <summary>
        /// Filter used by searches unless ignoreFilter is set.
        /// </summary>
        IFilterDefinition ActiveFilter { get; set; }
    }
}

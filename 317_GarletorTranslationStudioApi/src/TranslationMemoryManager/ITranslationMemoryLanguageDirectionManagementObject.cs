using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    /// <summary>
    /// One language direction of a translation memory, with maintenance, import and export, and
    /// filter management.
    /// </summary>
    public interface ITranslationMemoryLanguageDirectionManagementObject : IMaintainableManagementObject, IOpenForMaintance
    {
        /// <summary>
        /// The language direction this object represents.
        /// </summary>
        ITranslationMemoryLanguageDirection LanguageDirection { get; }

        /// <summary>
        /// The language pair of this direction.
        /// </summary>
        LanguagePair LanguagePair { get; }

        /// <summary>
        /// Short description for display in list views.
        /// </summary>
        string ShortDescription { get; }

        /// <summary>
        /// A longer description of the language direction.
        /// </summary>
        string LanguageDirectionDescription { get; }

        /// <summary>
        /// The object instance for the Translation Memory containing this language direction.
        /// </summary>
        ITranslationMemoryManagementObject TranslationMemoryManagementObject { get; }

        /// <summary>
        /// The memory that contains this direction.
        /// </summary>
        ITranslationMemory TranslationMemory { get; }
        /// <summary>
        /// A session performing Maintenance operations on the language direction.
        /// </summary>
        IMaintenanceSession CurrentMaintenanceSession { get; }

        /// <summary>
        /// Returns <code>true</code> if the language direction is currently opened for maintenance.
        /// </summary>
        bool IsOpenForMaintenance { get; }

        /// <summary>
        /// Imports TMX files into the language direction.
        /// </summary>
        /// 
        /// <param name="ownerWindow">Parent window</param>
        bool Import(IWin32Window ownerWindow);

        /// <summary>
        /// Exports the language direction to a TMX file.
        /// </summary>
        bool Export();

        /// <summary>
        /// Aligns translated documents with the translation memory language direction.
        /// </summary>
        bool AlignTranslatedDocuments(IWin32Window ownerWindow);

        /// <summary>
        /// Performs batch editing of the TM fields.
        /// </summary>
        /// <param name="ownerWindow">Parent window</param>
        /// <returns></returns>
        bool BatchEdit(IWin32Window ownerWindow);

        /// <summary>
        /// Performs batch deletion on the TM language directions.
        /// </summary>
        /// <param name="ownerWindow">Parent window</param>
        /// <param name="translationMemoryManagementService">Translation memory management service</param>
        /// <returns></returns>
        bool BatchDelete(IWin32Window ownerWindow, ITranslationMemoryManagementService translationMemoryManagementService);


        /// <summary>
        /// Text search criteria that are applied together with CurrentFilter during maintenance.
        /// </summary>
        string FilterSourceText { get; set; }
        string FilterTargetText { get; set; }
        bool CaseSensitiveTextSearch { get; set; }
        bool AllowRegularExpressionsInTextSearch { get; set; }
        /// <summary>
        /// When true, the search returns duplicate units only.
        /// </summary>
        bool SearchDuplicatesOnly { get; set; }

        event System.EventHandler CurrentFilterChanged;

        event System.EventHandler AvailableFiltersChanged;

        /// <summary>
        /// Raised when the filters have to be updated.
        /// </summary>
        event System.EventHandler<RequireFilterUpdateEventArgs> RequireFilterUpdate;

        /// <summary>
        /// The filters offered for this direction. AvailableFiltersChanged is raised when this list
        /// changes.
        /// </summary>
        IList<INamedTmFilter> AvailableFilters { get; }

        /// <summary>
        /// Tells whether any filters besides the built-in ones exist.
        /// </summary>
        bool HasUserFilters { get; }

        INamedTmFilter CurrentFilter { get; set; }

        /// <summary>
        /// True while any filter has IsDirty set.
        /// </summary>
        bool HasUnsavedFilters { get; }

        void SaveFilter(INamedTmFilter toSave);

        void SaveCurrentFilter();

        void SaveAllFilters();

        /// <summary>
        /// Discards unsaved edits and restores the saved state of the filter.
        /// </summary>
        void RevertFilterToSaved(INamedTmFilter toRevert);

        /// <summary>
        /// On failure, invalidMessage carries the text that explains why the filter is invalid.
        /// </summary>
        bool IsFilterValid(INamedTmFilter filter, out string invalidMessage);

        /// <summary>
        /// Checks every filter and returns the first problem through invalidMessage.
        /// </summary>
        bool AreFiltersValid(out string invalidMessage);

        void RemoveFilter(INamedTmFilter toRemove);

        /// <summary>
        /// The isDirty value lets a new filter start out as unsaved.
        /// </summary>
        INamedTmFilter AddNewFilter(string name, FilterExpression expression, bool isDirty);

        INamedTmFilter AddNewFilter();

        /// <summary>
        /// Returns a name that clashes neither with existing filters nor with the names already in
        /// prevGeneratedUniqueNames. Pass that list when you create several names in one batch.
        /// </summary>
        string GetUniqueFilterName(string candidateName, IList<string> prevGeneratedUniqueNames);
    }
}

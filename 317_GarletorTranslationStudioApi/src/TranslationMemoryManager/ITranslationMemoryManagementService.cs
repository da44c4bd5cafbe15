using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    /// <summary>
    /// The translation memory manager's service: the memories and language resource groups it lists, the
    /// maintenance sessions open on their language directions, and the wizards that create memories.
    /// </summary>
    public interface ITranslationMemoryManagementService : IService
    {
        /// <summary>
        /// Raised when another maintenance session becomes the active one (or none is).
        /// </summary>
        event EventHandler ActiveMaintenanceSessionChanged;

        /// <summary>
        /// The session of the maintenance view part that has the focus; null when none is open.
        /// </summary>
        IMaintenanceSession ActiveMaintenanceSession { get; }

        MaintenanceSessionCollection MaintenanceSessions { get; }

        ITranslationMemoryMaintenanceSettings MaintenanceSettings { get; }

        /// <summary>
        /// The manager's view; null until the view has been created.
        /// </summary>
        ITranslationMemoryManagerView TranslationMemoryManagerView { get; }

        TranslationMemoryManagementObjectCollection TranslationMemories { get; }

        LanguageResourceGroupManagementObjectCollection LanguageResourceGroups { get; }

        ITranslationMemoryManagementObject GetTranslationMemoryManagementObject(Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory);

        ITranslationMemoryManagementObject OpenFileBasedTranslationMemory(string filePath);

        /// <summary>
        /// Lets the user pick server-based memories that fit the given language pairs (all when null).
        /// </summary>
        IEnumerable<Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory> SelectServerBasedTranslationMemoryList(LanguagePair[] languagePairs);

        /// <summary>
        /// The create wizards: each returns the new memory, or null when the user cancels.
        /// </summary>
        ITranslationMemoryManagementObject CreateTranslationMemory(bool allowOverwrite);

        ITranslationMemoryManagementObject CreateTranslationMemory(CultureInfo sourceLanguage, CultureInfo targetLanguage, bool canChangeLanguages, bool allowOverwrite);

        ITranslationMemoryManagementObject CreateTranslationMemory(ILanguageDirection[] languageDirections, bool allowOverwrite);

        ITranslationMemoryManagementObject CreateTranslationMemory(ITranslationMemoryLanguageDirectionManagementObject fromLanguageDirection);

        ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(Uri serverUri, string organizationPath);

        ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(CultureInfo sourceLanguage, CultureInfo targetLanguage, Uri serverUri, string organizationPath);

        ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(ILanguageDirection[] languageDirections, Uri serverUri, string organizationPath);

        ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(ITranslationMemoryLanguageDirectionManagementObject fromLanguageDirection);

        /// <summary>
        /// Closes every maintenance session open on the memory's language directions; false when one of them
        /// refused (pending changes the user kept).
        /// </summary>
        bool CloseAllMaintenanceSessions(ITranslationMemoryManagementObject translationMemory, bool force);

        ILanguageResourceGroupTemplateManagementObject CreateLanguageResourceGroup();

        ILanguageResourceGroupTemplateManagementObject OpenLanguageResourceGroup(string filePath);

        /// <summary>
        /// Asks the user for language resource template files and opens them.
        /// </summary>
        void OpenLanguageResourceGroups();
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// A translation project: its languages, files, tasks, reports and settings.
    /// </summary>
    public interface IProject : IProjectConfiguration, ISettingsBundleProvider, IObjectWithSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// Identifies the project.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The name of the project.
        /// </summary>
        string Name { get; }

        string Description { get; set; }

        /// <summary>
        /// The folder that holds the project file and the project's files.
        /// </summary>
        string LocalDataFolder { get; set; }

        /// <summary>
        /// The full path of the project file.
        /// </summary>
        string ProjectFilePath { get; }

        Language SourceLanguage { get; set; }

        Language[] TargetLanguages { get; }

        ProjectStatus Status { get; }

        ProjectType ProjectType { get; }

        DateTime CreatedAt { get; }

        IUser CreatedBy { get; }

        DateTime StartedAt { get; }

        DateTime CompletedAt { get; }

        DateTime DueDate { get; set; }

        ICustomer Customer { get; }

        /// <summary>
        /// The template the project was created from.
        /// </summary>
        IProjectTemplate ProjectTemplate { get; }

        /// <summary>
        /// The project whose translations this project refers to, if any.
        /// </summary>
        IProject ReferenceProject { get; }

        /// <summary>
        /// The analysis bands of the project.
        /// </summary>
        IAnalysisBand[] AnalysisBands { get; }

        IAutomaticTask[] AutomaticTasks { get; }

        IManualTask[] ManualTasks { get; }

        IProjectPackageImport[] ProjectPackageImportOperations { get; }

        IPublishProjectOperation PublishProjectOperation { get; }

        /// <summary>
        /// True when the project file exists on disk.
        /// </summary>
        bool Exists { get; }

        bool IsImported { get; }

        bool IsInPlace { get; }

        bool IsPublished { get; }

        bool IsCloudBased { get; }

        bool IsLCProject { get; }

        bool IsSecure { get; }

        bool IsProjectDisabled { get; set; }

        bool IsTaskHandleAndFileDownloadInProgress { get; set; }

        string AccountId { get; set; }

        string OfflineUserId { get; set; }

        string ProjectOrigin { get; set; }

        string IconPath { get; }

        string PackageConvertor { get; }

        string ServerUserName { get; }

        string EncryptionKey { get; }

        FolderStructureMigrationStatus FolderStructureMigration { get; set; }

        MigrationData MigrationData { get; set; }

        TranslationManagementSystemInfoSettings TranslationManagementSystemInfoSettings { get; }

        IServer Server { get; }

        ITermbase MasterTermbase { get; }

        IDictionary<Language, string> MasterTermbaseIndexes { get; }

        ITermbase[] Termbases { get; }

        ITranslationMemory MasterTranslationMemory { get; }

        ITranslationMemory ProjectTranslationMemory { get; }

        ITranslationMemory ReferenceTranslationMemory { get; }

        ITranslationMemory TemplateTranslationMemory { get; }

        void ChangeProjectName(string name);

        void ChangeCustomer(ICustomer customer);

        ILanguageDirection AddLanguageDirection(Language sourceLanguage, Language targetLanguage);

        void RemoveLanguageDirection(ILanguageDirection languageDirection);

        new ILanguageDirection GetLanguageDirection(Language sourceLanguage, Language targetLanguage);

        ILanguageDirection GetLanguageDirection(Language targetLanguage);

        void SetAnalysisBands(int[] minimumMatchValues);

        ITranslatableFile AddTranslatableFile(string filePath, string folderInProject);

        IBilingualReferenceFile AddBilingualReferenceFile(string filePath, ITranslatableFile translatableFile, Language targetLanguage, bool removeExisting);

        IProjectFile[] GetAllProjectFiles();

        /// <summary>
        /// The file with the language file id; null when the project has none.
        /// </summary>
        IProjectFile GetProjectFile(Guid languageFileGuid);

        IProjectFile[] GetProjectFiles(Language language);

        IProjectFile[] GetProjectFiles(Func<IProjectFile, bool> filter);

        IList<IProjectFile> GetPagedProjectFiles(Language language, int count, int skip);

        ITranslatableFile[] GetTranslatableFiles();

        ITranslatableFile[] GetTranslatableFiles(Language language);

        ITranslatableFile GetTranslatableFile(string filenameInProject, Language language);

        ITranslatableFile[] GetTranslatableFilesForTask(ITaskTemplate taskTemplate);

        IReferenceFile[] GetReferenceFiles();

        IProjectFile[] SplitIntoTargetLanguage(IProjectFile[] projectFiles, Language targetLanguage);

        IProjectFile[] SplitIntoTargetLanguages(IProjectFile[] projectFiles, SplitIntoTargetLanguagesProgressHandler progress);

        IAnalysisStatistics GetAnalysisStatistics(ILanguageDirection languageDirection);

        IConfirmationStatistics GetConfirmationStatistics(ILanguageDirection languageDirection);

        IReport[] GetAnalyseReport();

        IUser[] GetProjectUsers();

        void AddUsersToCache(IUser[] users);

        bool HasUserPermissionToCheckoutFiles(IProjectFile[] projectFiles, bool showMessage);

        IAutomaticCollaborativeTask CreateNewAutomaticTask(ITaskTemplate taskTemplate, IProjectFile[] projectFiles);

        IManualTask CreateNewManualTask(IManualTaskTemplate manualTaskTemplate);

        void RemoveManualTask(IManualTask manualTask);

        /// <summary>
        /// Whether the operation with this id may run on the project now.
        /// </summary>
        bool AllowsOperation(string operationId);

        /// <summary>
        /// Runs the project operation registered under this id.
        /// </summary>
        IProjectOperationResult ExecuteOperation(string operationId, params object[] args);

        Task<IProjectOperationResult> ExecuteOperationAsync(string operationId, params object[] args);

        /// <summary>
        /// Starts the project: writes it to its store and runs the start task template.
        /// </summary>
        void Start();

        /// <summary>
        /// Writes the project file.
        /// </summary>
        void Save();

        /// <summary>
        /// Reads the project again from its store.
        /// </summary>
        void ForceReload();

        /// <summary>
        /// Releases what the loaded project holds.
        /// </summary>
        void Unload();

        /// <summary>
        /// Removes the project from its provider and deletes its folder.
        /// </summary>
        void Delete();

        /// <summary>
        /// Gives the project and its items new identifiers.
        /// </summary>
        void RefreshGuids();
    }
}

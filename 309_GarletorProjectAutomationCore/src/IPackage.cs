using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Defines the public parts of a localization OM package.
    /// </summary>
    public interface IPackage
    {
        #region Properties
        /// <summary>
        /// Gets or sets the package convertor.
        /// </summary>
        string PackageConvertor { get; set; }
        /// <summary>
        /// Gets/sets the due date.
        /// </summary>
        DateTime DueDate { get; set; }
        /// <summary>
        /// Gets a local folder in which the project represented by this package will be created.
        /// </summary>
        /// <remarks>It is the consumer's responsibility to ensure the folder has no existing project files in it. If there are existing project
        /// files, they will all be deleted by the time the project is created.</remarks>
        string LocalProjectFolder { get; }
        /// <summary>
        /// Gets the source <see cref="Language"/>.
        /// </summary>
        Language SourceLanguage { get; }
        /// <summary>
        /// Gets the collection of target <see cref="Language"/>s.
        /// </summary>
        IEnumerable<Language> TargetLanguages { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Adds the language direction.
        /// </summary>
        /// <param name="sourceLanguage">Source language</param>
        /// <param name="targetLanguage">Target language</param>
        void AddLanguageDirection(Language sourceLanguage, Language targetLanguage);
        /// <summary>
        /// Updates the settings, with no language.
        /// </summary>
        void UpdateSettings(ISettingsBundle settings);
        /// <summary>
        /// Updates the language settings, with a language.
        /// </summary>
        /// <param name="targetLanguage">The language</param>
        /// <param name="settings">The settings bundle</param>
        void UpdateSettings(Language targetLanguage, ISettingsBundle settings);
        /// <summary>
        /// Gets the termbase configuration for the project.
        /// </summary>
        /// <param name="obtainCopy">Indicates whether to obtain a copy of the termbase configuration</param>
        /// <returns>Termbase configuration</returns>
        TermbaseConfiguration GetTermbaseConfiguration(bool obtainCopy);
        /// <summary>
        /// Updates the termbase configuration for the project.
        /// </summary>
        /// <param name="termbaseConfiguration">Termbase configuration</param>
        void UpdateTermbaseConfiguration(TermbaseConfiguration termbaseConfiguration);
        /// <summary>
        /// Gets the project setting.
        /// </summary>
        /// <returns>Setting bundle</returns>
        ISettingsBundle GetSettings();
        /// <summary>
        /// Gets the project setting for a target language.
        /// </summary>
        /// <param name="targetLanguage">Target language</param>
        /// <returns>Setting bundle</returns>
        ISettingsBundle GetSettings(Language targetLanguage);
        /// <summary>
        /// Exports the package to a local file.
        /// </summary>
        /// <param name="packageFilePath">Path to the local package file</param>
        /// <remarks>
        /// The package will contain a large list of settings related to project configuration (e.g., languages, TMs, etc).
        /// It is the consumer's responsibility to configure the package as needed prior to exporting it for import into
        /// another (or the same) server.
        /// </remarks>
        void Pack(string packageFilePath);
        /// <summary>
        /// Gets the file type configuration.
        /// </summary>
        /// <returns>File type configuration</returns>
        ProjectFileTypeConfiguration GetFileTypeConfiguration();
        /// <summary>
        /// Sets the analysis bands.
        /// </summary>
        /// <param name="minimumMatchValues">Minimum match values</param>
        void SetAnalysisBands(int[] minimumMatchValues);
        /// <summary>
        /// Adds a translatable file to the package.
        /// </summary>
        /// <remarks>
        /// The consumer may specify a specific <see cref="Guid"/> for the file, when the file is added to
        /// a language direction in the project. If the file GUID is set to <see cref="Guid.Empty"/>, a random
        /// one will be assigned by the server. A typical use case for specifying a specific file GUID applies
        /// when xlf files are generated from another installation of Studio, and it needs to be ensured that
        /// the server-side project file will be the same as one on the client. If a file corresponding to a
        /// supplied GUID is present in the package, the addition will fail. In this way we can ensure that
        /// we don't add assets with duplicate GUIDs to the package inadvertently.
        /// The referenceFileId tells the service that the file should be added as a reference file to use
        /// the segment information from that already analyzed file.
        /// The filterDefinitionId string tells the service which file type should be applied to the file.
        /// </remarks>
        /// <param name="fileToAdd">File to add</param>
        /// <param name="folderInProject">Folder in project</param>
        /// <param name="language">The language</param>
        /// <param name="id">The id</param>
        /// <param name="filterDefinitionId">The filter definition id</param>
        /// <param name="referenceFileId">The reference file id</param>
        /// <returns><see cref="ProjectFile"/> object, representing the added file</returns>
        ProjectFile AddTranslatableFile(string fileToAdd, string folderInProject, Language language, Guid id, string filterDefinitionId, Guid referenceFileId);
        /// <summary>
        /// Adds a reference file to extract text from, e.g. a TM.
        /// </summary>
        /// <param name="filePaths">A collection of reference files</param>
        /// <returns>Project file collection, representing the added files</returns>
        IEnumerable<ProjectFile> AddReferenceFiles(IEnumerable<string> filePaths);
        /// <summary>
        /// Runs an automatic task for a set of source files.
        /// </summary>
        /// <param name="projectFileIds">Project file id collection</param>
        /// <param name="taskTemplateId">Task template id</param>
        /// <param name="statusEventHandler">Status event handler</param>
        /// <param name="messageEventHandler">Message event handler</param>
        /// <returns>Automatic task object</returns>
        AutomaticTask RunAutomaticTask(IEnumerable<Guid> projectFileIds, string taskTemplateId, EventHandler<TaskStatusEventArgs> statusEventHandler, EventHandler<TaskMessageEventArgs> messageEventHandler);

        /// <summary>
        /// Runs a composite automatic task, which consists of one or more of the predfined automatic tasks.
        /// </summary>
        /// <param name="projectFileIds">Desirable project file ids to run the tasks for. Null means ALL files in project.</param>
        /// <param name="taskTemplateIds">An array of task templates, which shall be run.</param>
        /// <param name="complexTaskName">Name for the complex task. If null, &lt;Complex Task&gt; will be generated as a name.</param>
        /// <param name="statusEventHandler">Status event handler.</param>
        /// <param name="messageEventHandler">Message event handler.</param>
        /// <returns>Task sequence which represents the complex task which was run.</returns>
        TaskSequence RunAutomaticTasks(IEnumerable<Guid> projectFileIds, IEnumerable<string> taskTemplateIds, string complexTaskName, EventHandler<TaskStatusEventArgs> statusEventHandler, EventHandler<TaskMessageEventArgs> messageEventHandler);
        /// <summary>
        /// Gets the target language files.
        /// </summary>
        /// <param name="targetLanguage">Target language</param>
        /// <returns>Project file collection</returns>
        IEnumerable<ProjectFile> GetTargetLanguageFiles(Language targetLanguage);
        /// <summary>
        /// Gets the translatable files.
        /// </summary>
        /// <returns>Project file collection</returns>
        IEnumerable<ProjectFile> GetTranslatableFiles();

        /// <summary>
        /// Gets the translation provider configuration.
        /// </summary>
        TranslationProviderConfiguration GetTranslationProviderConfiguration();
        /// <summary>
        /// Updates the translation provider configuration.
        /// </summary>
        void UpdateTranslationProviderConfiguration(TranslationProviderConfiguration translationProviderConfiguration);
        /// <summary>
        /// Creates a manual task in the project.
        /// </summary>
        /// <remarks>The information supplied to the method is used to create the new manual task.
        /// After creating the task, one can call the Complete method on it, specifying output parameters
        /// (e.g., output folders, etc) for the task. The task only accepts one output folder, and this folder
        /// will serve as a representation of the task's output. It is the consumer's responsibility to then
        /// copy files into this output folder.</remarks>
        /// <param name="inputFiles">Task file info collection</param>
        ManualTask CreateManualTask(string manualTaskName, string assignToUser, DateTime dueDate, IEnumerable<TaskFileInfo> inputFiles);

        /// <summary>
        /// Gets all of the (populated) translatable files of all created manual tasks. Populated indicates that
        /// they contain the output of the manual task, i.e. the processed files.
        /// </summary>
        /// <returns>File collection.</returns>
        IEnumerable<ProjectFile> GetManualTasksTranslatableFiles();

        /// <summary>
        /// Gets all of the translation memory instances associated with the package.
        /// </summary>
        /// <param name="performUpdateOnly">if <c>true</c>, indicates whether to perform an update.</param>
        /// <returns>Translation memory collection.</returns>
        IEnumerable<ITranslationMemory> GetTranslationMemoryInstances(bool performUpdateOnly);
        #endregion
    }
}

/*
 * Wraps one project API IProject from AutomationProjects.Provider, either created new and saved at
 * once or imported from a project file. It exposes the project's files, settings, translation
 * providers, termbases and automatic tasks in the automation's own types. Reads build fresh
 * automation objects from the project (ToProjectFile, ToConfiguration, GetTermbaseConfiguration),
 * and updates convert those objects back and hand them to the project. Settings go out as copies
 * and come back through UpdateSettings. Construction, adding files, provider and termbase updates,
 * task runs, Save and Delete run inside Map, which hands exceptions to ExceptionMapper. Every
 * per-language call first resolves the language direction and throws when the project has no such
 * target language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased.Internal;
using AutomaticTask = Garletor.ProjectAutomation.Core.AutomaticTask;
using AutomaticTaskExecuter = Garletor.ProjectApi.Implementation.AutomaticTaskExecuter;
using ExecutionMessage = Garletor.ProjectAutomation.Core.ExecutionMessage;
using ProjectFile = Garletor.ProjectAutomation.Core.ProjectFile;
using TaskReport = Garletor.ProjectAutomation.Core.TaskReport;
using TaskSequence = Garletor.ProjectAutomation.Core.TaskSequence;

namespace Garletor.ProjectAutomation.FileBased
{
    /// <summary>
    /// A project kept in a project file (.sdlproj) with its files in its folder: created from a
    /// <see cref="ProjectInfo"/> (and a template), or opened from its file. Errors of the project
    /// API come as <see cref="ProjectAutomationException"/>.
    /// </summary>
    public class FileBasedProject
    {
        /// <summary>
        /// Set once by a constructor, from CreateNewProject or ImportProject; every member reads or
        /// changes the project through it.
        /// </summary>
        private readonly IProject _project;

        /// <summary>
        /// Creates a project in <see cref="ProjectInfo.LocalProjectFolder"/>, which must be empty
        /// or not exist yet, with a language direction for each target language.
        /// </summary>
        public FileBasedProject(ProjectInfo projectInfo)
            : this(projectInfo, null)
        {
        }

        /// <summary>
        /// As <see cref="FileBasedProject(ProjectInfo)"/>, with the settings, translation
        /// providers and termbases of the template.
        /// </summary>
        public FileBasedProject(ProjectInfo projectInfo, ProjectTemplateReference projectTemplate)
        {
            if (projectInfo == null)
            {
                throw new ArgumentNullException("projectInfo");
            }
            // Name, source language and folder are required. Target languages and the template may
            // be null; null target languages are passed on as an empty array.
            if (string.IsNullOrEmpty(projectInfo.Name) || projectInfo.SourceLanguage == null || string.IsNullOrEmpty(projectInfo.LocalProjectFolder))
            {
                throw new ProjectAutomationException(StringResources.ProjectInfo_Incomplete);
            }
            // Opening the template, creating the project and saving it all run inside Map, so an
            // exception from any of these steps comes out mapped.
            _project = Map(() =>
            {
                IProjectsProvider provider = AutomationProjects.Provider;
                // OpenTemplate reuses a template the provider already knows by the file's guid and
                // imports the file only when it has none.
                IProjectTemplate template = projectTemplate == null ? null : OpenTemplate(provider, projectTemplate.FilePath);
                // Path.GetFullPath makes a relative folder absolute against the process's current
                // directory before the provider sees it.
                IProject project = provider.CreateNewProject(projectInfo.Name, projectInfo.SourceLanguage,
                    projectInfo.TargetLanguages ?? new Language[0], template, Path.GetFullPath(projectInfo.LocalProjectFolder));
                // Description and due date are set only when given; otherwise the values
                // CreateNewProject produced stay.
                if (projectInfo.Description != null)
                {
                    project.Description = projectInfo.Description;
                }
                if (projectInfo.DueDate.HasValue)
                {
                    project.DueDate = projectInfo.DueDate.Value;
                }
                // The project is saved before it is returned, so its project file is written as
                // soon as the object exists.
                project.Save();
                return project;
            });
        }

        /// <summary>
        /// Opens the project of the project file.
        /// </summary>
        public FileBasedProject(string projectFilePath)
        {
            if (string.IsNullOrEmpty(projectFilePath))
            {
                throw new ArgumentNullException("projectFilePath");
            }
            // The path is made absolute before import; provider errors are mapped as in the other
            // constructor.
            _project = Map(() => AutomationProjects.Provider.ImportProject(Path.GetFullPath(projectFilePath)));
        }

        /// <summary>
        /// The project file.
        /// </summary>
        public string FilePath
        {
            get { return _project.ProjectFilePath; }
        }

        /// <summary>
        /// The details of the project as they are now.
        /// </summary>
        public ProjectInfo GetProjectInfo()
        {
            // Each call builds a new ProjectInfo from the project's current values, so later
            // changes to the project do not show in a ProjectInfo already returned.
            return new ProjectInfo
            {
                Id = _project.Guid,
                Name = _project.Name,
                Description = _project.Description,
                LocalProjectFolder = _project.LocalDataFolder,
                SourceLanguage = _project.SourceLanguage,
                TargetLanguages = _project.LanguageDirections.Select(d => d.TargetLanguage).ToArray(),
                DueDate = _project.DueDate == DateTime.MinValue ? null : _project.DueDate,
                CreatedAt = _project.CreatedAt,
                CreatedBy = _project.CreatedBy == null ? null : _project.CreatedBy.UserId,
                Status = (Core.ProjectStatus)Enum.Parse(typeof(Core.ProjectStatus), _project.Status.ToString()),
            };
        }

        #region Files

        /// <summary>
        /// Adds the files as translatable source files at the top of the project.
        /// </summary>
        public ProjectFile[] AddFiles(string[] filePaths)
        {
            // An empty folder name places the files at the top of the project.
            return AddFiles(filePaths, string.Empty);
        }

        /// <summary>
        /// Adds the files as translatable source files under the folder of the project.
        /// </summary>
        public ProjectFile[] AddFiles(string[] filePaths, string folderInProject)
        {
            if (filePaths == null)
            {
                throw new ArgumentNullException("filePaths");
            }
            // The files are added in the order given, and the result follows that order. If one
            // file fails, the files before it stay added and the mapped exception is thrown.
            return Map(() => filePaths.Select(p => ToProjectFile(_project.AddTranslatableFile(p, folderInProject))).ToArray());
        }

        /// <summary>
        /// Adds the files of the folder (and, with <paramref name="recursive"/>, of its subfolders,
        /// which become folders of the project).
        /// </summary>
        public ProjectFile[] AddFolderWithFiles(string folderPath, bool recursive)
        {
            // The absolute root is used both for the search and for cutting each file's folder out
            // of its path in the loop below.
            string root = Path.GetFullPath(folderPath);
            List<ProjectFile> added = new List<ProjectFile>();
            // Files are sorted ordinally because Directory.GetFiles does not promise an order.
            // This keeps the order in which files are added the same from run to run.
            foreach (string file in Directory.GetFiles(root, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).OrderBy(f => f, StringComparer.Ordinal))
            {
                // Example: root C:\src and file C:\src\docs\a.txt give the directory C:\src\docs;
                // the substring after the root is \docs, and trimming leaves docs. A file directly
                // in the root gives an empty folder, which means the top of the project.
                string folder = Path.GetDirectoryName(file).Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                // Each file goes through AddFiles on its own so that it gets its own folder; a
                // failure stops the loop with the earlier files already added.
                added.AddRange(AddFiles(new[] { file }, folder));
            }
            return added.ToArray();
        }

        /// <summary>
        /// The files of the project in its source language.
        /// </summary>
        public ProjectFile[] GetSourceLanguageFiles()
        {
            return _project.GetProjectFiles(_project.SourceLanguage).Select(ToProjectFile).ToArray();
        }

        /// <summary>
        /// The files of the project in the target language.
        /// </summary>
        public ProjectFile[] GetTargetLanguageFiles(Language targetLanguage)
        {
            // Only the check's exception matters here: a null or unknown target language throws
            // before the files are read.
            CheckTargetLanguage(targetLanguage);
            return _project.GetProjectFiles(targetLanguage).Select(ToProjectFile).ToArray();
        }

        /// <summary>
        /// The file with the id, in whichever language it is.
        /// </summary>
        public ProjectFile GetFile(Guid fileId)
        {
            // ProjectApiFile throws ProjectAutomationException when no file of any language has
            // the id, so the result is never null.
            return ToProjectFile(ProjectApiFile(fileId));
        }

        #endregion

        #region Settings

        /// <summary>
        /// The settings of the project; changes take effect through <see cref="UpdateSettings(ISettingsBundle)"/>.
        /// </summary>
        public ISettingsBundle GetSettings()
        {
            // The returned bundle is a copy with the same parent. Edits to it reach the project
            // only when passed back through UpdateSettings.
            return Copy(_project.Settings);
        }

        /// <summary>
        /// The settings of the language direction into the target language; those it does not set
        /// itself come from the project.
        /// </summary>
        public ISettingsBundle GetSettings(Language targetLanguage)
        {
            // LanguageDirection throws for a null or unknown target language; the copy keeps the
            // direction bundle's parent.
            return Copy(LanguageDirection(targetLanguage).Settings);
        }

        /// <summary>
        /// Takes the settings groups of the bundle into the project's settings.
        /// </summary>
        public void UpdateSettings(ISettingsBundle settings)
        {
            // Only the groups the given bundle holds are imported; groups it does not hold keep
            // their values in the project.
            Import(settings, _project.Settings);
        }

        /// <summary>
        /// Takes the settings groups of the bundle into the settings of the language direction.
        /// </summary>
        public void UpdateSettings(Language targetLanguage, ISettingsBundle settings)
        {
            Import(settings, LanguageDirection(targetLanguage).Settings);
        }

        #endregion

        #region Translation providers and termbases

        /// <summary>
        /// The translation providers of the project.
        /// </summary>
        public TranslationProviderConfiguration GetTranslationProviderConfiguration()
        {
            // A project with no cascade item yields an empty configuration rather than null.
            return ToConfiguration(_project.CascadeItem);
        }

        /// <summary>
        /// The translation providers of the language direction into the target language.
        /// </summary>
        public TranslationProviderConfiguration GetTranslationProviderConfiguration(Language targetLanguage)
        {
            return ToConfiguration(LanguageDirection(targetLanguage).CascadeItem);
        }

        /// <summary>
        /// ToCascade runs inside Map here, so a null configuration's ArgumentNullException also
        /// passes through ExceptionMapper.
        /// </summary>
        public void UpdateTranslationProviderConfiguration(TranslationProviderConfiguration configuration)
        {
            Map(() => _project.CascadeItem.Update(ToCascade(configuration)));
        }

        public void UpdateTranslationProviderConfiguration(Language targetLanguage, TranslationProviderConfiguration configuration)
        {
            // Here the conversion runs before Map, so a null configuration throws
            // ArgumentNullException directly, before the target language is checked.
            ProjectCascadeItem cascade = ToCascade(configuration);
            Map(() => LanguageDirection(targetLanguage).CascadeItem.Update(cascade));
        }

        /// <summary>
        /// The termbases of the project.
        /// </summary>
        public TermbaseConfiguration GetTermbaseConfiguration()
        {
            TermbaseConfiguration result = new TermbaseConfiguration();
            IProjectTermbaseConfiguration configuration = _project.TermbaseConfiguration;
            // With no termbase configuration in the project, the result has no termbases, indexes,
            // recognition options or server URI.
            if (configuration == null)
            {
                return result;
            }
            foreach (IProjectTermbase termbase in configuration.Termbases)
            {
                // A server termbase is built from its name and settings XML. A local one gets its
                // file path from the settings XML, or its name when there is no XML (see
                // LocalTermbasePath).
                Termbase item = termbase.IsServerTermbase()
                    ? new ServerTermbase(termbase.Name, termbase.SettingsXml)
                    : new LocalTermbase(LocalTermbasePath(termbase));
                // These four properties are set after construction for both kinds, so both carry
                // the project's name, XML, enabled flag and filter name.
                item.Name = termbase.Name;
                item.SettingsXml = termbase.SettingsXml;
                item.Enabled = termbase.Enabled;
                item.Filter = termbase.Filter == null ? null : termbase.Filter.Name;
                result.Termbases.Add(item);
            }
            foreach (IProjectTermbaseLanguageIndex index in configuration.LanguageIndexes)
            {
                // A language index with no termbase index is kept, with a null index.
                result.LanguageIndexes.Add(new TermbaseLanguageIndex(index.Language,
                    index.TermbaseIndex == null ? null : new TermbaseIndex(index.TermbaseIndex.Name)));
            }
            IProjectTermbaseRecognitionOptions options = configuration.RecognitionOptions;
            result.RecognitionOptions = new TermRecognitionOptions
            {
                MinimumMatchValue = options.MinimumMatchValue,
                SearchDepth = options.SearchDepth,
                SearchOrder = (Core.TermbaseSearchOrder)(int)options.SearchOrder,
                ShowWithNoAvailableTranslation = options.ShowWithNoAvailableTranslation,
                AllowOverlappingTerms = options.AllowOverlappingTerms
            };
            if (configuration.TermbaseServer != null)
            {
                // The server URI is stored as a string and is null when the server entry has no
                // connection URI.
                result.TermbaseServerUri = configuration.TermbaseServer.ServerConnectionUri == null ? null : configuration.TermbaseServer.ServerConnectionUri.ToString();
            }
            return result;
        }

        /// <summary>
        /// The termbases of the project; the configuration is always made afresh from the project, so it is a copy
        /// either way.
        /// </summary>
        public TermbaseConfiguration GetTermbaseConfiguration(bool obtainCopy)
        {
            // obtainCopy is not used: GetTermbaseConfiguration builds a new object on every call.
            return GetTermbaseConfiguration();
        }

        /// <summary>
        /// Replaces the project's termbases, their language indexes and recognition options.
        /// </summary>
        public void UpdateTermbaseConfiguration(TermbaseConfiguration termbaseConfiguration)
        {
            if (termbaseConfiguration == null)
            {
                throw new ArgumentNullException("termbaseConfiguration");
            }
            Map(() =>
            {
                // All changes go to the object Copy returns, and that object is assigned to the
                // project only on the last line. If any step before it throws, nothing is
                // assigned.
                IProjectTermbaseConfiguration configuration = _project.TermbaseConfiguration.Copy();
                IProjectTermbaseConfigurationFactory factory = configuration.Factory;
                // A server is set only when a URI is given; an empty URI leaves whatever server
                // the copied configuration already held.
                if (!string.IsNullOrEmpty(termbaseConfiguration.TermbaseServerUri))
                {
                    configuration.TermbaseServer = factory.CreateTermbaseServer(new Uri(termbaseConfiguration.TermbaseServerUri));
                }
                // Termbases are replaced as a whole, in the order of the given configuration.
                configuration.Termbases.Clear();
                foreach (Termbase termbase in termbaseConfiguration.Termbases)
                {
                    // When a termbase has no settings XML, a local termbase gets XML built from
                    // its file path; a server termbase gets null.
                    configuration.Termbases.Add(new ProjectApi.Implementation.TermbaseApi.ProjectTermbase(termbase.Name,
                        termbase.SettingsXml ?? LocalTermbaseSettings(termbase as LocalTermbase), null, termbase.Enabled));
                }
                configuration.LanguageIndexes.Clear();
                foreach (TermbaseLanguageIndex index in termbaseConfiguration.LanguageIndexes)
                {
                    configuration.LanguageIndexes.Add(factory.CreateTermbaseLanguageIndex(index.ProjectLanguage,
                        index.TermbaseIndex == null ? null : factory.CreateTermbaseIndex(index.TermbaseIndex.Name)));
                }
                // Null recognition options are written as the defaults of a new
                // TermRecognitionOptions.
                TermRecognitionOptions options = termbaseConfiguration.RecognitionOptions ?? new TermRecognitionOptions();
                configuration.RecognitionOptions.MinimumMatchValue = options.MinimumMatchValue;
                configuration.RecognitionOptions.SearchDepth = options.SearchDepth;
                // Converted by number, like the reverse conversion in GetTermbaseConfiguration.
                configuration.RecognitionOptions.SearchOrder = (ProjectApi.TermbaseApi.TermbaseSearchOrder)(int)options.SearchOrder;
                configuration.RecognitionOptions.ShowWithNoAvailableTranslation = options.ShowWithNoAvailableTranslation;
                configuration.RecognitionOptions.AllowOverlappingTerms = options.AllowOverlappingTerms;
                _project.TermbaseConfiguration = configuration;
            });
        }

        #endregion

        #region Automatic tasks

        /// <summary>
        /// Runs the automatic task on the project files (all translatable files of the project when
        /// <paramref name="projectFileIds"/> is null) and saves the project; its status changes and
        /// messages go to the handlers as it runs.
        /// </summary>
        public AutomaticTask RunAutomaticTask(IEnumerable<Guid> projectFileIds, string taskTemplateId,
            EventHandler<TaskStatusEventArgs> statusEventHandler, EventHandler<TaskMessageEventArgs> messageEventHandler)
        {
            // The template is resolved outside Map, so an unknown id throws
            // ProjectAutomationException without going through ExceptionMapper.
            ITaskTemplate template = TaskTemplate(taskTemplateId);
            return Map(() => Run(template, projectFileIds, statusEventHandler, messageEventHandler));
        }

        /// <summary>
        /// Runs the automatic tasks one after another as one complex task, each on the files the one
        /// before handed on, and saves the project.
        /// </summary>
        public TaskSequence RunAutomaticTasks(IEnumerable<Guid> projectFileIds, IEnumerable<string> taskTemplateIds, string complexTaskName,
            EventHandler<TaskStatusEventArgs> statusEventHandler, EventHandler<TaskMessageEventArgs> messageEventHandler)
        {
            if (taskTemplateIds == null)
            {
                throw new ArgumentNullException("taskTemplateIds");
            }
            // Every id is resolved before the complex template is built, so one unknown id stops
            // the call before any task runs.
            ITaskTemplate[] templates = taskTemplateIds.Select(TaskTemplate).ToArray();
            // A null name becomes "<Complex Task>".
            IComplexTaskTemplate complexTemplate = Workflow.CreateComplexTaskTemplate(complexTaskName ?? "<Complex Task>", string.Empty, templates);
            AutomaticTask task = Map(() => Run(complexTemplate, projectFileIds, statusEventHandler, messageEventHandler));
            // The sequence wraps the single complex task as its only sub-task and copies that
            // task's status and output files.
            return new TaskSequence { SubTasks = new[] { task }, Status = task.Status, OutputFiles = task.OutputFiles };
        }

        private ProjectApi.Implementation.Workflow Workflow
        {
            // This cast ties the class to the concrete project API Project; any other IProject
            // implementation throws InvalidCastException here.
            get { return ((ProjectApi.Implementation.Project)_project).WorkflowImpl; }
        }

        private ITaskTemplate TaskTemplate(string taskTemplateId)
        {
            // A null or empty id skips the lookup and reports the id as unknown, just as an id the
            // workflow does not know.
            ITaskTemplate template = string.IsNullOrEmpty(taskTemplateId) ? null : Workflow.GetTaskTemplateById(taskTemplateId);
            if (template == null)
            {
                throw new ProjectAutomationException(string.Format(StringResources.Task_UnknownTaskTemplate, taskTemplateId));
            }
            return template;
        }

        private AutomaticTask Run(ITaskTemplate template, IEnumerable<Guid> projectFileIds,
            EventHandler<TaskStatusEventArgs> statusEventHandler, EventHandler<TaskMessageEventArgs> messageEventHandler)
        {
            // Null ids mean every translatable file of the project. Otherwise each id is looked
            // up, and the first unknown id throws before a task is created.
            IProjectFile[] files = projectFileIds == null
                ? _project.GetAllProjectFiles().OfType<ITranslatableFile>().Cast<IProjectFile>().ToArray()
                : projectFileIds.Select(ProjectApiFile).ToArray();
            IAutomaticTask task = _project.CreateNewAutomaticTask(template, files);
            if (statusEventHandler != null)
            {
                // The handlers receive this project as sender, and the status and percentage are
                // read from the task when each event fires.
                task.StatusChanged += (sender, e) => statusEventHandler(this, new TaskStatusEventArgs(ToTaskStatus(task.Status), task.PercentComplete));
            }
            if (messageEventHandler != null)
            {
                task.MessageReported += (sender, e) => messageEventHandler(this, new TaskMessageEventArgs(ToMessage(e.Message)));
            }
            // The project is saved after Execute returns, so the task and its results are written
            // to the project file before they are converted.
            new AutomaticTaskExecuter(task).Execute();
            _project.Save();
            return ToAutomaticTask(task);
        }

        private IProjectFile ProjectApiFile(Guid fileId)
        {
            // The search covers files of all languages and takes the first match.
            IProjectFile file = _project.GetAllProjectFiles().FirstOrDefault(f => f.Guid == fileId);
            if (file == null)
            {
                throw new ProjectAutomationException(string.Format(StringResources.Project_FileNotFound, fileId));
            }
            return file;
        }

        #endregion

        /// <summary>
        /// Writes the project file.
        /// </summary>
        public void Save()
        {
            Map(() => _project.Save());
        }

        /// <summary>
        /// Deletes the project and its folder.
        /// </summary>
        public void Delete()
        {
            Map(() => _project.Delete());
        }

        #region Conversions

        private static ProjectFile ToProjectFile(IProjectFile file)
        {
            // A file that is not a language file gets an empty folder and a null language.
            ILanguageFile languageFile = file as ILanguageFile;
            ITranslatableFile translatable = file as ITranslatableFile;
            return new ProjectFile
            {
                Id = file.Guid,
                Name = file.Filename,
                Folder = languageFile == null ? string.Empty : languageFile.FolderInProject,
                LocalFilePath = file.LocalFilePath,
                Language = languageFile == null ? null : languageFile.Language,
                Role = (Core.FileRole)(int)file.FileRole,
                FileTypeId = file.FileTypeDefinitionId,
                LocalFileState = ToLocalFileState(file.LocalFileState),
                SourceFileId = translatable == null || translatable.SourceLanguageFile == null || translatable.SourceLanguageFile.Guid == file.Guid
                    ? Guid.Empty : translatable.SourceLanguageFile.Guid
            };
        }

        /// <summary>
        /// The project API tells apart many states of a file on this machine; the automation
        /// tells whether the file is there, up to date, changed here or behind the server's.
        /// </summary>
        private static Core.LocalFileState ToLocalFileState(ProjectApi.LocalFileState state)
        {
            // The state is matched by its enum name and the checks run in order, so the first
            // check that matches wins. For example, a name containing Modified maps to Modified
            // only if it does not also match Missing, OutOfDate or UpdateAvailable. Any name that
            // matches no check is treated as up to date.
            string name = state.ToString();
            if (state == ProjectApi.LocalFileState.None)
            {
                return Core.LocalFileState.None;
            }
            if (name.Contains("Missing") || state == ProjectApi.LocalFileState.Nonexistent || state == ProjectApi.LocalFileState.NotLocal)
            {
                return Core.LocalFileState.Missing;
            }
            if (name.Contains("OutOfDate") || name.Contains("UpdateAvailable"))
            {
                return Core.LocalFileState.OutOfDate;
            }
            if (name.Contains("Modified"))
            {
                return Core.LocalFileState.Modified;
            }
            if (state == ProjectApi.LocalFileState.New || name.Contains("Added"))
            {
                return Core.LocalFileState.New;
            }
            return Core.LocalFileState.UpToDate;
        }

        private static AutomaticTask ToAutomaticTask(IAutomaticTask task)
        {
            // The task's own messages come first, then each file's messages, in file order.
            IEnumerable<IExecutionMessage> messages = task.Result.Messages.Concat(task.Files.SelectMany(f => f.Result.Messages));
            return new AutomaticTask
            {
                Id = task.Id.ToGuidArray()[0],
                Name = task.Name,
                Description = ((ProjectApi.Implementation.ScheduledTask)task).Description,
                TaskTemplateIds = task.TaskTemplates.Select(t => t.Id).ToArray(),
                Status = ToTaskStatus(task.Status),
                PercentComplete = task.PercentComplete,
                Files = task.Files.Select(f => new TaskFileInfo { ProjectFileId = f.ProjectFileId }).ToArray(),
                OutputFiles = task.OutputFiles.Select(o => new TaskFileInfo { ProjectFileId = o.Key.Guid }).ToArray(),
                Messages = messages.Select(ToMessage).ToArray(),
                Reports = task.Reports.Select(r => new TaskReport
                {
                    Id = r.Guid,
                    Name = r.Name,
                    Description = r.Description,
                    TaskTemplateId = r.TaskTemplate == null ? null : r.TaskTemplate.Id,
                    SourceLanguage = r.LanguageDirection == null ? null : r.LanguageDirection.SourceLanguage,
                    TargetLanguage = r.LanguageDirection == null ? null : r.LanguageDirection.TargetLanguage
                }).ToArray(),
                CompletedAt = task.CompletedAt == DateTime.MinValue ? null : task.CompletedAt
            };
        }

        /// <summary>
        /// The automation has no partially completed task: one whose files did not all get done
        /// failed.
        /// </summary>
        private static Core.TaskStatus ToTaskStatus(ProjectApi.TaskStatus status)
        {
            switch (status)
            {
                // Skipped maps to Completed. Every other status is matched by name through
                // Enum.Parse and throws if the automation has no status of the same name.
                case ProjectApi.TaskStatus.PartiallyCompleted:
                    return Core.TaskStatus.Failed;
                case ProjectApi.TaskStatus.Skipped:
                    return Core.TaskStatus.Completed;
                default:
                    return (Core.TaskStatus)Enum.Parse(typeof(Core.TaskStatus), status.ToString());
            }
        }

        private static ExecutionMessage ToMessage(IExecutionMessage message)
        {
            // The message level is converted by numeric value.
            return new ExecutionMessage
            {
                Source = message.Source,
                Message = message.Message,
                Level = (Core.MessageLevel)(int)message.Level,
                Exception = message.Exception
            };
        }

        private static TranslationProviderConfiguration ToConfiguration(ProjectCascadeItem cascade)
        {
            TranslationProviderConfiguration configuration = new TranslationProviderConfiguration();
            if (cascade == null)
            {
                return configuration;
            }
            // Each cascade entry becomes one configuration entry, and its project translation
            // providers keep their order.
            configuration.OverrideParent = cascade.OverrideParent;
            configuration.StopSearchingWhenResultsFound = cascade.StopSearchingWhenResultsFound;
            foreach (ProjectCascadeEntryItem entry in cascade.CascadeEntryItems)
            {
                TranslationProviderCascadeEntry item = new TranslationProviderCascadeEntry(ToReference(entry.MainTranslationProviderItem),
                    entry.PerformUpdate, entry.PerformNormalSearch, entry.PerformConcordanceSearch, entry.Penalty);
                item.ProjectTranslationProviders.AddRange(entry.ProjectTranslationProviderItems.Select(ToReference));
                configuration.Entries.Add(item);
            }
            return configuration;
        }

        private static ProjectCascadeItem ToCascade(TranslationProviderConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            // This is the reverse of ToConfiguration: each entry's main and project providers
            // become project API items, along with the same flags and penalty.
            List<ProjectCascadeEntryItem> entries = configuration.Entries.Select(e => new ProjectCascadeEntryItem(
                ToItem(e.MainTranslationProvider), e.ProjectTranslationProviders.Select(ToItem),
                e.PerformUpdate, e.PerformNormalSearch, e.PerformConcordanceSearch, e.Penalty)).ToList();
            return new ProjectCascadeItem(entries, configuration.OverrideParent, configuration.StopSearchingWhenResultsFound);
        }

        private static TranslationProviderReference ToReference(ITranslationProviderItem item)
        {
            return new TranslationProviderReference(item.Uri, item.State, item.Enabled);
        }

        private static ITranslationProviderItem ToItem(TranslationProviderReference reference)
        {
            return new TranslationProviderItem(reference.Uri, reference.State, reference.Enabled);
        }

        private static string LocalTermbasePath(IProjectTermbase termbase)
        {
            // Local termbase settings XML holds the file's path. With no XML, the termbase's name
            // is used as the path.
            return string.IsNullOrEmpty(termbase.SettingsXml) ? termbase.Name : TermbaseSettings.FromXml(termbase.SettingsXml).Path;
        }

        private static string LocalTermbaseSettings(LocalTermbase termbase)
        {
            // The XML written for a local termbase records its file path and marks it as local;
            // any other termbase gets null.
            return termbase == null ? null : new TermbaseSettings { Path = termbase.FilePath, Local = true }.ToXml();
        }

        #endregion

        /// <summary>
        /// Identical to CheckTargetLanguage; it throws for null or unknown languages and never
        /// returns null.
        /// </summary>
        private ILanguageDirection LanguageDirection(Language targetLanguage)
        {
            return CheckTargetLanguage(targetLanguage);
        }

        private ILanguageDirection CheckTargetLanguage(Language targetLanguage)
        {
            if (targetLanguage == null)
            {
                throw new ArgumentNullException("targetLanguage");
            }
            ILanguageDirection direction = _project.GetLanguageDirection(targetLanguage);
            if (direction == null)
            {
                // The message names the language by its ISO abbreviation.
                throw new ProjectAutomationException(string.Format(StringResources.Project_NoSuchTargetLanguage, targetLanguage.IsoAbbreviation));
            }
            return direction;
        }

        private static ISettingsBundle Copy(ISettingsBundle settings)
        {
            // The new bundle gets the source's parent, so values the source leaves unset still
            // come from the same parent.
            ISettingsBundle copy = SettingsUtil.CreateSettingsBundle(settings.Parent);
            Import(settings, copy);
            return copy;
        }

        private static void Import(ISettingsBundle from, ISettingsBundle to)
        {
            // The parameter name in the exception is "settings", matching the public
            // UpdateSettings callers.
            if (from == null)
            {
                throw new ArgumentNullException("settings");
            }
            foreach (string groupId in from.GetSettingsGroupIds())
            {
                // Each source group is imported into the target group with the same id, so target
                // groups the source lacks stay untouched.
                to.GetSettingsGroup(groupId).ImportSettings(from.GetSettingsGroup(groupId));
            }
        }

        private static T Map<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (Exception exception)
            {
                Exception mapped = ExceptionMapper.MapException(exception);
                // When the mapper returns the same exception, the plain throw rethrows it with its
                // original stack; otherwise the mapped exception is thrown in its place.
                if (mapped == exception)
                {
                    throw;
                }
                throw mapped;
            }
        }

        private static void Map(Action action)
        {
            // The action is adapted to a function that returns null, so both forms share one
            // mapping path.
            Map<object>(() =>
            {
                action();
                return null;
            });
        }

        private static IProjectTemplate OpenTemplate(IProjectsProvider provider, string filePath)
        {
            // The template's guid is read from its file. A template the provider already holds
            // under that guid is reused; otherwise the file is imported.
            Guid guid = provider.GetProjectTemplateGuid(filePath);
            return provider.GetProjectTemplate(guid) ?? provider.ImportProjectTemplate(filePath);
        }
    }
}

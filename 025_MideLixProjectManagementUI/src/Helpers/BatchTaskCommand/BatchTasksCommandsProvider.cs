/*
 * Builds the batch task menu commands for a project. GetBatchTaskCommands resets the counter and
 * the shared list and loads every translatable file of the source and target languages. It then
 * adds complex workflow templates in workflow order, automatic templates sorted by name, and
 * finally one custom-sequence entry. A template is offered only when the license does not ban it,
 * the availability conditions allow it and at least one loaded file supports it; banned automatic
 * templates still appear as disabled entries. Each entry receives the current _taskCounter value
 * as its index. When the project does not exist, loading files may also save an open document as a
 * bilingual file.
 */
using System.Linq;
using MideLix.ProjectManagement.UI.Commands;
using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;
using GarletorFileHelper = System.IO.File;
using CultureInfo = System.Globalization.CultureInfo;
using ITaskTemplate = Garletor.ProjectApi.ITaskTemplate;
using ITranslatableFile = Garletor.ProjectApi.ITranslatableFile;
using IProjectConfiguration = Garletor.ProjectApi.IProjectConfiguration;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
    public class BatchTasksCommandsProvider : IBatchTasksCommandsProvider
    {
        /// <summary>
        /// Read once from the license at construction. Banned complex templates are left out of the
        /// menu, while banned automatic ones are shown disabled.
        /// </summary>
        private readonly List<string> _bannedTasks;
        private readonly IEditorService _editorService;
        private readonly IMessageService _messagesService;
        private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
        private readonly IBatchProcessingWizardFactory _batchProcessingWizardFactory;
        private readonly IStudioWindow _studioWindow;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IProjectManagementService _projectManagementService;

        /// <summary>
        /// The same list instance is cleared, refilled and returned directly on every
        /// GetBatchTaskCommands call, so a list returned earlier changes on the next call.
        /// </summary>
        private readonly List<IManagerFileCommand> _menuControlCommandModels;

        /// <summary>
        /// One helper instance is shared by every command this provider creates.
        /// </summary>
        private readonly BatchTaskCommandHelper _batchTaskCommandHelper;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// This holds every translatable file of the project across its source and target
        /// languages, not a user selection. SetTranslatableFiles fills it.
        /// </summary>
        private List<ITranslatableFile> _selectedFiles;
        private IProject _project;

        //Application-level invariant, DRAROVEX-2072, making sure batch task commands are always rendered in the same order.
        private int _taskCounter;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly IApplicationDispatcher _dispatcher;

        public BatchTasksCommandsProvider(IEventAggregator eventAggregator,
            IEditorService editorService,
            IMessageService messagesService,
            IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder,
            IBatchProcessingWizardFactory batchProcessingWizardFactory,
            IStudioWindow studioWindow, 
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory, 
            IProjectManagementService projectManagementService, 
            IOpenFileExecuterFactory openFileExecuterFactory,
            IApplicationDispatcher dispatcher)
        {
            _eventAggregator = eventAggregator;
            _bannedTasks = LicenseUtils.GetBannedBatchTasks();
            _editorService = editorService;
            _messagesService = messagesService;
            _batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
            _batchProcessingWizardFactory = batchProcessingWizardFactory;
            _studioWindow = studioWindow;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _projectManagementService = projectManagementService;
            _openFileExecuterFactory = openFileExecuterFactory;
            _dispatcher = dispatcher;

            _menuControlCommandModels = new List<IManagerFileCommand>();
            _batchTaskCommandHelper = new BatchTaskCommandHelper();
        }

        public List<IManagerFileCommand> GetBatchTaskCommands(IProject project)
        {
            // A cloud-based project gets a fresh empty list, and the counter, the stored project
            // and the shared list are left as they were.
            if (project.IsCloudBased)
            {
                return new List<IManagerFileCommand>();
            }
            
            _taskCounter = 0; // Must reset it every time a context menu gets requested.
            _menuControlCommandModels.Clear();
            _project = project;
            SetTranslatableFiles();

            var templates = GetComplexTaskTemplates();

            foreach (var complexTaskTemplate in templates)
            {
                // The command is created before the checks, and CreateFileTaskCommand advances
                // _taskCounter, so the counter moves for every complex template even when its
                // command is not added. Indices therefore keep increasing but may skip values.
                // Example: template A is rejected and takes 0, template B is added with 1.
                var complexTaskAction = CreateComplexTaskAction(complexTaskTemplate, complexTaskTemplate.Name);

                if (!_bannedTasks.Contains(complexTaskTemplate.Id) && IsAllowedInCurrentContext(complexTaskTemplate) &&
                    _selectedFiles.Any(tf => SupportsTemplate(tf, complexTaskTemplate)))
                {
                    _menuControlCommandModels.Add(complexTaskAction);
                }
            }

            var simpleTemplates = GetSimpleTaskTemplates();

            foreach (var taskTemplate in simpleTemplates)
            {
                // A banned automatic template still takes a menu slot as a disabled entry and uses
                // one counter value. A template that is merely not allowed or not supported gets
                // no entry and no value.
                if (_bannedTasks.Contains(taskTemplate.Id))
                {
                    _menuControlCommandModels.Add(new DisabledBatchTaskCommand(_commandsGroupHeaderFactory,
                        taskTemplate.Name, _taskCounter));
                    _taskCounter++;
                }
                else if (IsAllowedInCurrentContext(taskTemplate) &&
                         _selectedFiles.Any(tf => SupportsTemplate(tf, taskTemplate)))
                {
                    _menuControlCommandModels.Add(CreateSimpleTaskCommand(taskTemplate, taskTemplate.Name));
                }
            }

            AddCustomTaskCommand();

            return _menuControlCommandModels;
        }

        protected List<IComplexTaskTemplate> GetComplexTaskTemplates()
        {
            var selectedFiles = _selectedFiles;

            // Projects with IsLCProject set get no complex templates, though their automatic
            // templates are still listed.
            if (!ProjectAcceptsTasks ||
                 _project.IsLCProject || selectedFiles == null || selectedFiles.Count == 0)
            {
                return new List<IComplexTaskTemplate>();
            }

            var complexTaskTemplates = new List<IComplexTaskTemplate>();

            // With the typed foreach, an element of another type throws InvalidCastException. The
            // workflow's own order is kept.
            foreach (IComplexTaskTemplate complexTaskTemplate in _project.ProjectsProvider.Workflow.ComplexTaskTemplates)
            {
                complexTaskTemplates.Add(complexTaskTemplate);
            }

            return complexTaskTemplates;
        }

        /// <summary>
        /// Tasks run on a project that is pending or in progress.
        /// </summary>
        private bool ProjectAcceptsTasks => _project != null && _project.Status is ProjectStatus.Pending or ProjectStatus.InProgress;

        protected List<ITaskTemplate> GetSimpleTaskTemplates()
        {
            var selectedFiles = _selectedFiles;

            if (!ProjectAcceptsTasks || 
                selectedFiles == null || selectedFiles.Count == 0)
            {
                return new List<ITaskTemplate>();
            }

            var simpleTaskTemplates = new List<ITaskTemplate>();

            foreach (IAutomaticTaskTemplate automaticTaskTemplate in _project.ProjectsProvider.Workflow.AutomaticTaskTemplates)
            {
                simpleTaskTemplates.Add(automaticTaskTemplate);
            }

            return simpleTaskTemplates.OrderBy(template => template.Name).ToList();
        }

        protected IManagerFileCommand CreateSimpleTaskCommand(ITaskTemplate template, string taskName)
        {
            return CreateFileTaskCommand(template, taskName);
        }

        protected IManagerFileCommand CreateComplexTaskAction(IComplexTaskTemplate template, string taskName)
        {
            return CreateFileTaskCommand(template, taskName);
        }

        protected void AddCustomTaskCommand()
        {
            // These are the same conditions the template lists use. When they fail, a disabled
            // entry with an empty name is added at the current counter, and the counter is not
            // advanced because no entry follows.
            if (ProjectAcceptsTasks && _selectedFiles != null && _selectedFiles.Count > 0)
            {
                var customTask = CreateFileTaskCommand(null, StringResources.BatchTask_Custom);
                _menuControlCommandModels.Add(customTask);
            }
            else
            {
                _menuControlCommandModels.Add(new DisabledBatchTaskCommand(_commandsGroupHeaderFactory, "",
                    _taskCounter));
            }
        }

        protected IManagerFileCommand CreateFileTaskCommand(ITaskTemplate template, string taskName)
        {
            // Each command gets its own data provider and dependencies bundle bound to its
            // template, while the helper, the wizard factory and the services are shared by all
            // commands.
            var batchProcessingWizardDataProvider = new BatchProcessingWizardDataProvider(_batchProcessingWizardDataBuilder, template, _messagesService);
            var batchTaskCommand = new BatchTaskCommandDependenciesProvider(_editorService, template, _studioWindow, _batchTaskCommandHelper, batchProcessingWizardDataProvider, _batchProcessingWizardFactory);
            
            // The command takes the current _taskCounter as its index, and the increment below
            // gives the next entry a higher one. Example: if nothing is rejected, two complex and
            // three automatic entries take 0 to 4, and the custom entry takes 5.
            var batchTasksCommand = new MideLix.ProjectManagement.UI.Commands.BatchTaskCommand(batchTaskCommand, _eventAggregator, _commandsGroupHeaderFactory,  taskName, _taskCounter, _projectManagementService, _openFileExecuterFactory, _dispatcher);
            
            _taskCounter++;
            return batchTasksCommand;
        }

        protected bool IsAllowedInCurrentContext(ITaskTemplate taskTemplate)
        {
            var templateId = taskTemplate.Id;
            // The TranslateAndAnalysis template must first pass its own condition, and the general
            // availability check runs only after that. Every other template needs only the general
            // check.
            if (templateId == "Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalysis")
            {
                return new BatchTaskTranslateAndAnalyzeCondition(_project, _messagesService).IsAllowed(false)
                       && BatchProcessingAvailabilityCondition.IsAllowed(_project, taskTemplate);
            }
                
            return BatchProcessingAvailabilityCondition.IsAllowed(_project, taskTemplate);
        }

        #region Supporting methods

        private void SetTranslatableFiles()
        {
            var translatableFiles = new List<ITranslatableFile>();
            // Source-language files are added first, then those of each target language, so
            // First() below is a source file whenever the project has one.
            translatableFiles.AddRange(_project.GetTranslatableFiles(_project.SourceLanguage));

            foreach (Language targetLanguage in _project.TargetLanguages)
            {
                translatableFiles.AddRange(_project.GetTranslatableFiles(targetLanguage));
            }

            if (translatableFiles != null && translatableFiles.Any())
            {
                // Only a project that does not exist gets the save step, and only for the first
                // collected file's local path.
                if (_project == null || !_project.Exists)
                {
                    CreateOrSaveXliffProject(_editorService.Documents, translatableFiles.First().LocalFilePath);
                }
            }
            
            _selectedFiles = translatableFiles;
        }

        /// <summary>
        /// Same rule as BatchTaskCommandHelper.SupportsTemplate, but without its null-template
        /// case, so template must not be null here. Because &amp;&amp; binds tighter than ||, the
        /// split-task test applies only to sources that have target-language files.
        /// </summary>
        protected bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template)
        {
            return template.IsLocallyExecutable && template.SupportsFileType(tf.TaskFileType) &&
                   (!tf.IsSource || !tf.HasTargetLanguageFiles ||
                    StartsWithSplitTask(template) && tf.TaskFileType == TaskFileType.None);
        }

        private bool StartsWithSplitTask(ITaskTemplate template)
        {
            // Only the first sub-task is looked at, one level deep, so a complex template must
            // have at least one sub-task.
            if (template is IComplexTaskTemplate complexTemplate)
            {
                template = complexTemplate.SubTaskTemplates[0];
            }

            return template.Id == "Garletor.ProjectApi.AutomaticTasks.Split";
        }
        private void CreateOrSaveXliffProject(IEnumerable<IDocument> documents, string localFilePath)
        {
            if (documents == null) return;
            var selectedFilePath = localFilePath;
            // The extension test ignores case, while the path comparisons in both searches below
            // use exact string equality.
            if (!selectedFilePath.EndsWith(".sdlxliff", true, CultureInfo.InvariantCulture))
            {
                var translatableDocument = (ITranslatableDocument)documents.FirstOrDefault(document =>
                {
                    var tranlatableDocument = document as ITranslatableDocument;
                    // FileProperties.First() throws for a translatable document with no file
                    // properties, so every open translatable document needs at least one.
                    return tranlatableDocument != null && selectedFilePath == tranlatableDocument.FileProperties.First().FileConversionProperties.OriginalFilePath;
                });

                if (translatableDocument != null)
                {
                    IPersistentFileConversionProperties fileProperties = translatableDocument.FileProperties.First().FileConversionProperties;
                    var bilingualFile = $"{selectedFilePath}.sdlxliff";
                    var bilingualFileWithLanguage = $"{selectedFilePath}_{fileProperties.SourceLanguage}_{fileProperties.TargetLanguage}.sdlxliff";
                    // Example: for report.docx the names checked are report.docx.sdlxliff and
                    // report.docx_S_T.sdlxliff, where S and T are the source and target languages.
                    // If either file exists nothing is saved; otherwise the document is saved
                    // under the language-suffixed name.
                    if (!GarletorFileHelper.Exists(bilingualFile) && !GarletorFileHelper.Exists(bilingualFileWithLanguage))
                    {
                        translatableDocument.SaveBilingualAs(new[] { bilingualFileWithLanguage }, false);
                    }
                }
            }
            else
            {
                // For a path that already ends in .sdlxliff, the match is the document last opened
                // from that path, and it is saved without any existence check.
                var translatableDocument = (ITranslatableDocument)documents.FirstOrDefault(document =>
                {
                    var tranlatableDocument = document as ITranslatableDocument;
                    return tranlatableDocument != null &&
                           selectedFilePath == tranlatableDocument.NativeBilingualDocument.ContentOutput.DocumentProperties.LastOpenedAsPath;
                });

                if (translatableDocument != null)
                {
                    translatableDocument.SaveBilingualAs(false);
                }
            }
        }
        #endregion
    }
}

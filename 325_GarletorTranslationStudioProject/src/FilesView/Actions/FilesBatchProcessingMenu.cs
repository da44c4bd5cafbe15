/*
 * Supplies a shared base batch-task menu with the current project, the selected files and a
 * factory for per-task actions. The selection comes from a SelectedFileCondition that this menu
 * builds over the project management service and event aggregator. Before the menu refreshes, if
 * files are selected but no existing project is open, a matching open editor document is saved as
 * a bilingual .sdlxliff file. SelectedFiles returns either every selected file or none.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.ProjectApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
    internal class FilesBatchProcessingMenu : AbstractFilesBatchProcessingMenu
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly IEditorService _editorService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly SelectedFileCondition _condition;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ILoggerFactory _loggerFactory;

        #region Inizialization

        /// <summary>
        /// The action service handed to the base is resolved from the studio window's service
        /// context once, during construction.
        /// </summary>
        public FilesBatchProcessingMenu(IMenu menu, IStudioWindow studioWindow, IMessageService messageService, IEventAggregator eventAggregator,
            IInternalUIFactory internalUIFactory, IEditorService editorService, IProjectManagementService projectManagementService,
            IBatchProcessingWizardDataBuilder wizardDataBuilder, IWizardBuilder wizardBuilder, IOpenFileExecuterFactory openFileExecuterFactory,
            IApplicationDispatcher dispatcher, ILoggerFactory loggerFactory)
            : base(menu, studioWindow.ServiceContext.GetService<IActionService>(), studioWindow,
            messageService, eventAggregator, internalUIFactory, editorService, projectManagementService, wizardDataBuilder, wizardBuilder, openFileExecuterFactory, dispatcher, loggerFactory)
        {
            _studioWindow = studioWindow;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _editorService = editorService;
            _projectManagementService = projectManagementService;
            _wizardDataBuilder = wizardDataBuilder;
            _openFileExecuterFactory = openFileExecuterFactory;
            _condition = new SelectedFileCondition(_projectManagementService, _eventAggregator);
			_dispatcher = dispatcher;
			_loggerFactory = loggerFactory;
        }

        #endregion

        #region Protected Methods

        protected override FileTaskAction CreateFileTaskAction(IProject project, ITranslatableFile[] files, ITaskTemplate template)
        {
            // Each task action gets its own logger from the factory; _wizardBuilder is not
            // assigned here and comes from the base class.
            return new FileTaskAction(project, files, template, _studioWindow, _messageService, _eventAggregator,
                 _editorService, _projectManagementService, _wizardDataBuilder, _wizardBuilder, _openFileExecuterFactory, _dispatcher, _loggerFactory.CreateLogger<FileTaskAction>());
        }

        #endregion

        #region Protected Members

        protected override IProject Project
        {
            get
            {
                var project = _projectManagementService.CurrentProject;

                // Null is returned both when there is no current project and when its Exists is
                // false, because the null-conditional yields null and null is not equal to true.
                return project?.Exists != true ? null : project;
            }
        }

        protected override ITranslatableFile[] SelectedFiles
        {
            get
            {
                var projectFiles = _condition.Files;
                // The result is all or nothing: one file failing any check empties it. For
                // example, three selected files where the second belongs to a project whose Exists
                // is false give an empty array, not two files.
                if (projectFiles.Any() && projectFiles.All(file =>
                {
                    if (file.Project.Exists == false)
                        return false;

                    if (file is not ITranslatableFile translatableFile)
                        return false;

                    // A file that is an included part of a merged file is refused, while a merged
                    // file is accepted only when its own MergeState is Included.
                    var mergedFile = translatableFile.MergedFile;
                    if (mergedFile != null && mergedFile.MergeState == MergeState.Included)
                        return false;
                    if (translatableFile is IMergedTranslatableFile mergedTranslatableFile && mergedTranslatableFile.MergeState != MergeState.Included)
                        return false;

                    return true;
                }))
                    return Array.ConvertAll(projectFiles, file => (ITranslatableFile)file);

                return Array.Empty<ITranslatableFile>();
            }
        }

        protected override void OnBeforeRefreshMenu()
        {
            // With no selection nothing is saved; with files selected and Project null, only the
            // first selected file's local path is used.
            if ((_condition.Files != null) && _condition.Files.Any()
                && Project == null)
            {
                CreateOrSaveXliffProject(_editorService.Documents, _condition.Files.First().LocalFilePath);
            }
        }

        private void CreateOrSaveXliffProject(IEnumerable<IDocument> documents, string localFilePath)
        {
            if (documents == null)
            {
                return;
            }

            string selectedFilePath = localFilePath;
            // The extension test ignores case, so a path ending in .SDLXLIFF also takes the else
            // branch.
            if (!selectedFilePath.EndsWith(@".sdlxliff", true, CultureInfo.InvariantCulture))
            {
                ITranslatableDocument translatableDocument = (ITranslatableDocument)
                    documents.FirstOrDefault(document =>
                    {
                        if (document is ITranslatableDocument translatableDocument)
                        {
                            // A native file matches a document when the selected path equals, as
                            // an exact case-sensitive string, the original file path of the
                            // document's first file.
                            return selectedFilePath == translatableDocument.FileProperties.First().FileConversionProperties.OriginalFilePath;
                        }

                        return false;
                    });

                if (translatableDocument != null)
                {
                    IPersistentFileConversionProperties persistentFileConversionProperties = translatableDocument.FileProperties.First().FileConversionProperties;
                    string documentPath = $"{selectedFilePath}{".sdlxliff"}";
                    // For example, C:\docs\a.docx with languages whose text is en-US and de-DE
                    // gives C:\docs\a.docx_en-US_de-DE.sdlxliff, while documentPath is
                    // C:\docs\a.docx.sdlxliff.
                    string documentChangedPath = $"{selectedFilePath}_{persistentFileConversionProperties.SourceLanguage}_{persistentFileConversionProperties.TargetLanguage}{".sdlxliff"}";
                    // Nothing is written if either the plain or the language-tagged bilingual file
                    // already exists, so an earlier save is left as it is.
                    if (!File.Exists(documentPath) && !File.Exists(documentChangedPath))
                    {
                        translatableDocument.SaveBilingualAs(new[] { documentChangedPath }, false);
                    }

                }
            }
            else
            {
                ITranslatableDocument translatableDocument = (ITranslatableDocument)
                    documents.FirstOrDefault(document =>
                    {
                        if (document is ITranslatableDocument translatableDocument)
                        {
                            // For a selected .sdlxliff path, the match is the document whose
                            // last-opened-as path equals it, and that document is saved through
                            // the SaveBilingualAs overload that takes no path list.
                            return selectedFilePath == translatableDocument.NativeBilingualDocument.ContentOutput.
                                    DocumentProperties.LastOpenedAsPath;
                        }

                        return false;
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

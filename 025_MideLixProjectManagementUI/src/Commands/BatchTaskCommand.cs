/*
 * Runs a batch-task wizard on the selected project files, or on the whole current project when no
 * files are selected. The file selection comes from SelectedFilesChangedEvent, while the project
 * is reread from the management service on every CanExecute and Execute. For a project flagged
 * IsLCProject, Execute first opens the files asynchronously and then queues the wizard on the
 * dispatcher; otherwise it calls ProcessAndRunWizard directly. That method closes matching editor
 * documents, restores the active view and shows the wizard, and _descriptors links the document
 * match to the reopen prompt shown when the wizard closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Commands;

public class BatchTaskCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
{
    /// <summary>
    /// Handed to IsMatchingDocument while documents close, then to the reopen prompt; cleared
    /// before each run so an earlier run's entries don't carry over.
    /// </summary>
    private readonly IList<ITranslatableDocumentDescriptor> _descriptors;
    private readonly IBatchTaskCommandDependenciesProvider _dependencies;
    private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
    private readonly string _commandName;
    private readonly int _position;
    private readonly IProjectManagementService _service;
    private IList<IProjectFile> _selectedFiles;
    private IProject _selectedProject;
    private IManagerFilesCommandInfo _info;
    private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
    private readonly IApplicationDispatcher _dispatcher;

    public BatchTaskCommand(IBatchTaskCommandDependenciesProvider batchTaskCommandDependenciesProvider,
        IEventAggregator eventAggregator,
        ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
        string commandName,
        int position,
        IProjectManagementService service,
        IOpenFileExecuterFactory openFileExecuterFactory,
        IApplicationDispatcher dispatcher)
    {
        _descriptors = new List<ITranslatableDocumentDescriptor>();
        _dependencies = batchTaskCommandDependenciesProvider;
        _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
        _commandName = commandName;
        _position = position;
        _service = service;
        _openFileExecuterFactory = openFileExecuterFactory;
        _dispatcher = dispatcher;
        eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
    }

    public IManagerFilesCommandInfo Info
    {
        get
        {
            // Built once on first read and cached; the group sits after the open-file group and
            // before the check-in group.
            if (_info == null)
            {
                var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(groupId: "ManagerViewBatchTasksGroupId",
                    insertAfter: "ManagerViewOpenFileGroupId", insertBefore: "ManagerViewCheckInGroupId",
                    groupTitle: StringResources.ManagerView_BatchTasks_GroupTitle);
                _info = new ManagerFilesCommandInfo(ActionNames.BatchTask.ToString(), _commandName, string.Empty, group, _position);
            }

            return _info;
        }
    }

    public bool IsVisible
    {
        // Visibility follows CanExecute, which also refreshes _selectedProject as a side effect.
        get { return CanExecute(null); }
    }

    public override bool CanExecute(object parameter)
    {
        _selectedProject = _service.CurrentProject;

        // Without a task template, the command is enabled only if custom task sequences are
        // enabled for the project.
        if (_dependencies.TaskTemplate == null && !_dependencies.BatchTaskCommandHelper.IsCustomTaskSequencesEnabled(_selectedProject))
        {
            return false;
        }

        // A non-empty file selection takes precedence: there must be at least one compatible file,
        // and every compatible file must support the template.
        if (_selectedFiles != null && _selectedFiles.Any())
        {
            var compatibleFiles = _dependencies.CommandDataProvider.GetCompatibleFiles(_selectedFiles);
            return compatibleFiles.Any() &&
                   compatibleFiles.All(tf => _dependencies.BatchTaskCommandHelper.SupportsTemplate(tf, _dependencies.TaskTemplate));
        }

        if (_selectedProject != null)
        {
            List<ITranslatableFile> translatableFiles = _selectedProject.GetTranslatableFiles().ToList();
            translatableFiles.AddRange(_selectedProject.GetTranslatableFiles(_selectedProject.SourceLanguage));

            // A single file with an empty Guid disables the command for the whole project.
            if (translatableFiles.Any(tf => tf.Guid == Guid.Empty))
            {
                return false;
            }

            // Unlike the selection path, one supporting file is enough here.
            return translatableFiles.Any(tf => _dependencies.BatchTaskCommandHelper.SupportsTemplate(tf, _dependencies.TaskTemplate));
        }

        return false;
    }

    public override void Execute(object parameter)
    {
        _selectedProject = _service.CurrentProject;

        if (_selectedProject.IsLCProject)
        {
            // open the selected files, or all project files if none are selected
            var originalSelectedFiles = _selectedFiles;
            // The fallback list replaces _selectedFiles only while the files open; the
            // continuation puts the original selection back, so the wizard still sees an empty or
            // null selection.
            if (_selectedFiles == null || !_selectedFiles.Any())
            {
                _selectedFiles = _selectedProject.GetTranslatableFiles();
            }

            var openFilesExecuter = _openFileExecuterFactory.GetOpenFileExecuter(_selectedProject);
            // ContinueWith without options runs the continuation whether the open finished or
            // faulted. It runs on the synchronization context captured at Execute and then queues
            // the wizard through the dispatcher.
            Task.Run(async () => { await openFilesExecuter.OpenFilesAsync(_selectedFiles.ToArray(), false); })
                .ContinueWith(_ =>
                    {
                        _selectedFiles = originalSelectedFiles;
                        _dispatcher.BeginInvoke(ProcessAndRunWizard);
                    },
                    TaskScheduler.FromCurrentSynchronizationContext());
        }
        else
        {
            ProcessAndRunWizard();
        }
    }

    private void ProcessAndRunWizard()
    {
        var wizardData = _dependencies.CommandDataProvider
            .GetBatchProcessingWizardData(_selectedProject, _selectedFiles);
        if (wizardData == null)
            return;

        // Closing documents can change the active view, so it's captured here and restored before
        // the wizard opens.
        var view = _dependencies.StudioWindow.ActiveView;
        _descriptors.Clear();
        // If CloseAllDocuments returns false, the run stops and no wizard is shown.
        if (!_dependencies.EditorService.CloseAllDocuments(d =>
                _dependencies.BatchTaskCommandHelper.IsMatchingDocument(d, _selectedProject.Guid, _descriptors)))
        {
            return;
        }

        _dependencies.StudioWindow.ActiveView = view;

        RunBatchProcessingWizard(wizardData);
    }

    private void RunBatchProcessingWizard(IBatchProcessingSharedData wizardData)
    {
        var wizard = _dependencies.BatchProcessingWizardFactory.CreateBatchProcessingWizard(wizardData);
        // The handler removes itself in HandleWizardClosed, so each wizard's subscription lasts
        // for one close only.
        wizard.Closed += HandleWizardClosed;
        wizard.ShowDialog();
    }

    private void HandleWizardClosed(object sender, WizardClosedEventArgs<IBatchProcessingSharedData> e)
    {
        if (sender is IWizard<IBatchProcessingSharedData> wizard)
            wizard.Closed -= HandleWizardClosed;

        // A finished run that needs alignment review skips the reopen prompt. Cancelled runs, and
        // runs without that need, offer the documents in _descriptors for reopening.
        if (e.IsFinished && _dependencies.BatchTaskCommandHelper.RequireAlignmentReview(e.Data))
        {
            return;
        }

        _dependencies.EditorService.PromptReopenFileAfterBatchProcessing(_descriptors);
    }

    private void OnSelectedFilesChanged(SelectedFilesChangedEvent fileChangedEvent)
    {
        _selectedFiles = fileChangedEvent.SelectedFiles;
        // Raises CanExecuteChanged so bound controls re-query CanExecute with the new selection.
        base.OnCanExecuteChanged();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposing flag isn't checked; the dependencies provider is disposed whenever it's
    /// non-null.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        _dependencies?.Dispose();
    }
}

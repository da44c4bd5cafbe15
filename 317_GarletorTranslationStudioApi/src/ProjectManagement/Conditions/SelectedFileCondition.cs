using System;
using System.Reactive.Linq;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    /// <summary>
    /// Condition that evaluates a single selected project file.
    /// </summary>
    public class SelectedFileCondition : AbstractCondition, ISelectedFileCondition
    {
        protected ConditionIsFor _conditionIsFor;
        private IDisposable _filesViewSelectedEvent;
        private IDisposable _managerViewSelectedEvent;
        private readonly IProjectManagementService _projectManagementService;
        protected IProjectFile[] _selectedFiles;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projectManagementService">Project management services.</param>
        /// <param name="eventAggregator">Event aggregator used to listen for selection changes.</param>
        public SelectedFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;

            // Listens for view activation so the selection source follows whichever view is
            // active.
            _eventAggregator.GetEvent<ViewActivatedEvent>().Subscribe(OnViewActivatedEvent);
        }

        private void OnViewActivatedEvent(ViewActivatedEvent e)
        {
            if (e.ViewId.Equals("FilesView"))
            {
                // subscribe to the FilesListSelectedFilesChangedEvent to set the selected files from the file list view
                _filesViewSelectedEvent?.Dispose();
                _filesViewSelectedEvent = _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>()
                    .Subscribe(OnFileListSelectedFilesChanged);

                // unsubscribe from the other view
                _managerViewSelectedEvent?.Dispose();
            }
            else if (e.ViewId.Equals("ManagerView"))
            {
                // Each activation disposes the earlier subscription for the same view before
                // adding a new one.
                _managerViewSelectedEvent?.Dispose();
                _managerViewSelectedEvent = _eventAggregator.GetEvent<SelectedFilesChangedEvent>()
                    .Subscribe(OnManagerViewSelectedFilesChanged);

                _filesViewSelectedEvent?.Dispose();
            }
        }

        private void OnFileListSelectedFilesChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            _selectedFiles = filesChangedEvent.SelectedFiles;
            UpdateValue();
        }

        private void OnManagerViewSelectedFilesChanged(SelectedFilesChangedEvent selectedFilesChangedEvent)
        {
            // Unlike SelectedFilesCondition, a null SelectedFiles throws here.
            _selectedFiles = selectedFilesChangedEvent.SelectedFiles.ToArray();

            // The files are stored in any case, but the value updates only for a current project
            // of the matching kind.
            if (Project != null && ConditionIsForHelper.CheckConditionIsFor(_conditionIsFor, Project.ProjectType))
            {
                UpdateValue();
            }
        }

        protected override bool GetValue()
        {
            var selectedProjects = _selectedFiles;
            // A null or empty selection is false before AreFilesSupported runs, so overrides never
            // see an empty array.
            if (selectedProjects == null || selectedProjects.Length == 0)
            {
                return false;
            }

            return AreFilesSupported(_selectedFiles);
        }

        /// <summary>
        /// Gets the current project.
        /// </summary>
        public IProject Project => _projectManagementService.CurrentProject;

        /// <summary>
        /// Gets the selected file in the MideLix projects view.
        /// </summary>
        public IProjectFile[] Files => _selectedFiles;

        /// <summary>
        /// Determines if the being selected project file are supported.
        /// </summary>
        /// <param name="files">The currently selected project file.</param>
        /// <returns>True if the project file is supported; false otherwise.</returns>
        // ReSharper disable once UnusedParameter.Global
        protected virtual bool AreFilesSupported(IProjectFile[] files)
        {
            return true;
        }
    }
}
